// The platform the app runs on, sent to the server as a number.
namespace MobileFrontend.Module {
	/// <summary>
	/// Sent cast to int, so the numbers, not the names, reach the server.
	/// </summary>
	public enum DeviceType {
		Ios = 1,
		Android = 2,
		iPhone5 = 3,
	}
}
