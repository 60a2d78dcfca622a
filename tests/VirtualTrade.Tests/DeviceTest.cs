using System.IO;
using AndroidDevice;

namespace VirtualTrade.Tests {
    // A job as a player does it: the app on the device stand-in (properties in a fresh file) against a fresh server.
    public abstract class DeviceTest : ServerTest {
        protected readonly string PropertiesFile = Path.GetTempFileName();
        protected readonly Device Phone;

        protected DeviceTest() {
            File.Delete(PropertiesFile);
            Phone = new Device(PropertiesFile);
        }

        // Starts the app and logs in with an account of the seed data.
        protected void LogIn(string account = "player1", string password = "abc123") {
            Phone.Launch();
            Phone.Type("fEntryAccount", account);
            Phone.Type("fEntryPassword", password);
        }

        public override void Dispose() {
            Phone.Dispose();
            File.Delete(PropertiesFile);
            base.Dispose();
        }
    }
}
