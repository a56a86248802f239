using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.IO;
using System.Threading;
using Soldevan.StickWriter.StickWriterAccess;
using Xunit;

namespace StickWriter.Tests
{
    /// <summary>
    /// One device stand-in for all device tests: StickwriterAccess.Instance is a singleton, so the
    /// state folder is set once, before its first use, and the writer is started once.
    /// </summary>
    public class DeviceFixture
    {
        public string Folder { get; }

        public DeviceFixture()
        {
            Folder = Path.Combine(Path.GetTempPath(), "stickwriter-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("STICKWRITER_STANDIN_DIR", Folder);
            StickwriterAccess.Instance.GetStartUpData(null, new DoWorkEventArgs(null));
        }

        /// <summary>
        /// Runs a StickwriterAccess call that starts its own BackgroundWorker and returns once the
        /// worker's completion handler has run (here, on the calling thread).
        /// </summary>
        public static void RunWorker(Action start)
        {
            var context = new QueueContext();
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                start();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
            Assert.True(context.Queue.TryTake(out Action completed, 60000), "worker did not complete");
            completed();
        }

        private sealed class QueueContext : SynchronizationContext
        {
            public readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();

            public override void Post(SendOrPostCallback d, object state) => Queue.Add(() => d(state));
        }
    }

    [CollectionDefinition("Device")]
    public class DeviceCollection : ICollectionFixture<DeviceFixture>
    {
    }
}
