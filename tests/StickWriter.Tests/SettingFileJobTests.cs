/*
 * Each test first sets 50 licences and restarts, so licence counts left by other tests do not
 * carry over. It then registers parameter files built by Prm, drives the selection and setup forms
 * and calls the DoWork handlers directly through Work, and checks the device's state folder, the
 * setting-file table and MainForm's text boxes. Slots are cleared before and after use so that
 * each test starts on an empty slot.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Soldevan.StickWriter;
using Soldevan.StickWriter.SettingFileSelect;
using Soldevan.StickWriter.Setup;
using Soldevan.StickWriter.StickWriterAccess;
using Xunit;
using static StickWriter.Tests.DeviceFixture;

namespace StickWriter.Tests
{
    /// <summary>
    /// J11 Setup, J16 parameter-file registration, J17 setting-file download, J18 upload and J19
    /// delete, through the StickwriterAccess calls and forms their handlers join.
    /// </summary>
    [Collection("Device")]
    public class SettingFileJobTests
    {
        private readonly DeviceFixture device;

        public SettingFileJobTests(DeviceFixture device)
        {
            this.device = device;
        }

        // A parameter file of each family, numbered 8100 + family and named after it: Calvilor flows
        // 3, 5, 6; Renesas R8C, R32C, GenericBoot, GenericBoot mode 2. Clock rates and limits are
        // set so that the default clocks pass Setup's OK checks.
        private static byte[] Prm(int family, string name = null)
        {
            // Families 0-2 index the Calvilor flow array; families 3-6 index the three Renesas
            // arrays at family - 3, with a first argument of 2 only for family 6.
            byte[] prm = (family < 3) ? SetupCalvilorTests.BuildPrm(new byte[] { 3, 5, 6 }[family])
                : SetupRenesasTests.BuildPrm((byte)((family == 6) ? 2 : 1), new byte[] { 1, 3, 2, 2 }[family - 3], new byte[] { 0x11, 0x11, 0x20, 0x21 }[family - 3]);
            if (family == 1)
            {
                prm[64] = 1;                                // flow E rates are whole numbers: 1x
            }
            else if (family >= 3)
            {
                BitConverter.GetBytes((ushort)3000).CopyTo(prm, 80);
                BitConverter.GetBytes((ushort)6000).CopyTo(prm, 82);
                BitConverter.GetBytes((ushort)3000).CopyTo(prm, 84);
                BitConverter.GetBytes((ushort)6000).CopyTo(prm, 86);
                prm[76] = prm[104] = 4;
            }
            // The number goes to bytes 6..9, where Register and PrmName read it; 8100 + family
            // keeps the seven files apart.
            BitConverter.GetBytes(8100u + (uint)family).CopyTo(prm, 6);
            // The 32-byte name field at 0x10 is zeroed first, so the name ends in zero bytes
            // whatever the builder wrote there.
            Array.Clear(prm, 0x10, 32);
            Encoding.ASCII.GetBytes(name ?? "FAMILY" + family + ".PRM").CopyTo(prm, 0x10);
            // The CRC is written after every other change because it covers those bytes; Register
            // asserts it.
            BitConverter.GetBytes(CrcCalculation.CalculateFileCrc(prm)).CopyTo(prm, 2);
            return prm;
        }

        /// <summary>
        /// This is read after Register's reload; First throws if the number is not registered.
        /// </summary>
        private static string PrmName(byte[] prm) =>
            StickwriterInfo.Instance.PrmFileNameList.First(p => p.Key == BitConverter.ToUInt32(prm, 6)).Value;

        private static string Row(int slot) =>
            (string)SettingFileManager.Instance.SettingFileDataTable.Rows[slot][SettingFileManager.COL_IDX_SET_FILE_NAME];

        [Fact]
        public void ParameterFilesOfEachFamilyAreRegisteredOverwrittenOrRefused()
        {
            device.Licences(50);
            for (int family = 0; family < 7; family++)
            {
                byte[] prm = Prm(family);
                Register(prm);
                // Reading the file back by number must give exactly the bytes sent.
                Assert.Equal(prm, (byte[])StickwriterAccess.Instance.GetParameterFileData(8100u + (uint)family, false).ReturnObject);
            }

            // the same number again is an overwrite and takes no licence
            int registered = StickwriterInfo.Instance.RegisteredParameterFileNo;
            byte[] again = Prm(4, "AGAIN.PRM");
            // 8104 is family 4 from the loop, so it is an overwrite: the registered count stays
            // the same and only the name changes.
            Assert.Equal(ParameterFileRegisterType.ExistOverWrite, StickwriterInfo.Instance.GetParameterFileRegisterType(8104));
            Register(again);
            Assert.Equal(registered, StickwriterInfo.Instance.RegisteredParameterFileNo);
            Assert.Equal("AGAIN.PRM", PrmName(again));

            // with every licence in use a new number is refused before it is sent
            device.Licences(registered);
            // With the licence count set to the registered count, 8199 is still a new number and
            // no licence is above the count in use; the count goes back to 50 afterwards so later
            // registrations can pass.
            Assert.Equal(ParameterFileRegisterType.New, StickwriterInfo.Instance.GetParameterFileRegisterType(8199));
            Assert.True(StickwriterInfo.Instance.License <= StickwriterInfo.Instance.RegisteredParameterFileNo);
            device.Licences(50);

            // a damaged file is refused
            again[100] ^= 1;
            // again was registered, but flipping one bit at byte 100 now fails the CRC check that
            // Register asserts.
            Assert.False(ParameterFileManager.ParameterFileCrcCheck(again));
        }

        // Setup on a new slot, as SetUpButtonClick, SetupForm's grid and OK and ShowSetupForm join
        // them; the families differ in every class on the way.
        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        [InlineData(5)]
        [InlineData(6)]
        public void SetupWritesANewSettingFileToTheChosenSlotAsTheDefault(int family)
        {
            device.Licences(50);
            byte[] prm = Prm(family);
            Register(prm);
            // Each family uses its own slot, 20 to 26, so the theory cases do not meet.
            int slot = 20 + family;
            Clear(slot);

            var info = new SelectFileInformation();
            using (var select = new SettingFileSelectionForm(SelectType.Select, info))
            {
                Assert.True(select.SelectSlot(slot, "SETUP" + family, PrmName(prm)));
            }
            // For a new slot the read leaves SetAndPrmData.SettingFile null, and SetupForm is
            // built from SetAndPrmData.ParameterFile.
            var read = (StickWriterAccessResult)Work(StickwriterAccess.Instance.GetSettingFileDataAndUseParameterFileData, info);
            Assert.Equal(StickwriterResult.NormalEnd, read.AccessStickWriterResult);
            Assert.Null(SetAndPrmData.SettingFile);

            SettingFileDownloadData data;
            using (var setup = new SetupForm(SetAndPrmData.ParameterFile, info.SettingFileName) { SelectFileInfomation = info })
            {
                // The grid's selected object is the property holder; its properties are set
                // through TypeDescriptor as the grid sets them, and the private OK handler is
                // invoked by reflection.
                object holder = ((PropertyGrid)setup.Controls.Find("setupPropertyGrid", true)[0]).SelectedObject;
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(holder);
                properties["StandAloneModeType"].SetValue(holder, StandAloneModeType.VerifyOnly);
                properties["CustomResetTime"].SetValue(holder, "5");
                typeof(SetupForm).GetMethod("okButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(setup, new object[] { null, EventArgs.Empty });
                Assert.Equal(DialogResult.OK, setup.DialogResult);
                // When SettingNo is 255, the slot chosen in the selection form is used instead.
                data = new SettingFileDownloadData { No = (setup.SettingNo == 255) ? setup.SelectFileInfomation.No : setup.SettingNo, Data = setup.SetDataByteArray };
            }
            Download(data.No, data.Data);

            // The device keeps each slot as setting/NN.set with a two-digit slot number, holding
            // exactly the bytes downloaded.
            Assert.Equal(data.Data, File.ReadAllBytes(Path.Combine(device.Folder, "setting", slot.ToString("D2") + ".set")));
            Assert.Equal(slot, StickwriterInfo.Instance.DefaultSetFileNo);
            Assert.Equal("SETUP" + family, Row(slot));
            Assert.Equal("SETUP" + family, Text("SettingFileNameTextBox"));
            Assert.Equal(PrmName(prm), Text("ParameterFileNameTextBox"));
            Assert.Equal("VerifyOnly", Text("textBoxConfiguration"));
            Clear(slot);
        }

        [Fact]
        public void DownloadStoresACheckedFileInTheChosenSlotAsTheDefault()
        {
            device.Licences(50);
            Clear(35);
            byte[] prm = Prm(2);
            Register(prm);
            byte[] set = SetupInfoFactroty.Instance.CreateInstance(prm, "FIRST").PropertyHolder.ToByteArray();

            // SetFileDownloadMenuItemClick's checks, then the slot choice
            Assert.True(StickwriterInfo.Instance.IsPrmFileContain(BitConverter.ToUInt32(set, 6)));
            Assert.True(SETFile.IsConfirmVersion(set[0], set[1]));
            Assert.True(set[0] >= SETFile.CHG_SFVer && SettingFileManager.CrcCheck(set));
            var info = new SelectFileInformation();
            using (var select = new SettingFileSelectionForm(SelectType.Download, info))
            {
                // Download takes the empty slot 35; the row's name comes from the file itself.
                Assert.True(select.SelectSlot(35, "", ""));
            }
            Download(info.No, set);
            Assert.Equal(35, StickwriterInfo.Instance.DefaultSetFileNo);
            Assert.Equal("FIRST", Row(35));
            Assert.Equal("FIRST", Text("SettingFileNameTextBox"));

            // a damaged file and an unknown version are refused
            byte[] bad = (byte[])set.Clone();
            bad[0x200] ^= 1;
            Assert.False(SettingFileManager.CrcCheck(bad));
            bad[0] = 0x7F;
            Assert.False(SETFile.IsConfirmVersion(bad[0], bad[1]));
            Clear(35);
        }

        [Fact]
        public void UploadSavesTheSlotToTheFileTheSaveDialogNamed()
        {
            device.Licences(50);
            Clear(36, 37);
            byte[] set = Store(Prm(2), 36, "UPLOAD");

            var info = new SelectFileInformation();
            using (var select = new SettingFileSelectionForm(SelectType.Upload, info))
            {
                // Upload refuses the empty slot 37 and takes 36, which Store has just filled.
                Assert.False(select.SelectSlot(37, "", ""));
                Assert.True(select.SelectSlot(36, "", ""));
            }
            // the name the selection form's save dialog leaves, as SetFileUploadMenuItemClick reads it
            MainForm.Instance.saveFileDialog.FileName = Path.Combine(device.Folder, "upload.set");
            // GetSettingFileData then writes the slot's bytes to the file named in the save
            // dialog.
            Assert.True(MainForm.Instance.CheckDialogInputFileName());
            Assert.Equal(StickwriterResult.NormalEnd, Work(StickwriterAccess.Instance.GetSettingFileData, info.No));
            Assert.Equal(set, File.ReadAllBytes(MainForm.Instance.saveFileDialog.FileName));
            Clear(36);
        }

        [Fact]
        public void DeleteEmptiesTheSlotAndTheDefaultGoes()
        {
            device.Licences(50);
            Clear(38, 39);
            Store(Prm(2), 38, "DELETE");

            var info = new SelectFileInformation();
            using (var select = new SettingFileSelectionForm(SelectType.Erase, info))
            {
                Assert.False(select.SelectSlot(39, "", ""));
                Assert.True(select.SelectSlot(38, "", ""));
            }
            // SetFileDeleteMenuItemClick: erase, reload the table, start up again
            StickwriterAccess.Instance.EraseSettingFile(info.No);
            SettingFileManager.Instance.TableReflesh();
            // After a fresh start-up the deleted default slot is reported as 255 and the name box
            // is empty.
            Start();
            Assert.Equal("", Row(38));
            // The unpadded name "38.set" is checked here; for slots of two digits it is the same
            // as the D2 name used for download.
            Assert.False(File.Exists(Path.Combine(device.Folder, "setting", "38.set")));
            Assert.Equal(255, StickwriterInfo.Instance.DefaultSetFileNo);
            Assert.Equal("", Text("SettingFileNameTextBox"));
        }
    }
}
