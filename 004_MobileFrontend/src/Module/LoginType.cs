// How the player logged in.
namespace MobileFrontend.Module {
	/// <summary>
	/// Normal is 0, so an unset LoginType reads as Normal.
	/// </summary>
	public enum LoginType {
		Normal,
		Facebook,
	}
}
