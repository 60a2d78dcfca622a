// The licence state of the player (UserCacheData.AuthType): 0 = trial, 3 = licensed.
namespace MobileFrontend.Module {
	/// <summary>
	/// default(ProductAuthType) is Trial, since Trial is 0.
	/// </summary>
	public enum ProductAuthType {
		Trial = 0,
		Licensed = 3,
	}
}
