using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Soldevan.StickWriter;
using Soldevan.StickWriter.HexFileManagement;
using Soldevan.StickWriter.HexFileManagement.HexFileConverter;
using Soldevan.StickWriter.Setup;
using Soldevan.StickWriter.Setup.Renesas;
using Soldevan.StickWriter.StickWriterAccess;
using Xunit;

namespace StickWriter.Tests
{
    [Collection("Device")]
    public class HexSlotJobTests
    {
        private readonly DeviceFixture device;

        public HexSlotJobTests(DeviceFixture device)
        {
            this.device = device;
        }

        private string Write(string name, params string[] lines)
        {
            string path = Path.Combine(device.Folder, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        // The image from address 0, as the download pages carry it.
        private static byte[] Image(string path) => MainForm.GetHexFileDownloadData(path).Skip(2).SelectMany(p => p).ToArray();

        private static void Download(HexFileSaveSlotNo slot, string path) =>
            DeviceFixture.RunWorker(() => StickwriterAccess.Instance.HexFileDownload(slot, MainForm.GetHexFileDownloadData(path)));

        private static string SlotName(int no) => MainForm.Instance.Controls.Find("HexFileNameTextBox" + no, true)[0].Text;

        [Fact]
        public void HexFilesAreStoredInSlotsSavedAsSRecordsAndErased()
        {
            string intel = Write("a.hex", ":04123400112233440C", ":00000001FF");
            string motorola = Write("b.mot", "S00600004844521B", "S207010000010203F1", "S804000000FB");
            Download(HexFileSaveSlotNo.Slot1, intel);
            Download(HexFileSaveSlotNo.Slot2, motorola);
            Assert.Equal("a.hex", SlotName(1));
            Assert.Equal("b.mot", SlotName(2));
            Assert.Equal("", SlotName(3));

            List<byte[]> received = null;
            DeviceFixture.RunWorker(() => StickwriterAccess.Instance.HexFileUpload(1, (r, d) => received = (r == StickwriterResult.NormalEnd) ? d : null));
            string saved = Write("b.s", MainForm.GetHexFileUploadText(received));
            Assert.Equal(Image(motorola), Image(saved));

            HexFileManager.Instance.EraseHexFile(HexFileSaveSlotNo.Slot1);
            StickwriterAccess.Instance.GetHexFileInformation(false);
            Assert.Equal("", HexFileManager.Instance.GetFileName(HexFileSaveSlotNo.Slot1));
            Assert.Equal("b.mot", HexFileManager.Instance.GetFileName(HexFileSaveSlotNo.Slot2));

            Assert.Throws<FileConvertException>(() => MainForm.GetHexFileDownloadData(Write("c.hex", "not a hex file")));
        }

        [Fact]
        public void SlotChecksumIsTheChecksumOfTheFilesData()
        {
            string path = Write("d.hex", ":020000040001F9", ":0400100001020304E2", ":00000001FF");
            Download(HexFileSaveSlotNo.Slot4, path);

            // GetHexFileChecksum reads the manufacturer from the default setup: a GenericBoot one.
            byte[] prm = new byte[0x4000], set = new byte[0x4000];
            prm[1] = set[1] = (byte)Soldevan.StickWriter.Setup.EnumType.ManufactureType.RenesasGenericBoot;
            var prmFile = new PRMFileGenericBoot(prm);
            MainForm.Instance.DefaultSettingFileInformationChangedHandler(new SetupInfo(new SETFileGenericBoot(prmFile, set), prmFile, null), EventArgs.Empty);
            var e = new DoWorkEventArgs(HexFileSaveSlotNo.Slot4);
            try
            {
                StickwriterAccess.Instance.GetHexFileChecksum(null, e);
            }
            finally
            {
                MainForm.Instance.DefaultSettingFileInformationChangedHandler(null, EventArgs.Empty);
            }

            var expected = HexFileManager.Instance.FP4CheckSum(Image(path));
            var checksum = (HexFileChecksumValue)e.Result;
            Assert.Equal(expected.Value, checksum.Value);
            Assert.Equal(expected.Crc2Mbyte, checksum.Crc2Mbyte);
        }
    }
}
