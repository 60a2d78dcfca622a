// Stand-in plumbing: where the package stand-ins hand their lines to the device.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("AndroidDevice")]

namespace Packages {
    internal static class DeviceLog {
        internal static Action<string> Output;
        internal static void Write(string line) => Output?.Invoke(line);
    }
}
