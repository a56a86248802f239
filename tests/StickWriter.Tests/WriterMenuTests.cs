/*
 * Runs the jobs behind the Programmer and Help menus against the shared device fixture. Instead of
 * clicking menu items, it calls the same access and manager singletons the handlers call. Several
 * tests reach private members of MainForm through reflection and put back what they change. After
 * writing to the writer, a test calls Start before reading StickwriterInfo or the form's setup
 * again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Soldevan.StickWriter;
using Soldevan.StickWriter.HexFileManagement;
using Soldevan.StickWriter.IO;
using Soldevan.StickWriter.LogHistory;
using Soldevan.StickWriter.Messaging;
using Soldevan.StickWriter.SettingFileSelect;
using Soldevan.StickWriter.Setup;
using Soldevan.StickWriter.StickWriterAccess;
using Xunit;
using static StickWriter.Tests.DeviceFixture;

namespace StickWriter.Tests
{
    // The Programmer and Help menu jobs, through what their handlers call.
    [Collection("Device")]
    public class WriterMenuTests
    {
        private readonly DeviceFixture device;

        public WriterMenuTests(DeviceFixture device)
        {
            this.device = device;
        }

        [Fact]
        public void LicenceDialogShowsTheWritersKeyAndCountsAndTheCountStays()
        {
            // The licence count is set on the device side first, so both the dialog and the later
            // start-up read see 7.
            device.Licences(7);
            StickwriterInfo info = StickwriterInfo.Instance;
            // As LicenseCodeMenuItemClick fills the dialog; it accepts no code, so nothing is sent.
            using (var form = new LicenseForm { SerialKey = info.SerialNo.Replace("-", "") + "apply", EntryCount = info.RegisteredParameterFileNo, LicenseCount = info.License })
            {
                Assert.Equal(info.SerialNoWithoutHyphen + "apply", Text("serialKeyValueLabel", form));
                Assert.Equal("7", Text("licenseCountValueLabel", form));
                Assert.Equal(info.RegisteredParameterFileNo.ToString(), Text("entryCountValueLabel", form));
                Assert.False(form.AcceptCode("0000-0000"));
            }
            // Reading the writer again after the dialog closes must still give the count of 7.
            Start();
            Assert.Equal(7, StickwriterInfo.Instance.License);
        }

        [Fact]
        public void NgLogListsTheWritersCodesWithTheirMessagesAndAnEmptyLogHasNone()
        {
            // Codes are written as hex text, and GetNgLog returns them as numbers, so "000F" comes
            // back as 0x000F (15).
            File.WriteAllLines(device.State("ng_list"), new[] { "0028", "000F" });
            var codes = (List<ushort>)((StickWriterAccessResult)Work(StickwriterAccess.Instance.GetNgLog)).ReturnObject;
            Assert.Equal(new ushort[] { 0x0028, 0x000F }, codes);
            using (var form = new LogHistoryForm(codes))
            {
                var list = (ListView)form.Controls.Find("logListView", true)[0];
                Assert.Equal(2, list.Items.Count);
                // Column 1 shows the code as four hex digits and column 2 shows its message text
                // from the resources.
                Assert.Equal("0028", list.Items[0].SubItems[1].Text);
                Assert.Equal(StickWriterMessageResources.BlankCheckTargetHasWrittenIt, list.Items[0].SubItems[2].Text);
            }

            // LogHistoryUploadCompleted opens the form only for a non-empty list.
            File.WriteAllText(device.State("ng_list"), "");
            // An empty log is still a normal end and returns an empty list rather than null.
            var empty = (StickWriterAccessResult)Work(StickwriterAccess.Instance.GetNgLog);
            Assert.Equal(StickwriterResult.NormalEnd, empty.AccessStickWriterResult);
            Assert.Empty((List<ushort>)empty.ReturnObject);
        }

        [Fact]
        public void OptionsChangedInTheDialogAreKeptAfterARestart()
        {
            FieldInfo option = typeof(MainForm).GetField("m_option", BindingFlags.NonPublic | BindingFlags.Instance);
            var before = (OptionObject)option.GetValue(MainForm.Instance);
            string path = device.State("option.xml");
            try
            {
                using (var form = new OptionForm { OptionData = before })
                {
                    form.OptionData.SerialNo = before.SerialNo + 42;
                    option.SetValue(MainForm.Instance, form.OptionData);
                }
                // saved on closing, loaded on the next start
                typeof(MainForm).GetMethod("saveOption", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(MainForm.Instance, new object[] { path });
                // The field is reset to a fresh OptionObject before loading, so the check passes
                // only if loadOption reads the value from the saved file.
                option.SetValue(MainForm.Instance, new OptionObject());
                MainForm.Instance.loadOption(path);
                Assert.Equal(before.SerialNo + 42, ((OptionObject)option.GetValue(MainForm.Instance)).SerialNo);
            }
            finally
            {
                // The original options go back even when an assertion fails, because MainForm is a
                // singleton shared with the other tests.
                option.SetValue(MainForm.Instance, before);
            }
        }

        [Fact]
        public void SecureModeGoesOnWithAKeyOffWithItAndIgnoreWipesSlotsAndSetting()
        {
            // A default setting file, as Setup leaves it, and a program in hex slot 3.
            device.Licences(50);
            // The setting is stored in slot 42, the slot whose file is checked at the end.
            Store(SetupCalvilorTests.BuildPrm(6), 42, "SECURE");
            DownloadHex(HexFileSaveSlotNo.Slot3, device.Write("secure.hex", ":040000001122334452", ":00000001FF"));

            FieldInfo field = typeof(MainForm).GetField("defaultSetupInformation", BindingFlags.NonPublic | BindingFlags.Instance);
            // Reads the form's private default setup on every call, so it sees the object reloaded
            // after each Start; it yields null when no default setup is loaded.
            Func<SETFile> current = () => ((SetupInfo)field.GetValue(MainForm.Instance))?.SETFile;
            // What secureModeMenuItem_Click writes back to the default slot on OK.
            Action<bool, byte[]> write = (on, key) =>
            {
                // scMode and the key are set on the loaded setting file, which is serialized and
                // sent to the default slot before Start reads the writer again.
                current().scMode = on;
                current().SetScByte(key);
                Download(StickwriterInfo.Instance.DefaultSetFileNo, current().ToByteArray());
                Start();
            };

            write(true, SecureModeForm.ToSecureByte("hunter2"));
            Assert.True(current().scMode);
            // CheckSecureByte accepts the key made from the same passphrase, so the key sent with
            // the setting came back after the restart.
            Assert.True(MainForm.Instance.CheckSecureByte(SecureModeForm.ToSecureByte("hunter2")));
            write(false, new byte[32]);
            Assert.False(current().scMode);

            write(true, SecureModeForm.ToSecureByte("hunter2"));
            // "Ignore" in the unlock dialog
            HexFileManager.Instance.EraseHexFile(HexFileSaveSlotNo.Slot1);
            HexFileManager.Instance.EraseHexFile(HexFileSaveSlotNo.Slot2);
            HexFileManager.Instance.EraseHexFile(HexFileSaveSlotNo.Slot3);
            HexFileManager.Instance.EraseHexFile(HexFileSaveSlotNo.Slot4);
            StickwriterAccess.Instance.EraseSettingFile(StickwriterInfo.Instance.DefaultSetFileNo);
            SettingFileManager.Instance.UpdateRowData(StickwriterInfo.Instance.DefaultSetFileNo, "", "");
            Start();
            // After the restart no default setup is loaded, the default slot reads 255, slot 3 has
            // no file name and 42.set is gone from the fixture folder.
            Assert.Null(current());
            Assert.Equal(255, StickwriterInfo.Instance.DefaultSetFileNo);
            Assert.Equal("", HexFileManager.Instance.GetFileName(HexFileSaveSlotNo.Slot3));
            Assert.False(File.Exists(device.State("setting/42.set")));
        }

        [Fact]
        public void FirmwareWithTheSignatureIsAcceptedAndTheWriterStartsAgain()
        {
            // 1300 bytes from address 0 with the JG3 signature (the stand-in's writer) at 112.
            byte[] image = Enumerable.Range(0, 1300).Select(i => (byte)(i * 7)).ToArray();
            Encoding.ASCII.GetBytes("Stick-JG3").CopyTo(image, 112);
            image[121] = 0xDA;
            var lines = new List<string>();
            // Builds Intel HEX data records: a length byte of at most 16, a big-endian two-byte
            // address, type 0, the data, and a checksum that makes all the bytes sum to zero mod
            // 256. Since 1300 = 81 × 16 + 4, there are 82 records, and the last one is at 0x0510
            // with 4 bytes.
            for (int a = 0; a < image.Length; a += 16)
            {
                byte[] record = new byte[] { (byte)Math.Min(16, image.Length - a), (byte)(a >> 8), (byte)a, 0 }.Concat(image.Skip(a).Take(16)).ToArray();
                lines.Add(":" + BitConverter.ToString(record).Replace("-", "") + ((byte)-record.Sum(b => b)).ToString("X2"));
            }
            lines.Add(":00000001FF");
            string path = device.Write("firmware.hex", lines.ToArray());

            // What FirmwareUpdateMenuItemClick reads and sends: the block, in 512-byte pages.
            Assert.Equal(Devices.JG3, StickwriterInfo.Instance.Device);
            var hexFile = new HexFile(path);
            // Analyze returns 0 here, and the records form one block in HexData[0] equal to the
            // image.
            Assert.Equal(0, hexFile.Analyze());
            byte[] data = hexFile.HexData[0].Data;
            Assert.Equal(image, data);
            // Three 512-byte pages cover 1536 ≥ 1300 bytes. Each slice is padded with 0xFF and cut
            // to 512, so the last page holds bytes 1024-1299 followed by 236 bytes of 0xFF.
            var pages = Enumerable.Range(0, 3).Select(i => data.Skip(i * 512).Take(512).Concat(Enumerable.Repeat((byte)0xFF, 512)).Take(512).ToArray()).ToList();

            var result = (StickWriterAccessResult)Work(StickwriterAccess.Instance.FirmWareVersionUp, pages);
            Assert.Equal(StickwriterResult.NormalEnd, result.AccessStickWriterResult);
            // The image the writer stores must equal the pages joined in order, padding included.
            Assert.Equal(pages.SelectMany(p => p), File.ReadAllBytes(device.State("firmware.bin")));
            Start();
        }

        [Fact]
        public void AboutShowsTheProgramAndFirmwareVersions()
        {
            // Start runs first so that FwVersion holds the version just read from the writer when
            // Initialize fills the labels.
            Start();
            AboutForm.Instance.Initialize();
            Assert.Equal("Program version " + typeof(MainForm).Assembly.GetName().Version, Text("programVersionLabel", AboutForm.Instance));
            Assert.Equal("Firmware version " + StickwriterInfo.Instance.FwVersion, Text("firmwareVersionLabel", AboutForm.Instance));
        }

        [Fact]
        public void ExitSendsTheEndCommand()
        {
            // The form's closing sends it; the writer's frames show it arrived.
            string trace = device.State("end-trace.txt");
            // The variable names a file where the device side records the frames it receives; it
            // is cleared in finally so that later tests run without the trace.
            Environment.SetEnvironmentVariable("STICKWRITER_STANDIN_TRACE", trace);
            try
            {
                StickwriterAccess.Instance.SendEndCommand();
            }
            finally
            {
                Environment.SetEnvironmentVariable("STICKWRITER_STANDIN_TRACE", null);
            }
            // Exactly one frame must arrive: command 16 with an empty payload.
            Assert.Equal(new[] { "-> 16 len 0" }, File.ReadAllLines(trace));
        }
    }
}
