/*
 * Runs hex-file slot jobs through StickwriterAccess on the shared Device collection: download into
 * slots, upload back as S-record text, erase, and the slot checksum. Download and upload start
 * their own BackgroundWorker and so go through RunWorker, while the checksum's DoWork handler is
 * called directly with the slot as argument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Soldevan.StickWriter;
using Soldevan.StickWriter.HexFileManagement;
using Soldevan.StickWriter.HexFileManagement.HexFileConverter;
using Soldevan.StickWriter.Setup;
using Soldevan.StickWriter.Setup.Renesas;
using Soldevan.StickWriter.StickWriterAccess;
using Xunit;
using static StickWriter.Tests.DeviceFixture;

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

        [Fact]
        public void HexFilesAreStoredInSlotsSavedAsSRecordsAndErased()
        {
            string intel = device.Write("a.hex", ":04123400112233440C", ":00000001FF");
            string motorola = device.Write("b.mot", "S00600004844521B", "S207010000010203F1", "S804000000FB");
            DownloadHex(HexFileSaveSlotNo.Slot1, intel);
            DownloadHex(HexFileSaveSlotNo.Slot2, motorola);
            Assert.Equal("a.hex", Text("HexFileNameTextBox1"));
            Assert.Equal("b.mot", Text("HexFileNameTextBox2"));
            Assert.Equal("", Text("HexFileNameTextBox3"));

            List<byte[]> received = null;
            // The pages are kept only on NormalEnd, so a failed upload leaves received null.
            RunWorker(() => StickwriterAccess.Instance.HexFileUpload(1, (r, d) => received = (r == StickwriterResult.NormalEnd) ? d : null));
            string saved = device.Write("b.s", MainForm.GetHexFileUploadText(received));
            // Comparing the converted images rather than the text lets the round trip pass
            // whatever record type the upload text uses.
            Assert.Equal(Image(motorola), Image(saved));

            HexFileManager.Instance.EraseHexFile(HexFileSaveSlotNo.Slot1);
            // The slot names are read again from the device after the erase and before they are
            // checked.
            StickwriterAccess.Instance.GetHexFileInformation(false);
            Assert.Equal("", HexFileManager.Instance.GetFileName(HexFileSaveSlotNo.Slot1));
            Assert.Equal("b.mot", HexFileManager.Instance.GetFileName(HexFileSaveSlotNo.Slot2));

            Assert.Throws<FileConvertException>(() => MainForm.GetHexFileDownloadData(device.Write("c.hex", "not a hex file")));
        }

        [Fact]
        public void SlotChecksumIsTheChecksumOfTheFilesData()
        {
            string path = device.Write("d.hex", ":020000040001F9", ":0400100001020304E2", ":00000001FF");
            DownloadHex(HexFileSaveSlotNo.Slot4, path);

            // GetHexFileChecksum reads the manufacturer from the default setup: a GenericBoot one.
            byte[] prm = new byte[0x4000], set = new byte[0x4000];
            // Byte 1 of both files is the manufacturer, set to GenericBoot so that
            // GetHexFileChecksum finds that maker in the default setup.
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
                // The default setup is reset with a null SetupInfo even if the job throws, so
                // later tests on the shared MainForm do not see this one.
                MainForm.Instance.DefaultSettingFileInformationChangedHandler(null, EventArgs.Empty);
            }

            // The expected value is computed from the file's own image, so both the value and
            // Crc2Mbyte must match what the job returns for slot 4.
            var expected = HexFileManager.Instance.FP4CheckSum(Image(path));
            var checksum = (HexFileChecksumValue)e.Result;
            Assert.Equal(expected.Value, checksum.Value);
            Assert.Equal(expected.Crc2Mbyte, checksum.Crc2Mbyte);
        }
    }
}
