// The server's application ids, sent as numbers.
namespace MobileFrontend.Module {
	/// <summary>
	/// The values go to the server cast to int, so keep each number.
	/// </summary>
	public enum AppId {
		VirtualTrade = 1,
		NightMarketMonitor = 2,
	}
}
