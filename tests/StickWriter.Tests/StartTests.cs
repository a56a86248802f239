/*
 * Checks the start-up read of the writer against state files kept in the device fixture's folder,
 * then checks what the main window shows. It runs in the device collection with the other tests
 * that share the singletons, so it first removes any default setting file a previous test left.
 */
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Soldevan.StickWriter;
using Soldevan.StickWriter.StickWriterAccess;
using Xunit;

namespace StickWriter.Tests
{
    [Collection("Device")]
    public class StartTests
    {
        private readonly DeviceFixture device;

        public StartTests(DeviceFixture device)
        {
            this.device = device;
        }

        /// <summary>
        /// Reads a state file from the fixture folder and trims it; when the file is missing, the
        /// given default is returned instead.
        /// </summary>
        private string State(string name, string absent)
        {
            string path = Path.Combine(device.Folder, name);
            return File.Exists(path) ? File.ReadAllText(path).Trim() : absent;
        }

        [Fact]
        public void StartReadsTheWriterAndReportsNoDefaultSettingFile()
        {
            // A writer without a default setting file (another test may have left one).
            int slot = int.Parse(State("default_slot", "255"));
            // 255 means no default setting file, the value the DefaultSetFileNo assertion below
            // expects.
            if (slot != 255)
            {
                StickwriterAccess.Instance.EraseSettingFile(slot);
            }

            var e = new DoWorkEventArgs(null);
            // Called directly with a DoWorkEventArgs, as a DoWork handler would be; the result
            // code comes back in e.Result.
            StickwriterAccess.Instance.GetStartUpData(null, e);
            Assert.Equal(StickwriterResult.NormalEnd, (StickwriterResult)e.Result);

            StickwriterInfo info = StickwriterInfo.Instance;
            Assert.Equal(State("serial", "0001000000000000001"), info.SerialNoWithoutHyphen);
            string[] version = State("firmware_version", "1.0").Split('.');
            // The minor part is padded to two digits, so a version of "1.0" is expected as "1.00".
            Assert.Equal(version[0] + "." + version[1].PadLeft(2, '0'), info.FwVersion);
            Assert.Equal(int.Parse(State("licenses", "0")), info.License);
            Assert.Equal(int.Parse(State("registered", "0")), info.RegisteredParameterFileNo);
            Assert.Equal(int.Parse(State("ok_count", "0")), info.OKCount);
            Assert.Equal(int.Parse(State("ng_count", "0")), info.NGCount);
            Assert.Equal(255, info.DefaultSetFileNo);

            // The window shows no setting file and, as the start's completion enables the buttons,
            // keeps the device commands off.
            MainForm form = MainForm.Instance;
            Assert.Equal("", form.Controls.Find("SettingFileNameTextBox", true)[0].Text);
            // Find searches nested controls, and indexing [0] throws if a name is absent, so a
            // renamed control fails the test.
            form.ButtonEnable(true);
            var toolStrip = (ToolStrip)form.Controls.Find("toolStrip1", true)[0];
            Assert.False(toolStrip.Items.Find("EraseButton", false)[0].Enabled);
            Assert.True(toolStrip.Items.Find("SetUpButton", false)[0].Enabled);
        }
    }
}
