/*
 * Runs target commands (program, verify, blank check, erase, checksum, read, security, signature
 * and serial EPV) through the StickWriter access layer and the main form's handlers, and checks
 * the results, trace lines and read-back bytes. The constructor stores an edited parameter file in
 * SetSlot, downloads a hex file to slot 1, removes the target directory and subscribes to the
 * shared TraceLog, which Dispose undoes. Tests reach private handlers and controls by reflection.
 * They share the MainForm and TraceLog singletons and the fixture's folder, so state a test
 * changes (tracing, extra slots) is put back before it ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Soldevan.StickWriter;
using Soldevan.StickWriter.HexFileManagement;
using Soldevan.StickWriter.LogHistory;
using Soldevan.StickWriter.Messaging;
using Soldevan.StickWriter.SettingFileSelect;
using Soldevan.StickWriter.Setup;
using Soldevan.StickWriter.StickWriterAccess;
using Xunit;
using static StickWriter.Tests.DeviceFixture;

namespace StickWriter.Tests
{
    /// <summary>
    /// Every test in the "Device" collection shares the DeviceFixture, and xUnit does not run tests
    /// in one collection in parallel, so these tests never overlap on the singletons.
    /// </summary>
    [Collection("Device")]
    public class TargetCommandTests : IDisposable
    {
        /// <summary>
        /// Tests that need a second parameter file use SetSlot + 1 and clear it themselves, because
        /// Dispose clears only SetSlot.
        /// </summary>
        private const int SetSlot = 40;
        private readonly string folder;
        /// <summary>
        /// Parsed from the same hex file that is downloaded, so read-back and checksum checks
        /// compare against exactly what was sent.
        /// </summary>
        private readonly byte[] image;
        /// <summary>
        /// Holds every trace text raised while this instance is subscribed, in order.
        /// </summary>
        private readonly List<string> trace = new List<string>();

        // As the program's own jobs do: a Calvilor flow F parameter file registered, its new
        // setting file (program flash 0-0x7FFF from hex slot 1) downloaded as default, a program
        // image in slot 1, and a new (erased) target.
        public TargetCommandTests(DeviceFixture device)
        {
            folder = device.Folder;
            device.Licences(50);
            byte[] prm = SetupCalvilorTests.BuildPrm(6);
            prm[0x36] = 1;                                  // RD: the target may be read
            // Must come after the edit at 0x36, or the stored CRC would not match the file's
            // contents.
            BitConverter.GetBytes(CrcCalculation.CalculateFileCrc(prm)).CopyTo(prm, 2);
            Store(prm, SetSlot, "TARGET");

            string hex = device.Write("program.hex", ":080100001032547698BADCFEBF", ":00000001FF");
            DownloadHex(HexFileSaveSlotNo.Slot1, hex);
            // The hex file is not downloaded again, so image and slot 1 stay in step for the whole
            // test.
            image = Image(hex);
            // Deleted recursively so no earlier test's programmed or secured target carries over.
            if (Directory.Exists(Path.Combine(folder, "target")))
            {
                Directory.Delete(Path.Combine(folder, "target"), true);
            }
            // Subscribed last, so the setup's own traces are not collected.
            TraceLog.Instance.TraceTextBoxChangedEvent += Traced;
        }

        public void Dispose()
        {
            // Without this the singleton would keep this instance alive and keep appending to its
            // list.
            TraceLog.Instance.TraceTextBoxChangedEvent -= Traced;
            Clear(SetSlot);
            // Runs after Clear, so the main form takes up the default setting file information as
            // it stands once this test's slot is gone.
            MainForm.Instance.DefaultSettingFileInformationChangedHandler(null, EventArgs.Empty);
        }

        /// <summary>
        /// The event carries the new trace text as its sender; any other sender type would make the
        /// cast throw.
        /// </summary>
        private void Traced(object sender, EventArgs e) => trace.Add((string)sender);

        // What the handlers' worker runs; the result of the command on the target.
        private static StickwriterResult Run(TargetCommandCode command)
        {
            // This only asserts that the access layer ended normally; the command's own outcome
            // comes from TargetCommandResult, so a TargetError is returned to the caller rather
            // than failing here.
            Assert.Equal(StickwriterResult.NormalEnd, ((StickWriterAccessResult)Work(StickwriterAccess.Instance.TargetCommandExecute, command)).AccessStickWriterResult);
            return TargetCommandResult.StickWriterResult;
        }

        private byte[] ReadTarget()
        {
            string path = Path.Combine(folder, "read.s");
            // Work's return value is not checked; the outcome is taken from TargetCommandResult on
            // the next line.
            Work(StickwriterAccess.Instance.DeveiceRead, path);
            Assert.Equal(StickwriterResult.NormalEnd, TargetCommandResult.StickWriterResult);
            return Image(path);
        }

        // A menu item's or button's handler on the main form, up to its completion.
        private static string Click(string handler)
        {
            // A wrong handler name makes GetMethod return null, and the Invoke then throws inside
            // RunWorker.
            MethodInfo method = typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
            RunWorker(() => method.Invoke(MainForm.Instance, new object[] { null, EventArgs.Empty }));
            // The job name box holds the completion text, such as "Epv Completion".
            return Text("progressJobNameTextBox");
        }

        [Fact]
        public void ProgramVerifyAndBlankCheckFollowTheTargetUntilErased()
        {
            // the target is new; the blank check that passes is the one after Erase
            Assert.Equal(StickwriterResult.NormalEnd, Run(TargetCommandCode.Program));
            Assert.Equal(StickwriterResult.NormalEnd, Run(TargetCommandCode.Verify));

            // The target now holds the image, so the blank check reports TargetError and
            // RowErrorCode maps to the already-written message.
            Assert.Equal(StickwriterResult.TargetError, Run(TargetCommandCode.BlankCheck));
            Assert.Equal(StickWriterMessageResources.BlankCheckTargetHasWrittenIt, LogMessageTable.Instance.GetMessageString(TargetCommandResult.RowErrorCode));

            Assert.Equal(StickwriterResult.NormalEnd, Run(TargetCommandCode.Erase));
            Assert.Equal(StickwriterResult.NormalEnd, Run(TargetCommandCode.BlankCheck));
        }

        [Fact]
        public void EpvProgramsTheImageThatChecksumAndReadShow()
        {
            Assert.Equal("Epv Completion", Click("epvButtonClick"));

            Assert.Equal("Checksum Completion", Click("checksumButtonClick"));
            // flow F: the 16-bit byte sum of the program flash, the image and 0xFF after it
            int sum = image.Sum(b => b) + 0xFF * (0x8000 - image.Length);
            Assert.Contains("Program flash : " + ((ushort)sum).ToString("X4"), trace);

            byte[] read = ReadTarget();
            // The read covers the whole 0x8000-byte program flash: the image first, then erased
            // 0xFF bytes.
            Assert.Equal(0x8000, read.Length);
            Assert.Equal(image, read.Take(image.Length));
            Assert.All(read.Skip(image.Length), b => Assert.Equal(0xFF, b));
        }

        [Fact]
        public void SerialEpvWritesTheSerialAndCountsItUpThenDown()
        {
            // Little-endian two-byte serial at 0x200, counted with algorithm 0.
            var option = new OptionObject { SerialAddress = 0x200, SerialSize = 2, SerialNo = 0x1234, SerialAlgorithm = 0 };
            using (var form = new SerialNumberedEPVForm())
            {
                form.OptionData = option;
                form.Show();
                MethodInfo epv = typeof(SerialNumberedEPVForm).GetMethod("epvButtonClick", BindingFlags.NonPublic | BindingFlags.Instance);
                RunWorker(() => epv.Invoke(form, new object[] { null, EventArgs.Empty }));
                // The target gets the value before the count, 0x1234 as bytes 0x34 0x12, and the
                // option then holds 0x1235.
                Assert.Equal(0x1235u, option.SerialNo);
                Assert.Equal(new byte[] { 0x34, 0x12 }, ReadTarget().Skip(0x200).Take(2));

                ((RadioButton)form.Controls.Find("decrementRadioButton", true)[0]).Checked = true;
                // With decrement chosen, the second run writes 0x1235 (0x35 0x12) and counts down
                // to 0x1234.
                RunWorker(() => epv.Invoke(form, new object[] { null, EventArgs.Empty }));
                Assert.Equal(0x1234u, option.SerialNo);
                Assert.Equal(new byte[] { 0x35, 0x12 }, ReadTarget().Skip(0x200).Take(2));
            }
        }

        // Flow E in Chip mode (PMEMSIZE 0x8000): a serial whose last byte lies past the flash is
        // refused with a message, one that ends on the last byte is written.
        [Fact]
        public void SerialEpvOnAFlatRangeStaysInsideTheFlash()
        {
            Store(SetupCalvilorTests.BuildPrm(5), SetSlot + 1, "FLOWE");
            // 0x7FFD plus 4 bytes ends at 0x8000, one byte past the flash; 0x7FFC ends at 0x7FFF.
            var option = new OptionObject { SerialAddress = 0x7FFD, SerialSize = 4, SerialNo = 0x1234, SerialAlgorithm = 0 };
            string message = null;
            using (var form = new SerialNumberedEPVForm())
            using (var timer = new Timer { Interval = 100 })
            {
                form.OptionData = option;
                form.Show();
                MethodInfo epv = typeof(SerialNumberedEPVForm).GetMethod("epvButtonClick", BindingFlags.NonPublic | BindingFlags.Instance);
                // the message box is closed as soon as it shows
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => { message = f.Text; f.Close(); });
                timer.Start();
                // Called directly rather than through RunWorker: the modal box blocks this call,
                // and the timer's Tick runs in the box's own message loop and closes it.
                epv.Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal(StickWriterMessageResources.MessageBoxTitleWarning, message);
                // A refused serial is not counted.
                Assert.Equal(0x1234u, option.SerialNo);

                ((TextBox)form.Controls.Find("addressTextBox", true)[0]).Text = "7FFC";
                RunWorker(() => epv.Invoke(form, new object[] { null, EventArgs.Empty }));
                Assert.Equal(0x1235u, option.SerialNo);
            }
            // Dispose clears only SetSlot, so the extra slot is cleared here.
            Clear(SetSlot + 1);
        }

        // Flow F in Chip mode with data flash (0x8000 + 0x1000 bytes): the progress goes on
        // through the data flash; its middle is 94%.
        [Fact]
        public void ChipModeProgressCountsTheDataFlash()
        {
            Store(SetupCalvilorTests.WithDataFlash(SetupCalvilorTests.BuildPrm(6)), SetSlot + 1, "DATA");
            TraceLog.Instance.Enabled = true;
            try
            {
                Assert.Equal(StickwriterResult.NormalEnd, Run(TargetCommandCode.Program));
                // 94% is (0x8000 + 0x800) / 0x9000 = 34816 / 36864, about 94.4%, truncated; the
                // null check is needed because a null sender is recorded as null.
                Assert.Contains(trace, t => t != null && t.StartsWith("Progress: 094%"));
            }
            finally
            {
                // Reset in finally so a failed assertion does not leave tracing on for later
                // tests.
                TraceLog.Instance.Enabled = false;
                Clear(SetSlot + 1);
            }
        }

        [Fact]
        public void SecurityAndSignatureReportToTheTrace()
        {
            TraceLog.Instance.Enabled = true;
            try
            {
                Assert.Equal("Security Completion", Click("securityButtonClick"));
                Assert.Contains(">Security : OK", trace);
                Assert.Equal("Signature Completion", Click("signatureMenuItemClick"));
                Assert.Contains(">Signature : OK", trace);

                // the secured target refuses the read, and the trace says so
                Work(StickwriterAccess.Instance.DeveiceRead, Path.Combine(folder, "read.s"));
                // Once security is set, the read fails as a target error and the trace names the
                // read command as failed.
                Assert.Equal(StickwriterResult.TargetError, TargetCommandResult.StickWriterResult);
                Assert.Contains("Command: " + StickWriterMessageResources.ProgressReadCommand + " failure ", trace);
            }
            finally
            {
                TraceLog.Instance.Enabled = false;
            }
        }

        [Fact]
        public void TargetCommandsAreOffWithoutADefaultSettingFile()
        {
            string[] names = { "BlankCheckMenuItem", "EraseMenuItem", "ProgramMenuItem", "VerifyMenuItem", "EpvMenuItem", "SerialEpvMenuItem", "ReadMenuItem", "SecurityMenuItem",
                "DeviceChecksumMenuItem", "SignatureMenuItem", "BlankCheckButton", "EraseButton", "ProgramButton", "VerifyButton", "EpvButton", "SecurityButton", "ChecksumButton" };
            // All seventeen names must be private ToolStripItem fields of MainForm, or GetField
            // returns null and the lookup throws.
            var items = names.Select(n => (ToolStripItem)typeof(MainForm).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(MainForm.Instance)).ToList();

            MainForm.Instance.ButtonEnable(true);
            // While a default setting file is known, ButtonEnable(true) turns every listed item
            // on.
            Assert.All(items, i => Assert.True(i.Enabled, i.Name));
            MainForm.Instance.DefaultSettingFileInformationChangedHandler(null, EventArgs.Empty);
            MainForm.Instance.ButtonEnable(true);
            // After the handler has run, the same ButtonEnable(true) leaves them off, so enabling
            // depends on the default setting file information and not only on the argument.
            Assert.All(items, i => Assert.False(i.Enabled, i.Name));
        }
    }
}
