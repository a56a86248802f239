using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Soldevan.StickWriter;
using Soldevan.StickWriter.HexFileManagement;
using Soldevan.StickWriter.SettingFileSelect;
using Soldevan.StickWriter.Setup;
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

        public string State(string name) => Path.Combine(Folder, name);

        public string Write(string name, params string[] lines)
        {
            string path = State(name);
            File.WriteAllLines(path, lines);
            return path;
        }

        // The licence count a writer may come with, then a new start reads it.
        public void Licences(int count)
        {
            File.WriteAllText(State("licenses"), count.ToString());
            Start();
        }

        /// <summary>Runs a worker's DoWork handler on the calling thread and returns its result.</summary>
        public static object Work(DoWorkEventHandler job, object argument = null)
        {
            var e = new DoWorkEventArgs(argument);
            job(null, e);
            return e.Result;
        }

        public static void Start() => Assert.Equal(StickwriterResult.NormalEnd, Work(StickwriterAccess.Instance.GetStartUpData));

        // What ParameterFileDownLoad checks, then sends, then ParameterFileDownloadCompleted reloads.
        public static void Register(byte[] prm)
        {
            Assert.True(prm.Length == 16 * 1024 && prm[0] <= ParameterFileManager.CompliantPFVer && ParameterFileManager.ParameterFileCrcCheck(prm));
            var pages = Enumerable.Range(0, 32).Select(i => prm.Skip(i * 512).Take(512).ToArray()).ToList();
            var data = new ParameterFileDownloadData { PNo = BitConverter.ToUInt32(prm, 6), Data = pages };
            Assert.Equal(StickwriterResult.NormalEnd, Work(StickwriterAccess.Instance.ParameterFileDownload, data));
            Assert.Equal(StickwriterResult.NormalEnd, StickwriterInfo.Instance.PrmFileNameListReload().AccessStickWriterResult);
        }

        // SetSettingFileData, then SetFileDownloadCompleted's table refresh.
        public static void Download(int slot, byte[] set)
        {
            Assert.Equal(StickwriterResult.NormalEnd, Work(StickwriterAccess.Instance.SetSettingFileData, new SettingFileDownloadData { No = slot, Data = set }));
            SettingFileManager.Instance.TableReflesh();
        }

        // The parameter file registered and a new setting file of it downloaded: the default.
        public static byte[] Store(byte[] prm, int slot, string name)
        {
            Register(prm);
            byte[] set = SetupInfoFactroty.Instance.CreateInstance(prm, name).PropertyHolder.ToByteArray();
            Download(slot, set);
            return set;
        }

        public static void Clear(params int[] slots)
        {
            foreach (int slot in slots)
            {
                StickwriterAccess.Instance.EraseSettingFile(slot);
            }
            SettingFileManager.Instance.TableReflesh();
        }

        public static void DownloadHex(HexFileSaveSlotNo slot, string path) =>
            RunWorker(() => StickwriterAccess.Instance.HexFileDownload(slot, MainForm.GetHexFileDownloadData(path)));

        // The image from address 0, as the download pages carry it.
        public static byte[] Image(string path) => MainForm.GetHexFileDownloadData(path).Skip(2).SelectMany(p => p).ToArray();

        public static string Text(string name, Control form = null) => (form ?? MainForm.Instance).Controls.Find(name, true)[0].Text;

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
