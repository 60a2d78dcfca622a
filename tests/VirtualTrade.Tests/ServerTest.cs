using System;
using VirtualTradeServer;
using Xunit;

// The Forms stand-in keeps one application and one main thread per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VirtualTrade.Tests {
    // Each test gets a fresh server stand-in on a free port; the app's config call (VT_CONFIG_URL) is pointed at it.
    public abstract class ServerTest : IDisposable {
        protected readonly ServerHandle Server = VirtualTradeServer.Server.Start();

        protected ServerTest() {
            Environment.SetEnvironmentVariable("VT_CONFIG_URL", Server.BaseUrl);
        }

        public virtual void Dispose() {
            Server.Dispose();
        }
    }
}
