using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;
using VirtualTradeServer;
using Xunit;

// The Forms stand-in keeps one application and one main thread per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VirtualTrade.Tests {
    // Each test gets a fresh server stand-in on a free port; the app's config call (VT_CONFIG_URL) is pointed at it.
    public abstract class ServerTest : IDisposable {
        /// <summary>
        /// Field initializers run before the constructor, so BaseUrl is ready when VT_CONFIG_URL is
        /// set.
        /// </summary>
        protected readonly ServerHandle Server = VirtualTradeServer.Server.Start();

        protected ServerTest() {
            Environment.SetEnvironmentVariable("VT_CONFIG_URL", Server.BaseUrl);
        }

        // Runs the app's call on the stand-in's main thread, as a page's handler would, until it and the work it started are done.
        protected static T Run<T>(Func<Task<T>> work) {
            SynchronizationContext previous = SynchronizationContext.Current;
            Task<T> task = null;
            Platform.Post(() => task = work());
            try {
                // task stays null until the posted work runs, so the loop keeps pumping. The test
                // fails after 10 seconds.
                for (long end = Environment.TickCount64 + 10000; task?.IsCompleted != true; Platform.RunUntilIdle())
                    Assert.True(Environment.TickCount64 < end, "the call did not finish");
            }
            finally { SynchronizationContext.SetSynchronizationContext(previous); }
            // GetResult rethrows the call's own exception, not an AggregateException.
            return task.GetAwaiter().GetResult();
        }

        protected static void Run(Func<Task> work) => Run(async () => { await work(); return true; });

        public virtual void Dispose() {
            Server.Dispose();
        }
    }
}
