/*
 * Tests the hex file readers and writer without the device. HexFileConvert turns Intel HEX and
 * Motorola S-record text into a page-aligned image with its address ranges, SrecordEncoder writes
 * ranges of an image back as S3 records, and HexFile splits a firmware file into blocks and
 * reports checksum errors. Each input is written to a temporary file that is deleted afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Soldevan.StickWriter.HexFileManagement;
using Soldevan.StickWriter.HexFileManagement.HexFileConverter;
using Soldevan.StickWriter.IO;
using Xunit;

namespace StickWriter.Tests
{
    public class HexFileTests
    {
        private static string WriteTemp(params string[] lines)
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            return path;
        }

        private static byte[] Ff(int count) => Enumerable.Repeat((byte)0xFF, count).ToArray();

        [Fact]
        public void IntelHexBecomesPageAlignedImageWithOneBlockPerMegabyteGap()
        {
            // 4 bytes at 0x1234, then (extended linear address 0x0020) 2 bytes at 0x200010.
            string path = WriteTemp(":04123400112233440C", ":020000040020DA", ":02001000AABB89", ":00000001FF");
            var convert = new HexFileConvert();
            byte[] image = convert.ConvertHexFileToBinaryData(path);
            File.Delete(path);

            // Each 512-byte page holding data is kept whole with 0xFF fill and the pages are
            // joined with nothing for the gap: 0x1234 lies 0x34 into page 0x1200, so 0x34 + 4 +
            // 0x1C8 = 512, and 0x200010 gives 0x10 + 2 + 0x1EE = 512.
            byte[] expected = Ff(0x34).Concat(new byte[] { 0x11, 0x22, 0x33, 0x44 }).Concat(Ff(0x1C8))
                .Concat(Ff(0x10)).Concat(new byte[] { 0xAA, 0xBB }).Concat(Ff(0x1EE)).ToArray();
            Assert.Equal(expected, image);
            // The ranges are inclusive page bounds, so the maximum is the last page's end
            // 0x2001FF, not the last data byte.
            Assert.Equal(new[] { new KeyValuePair<uint, uint>(0x1200, 0x13FF), new KeyValuePair<uint, uint>(0x200000, 0x2001FF) },
                convert.MemoryAddressList);
            Assert.Equal(0x1200u, convert.MinimumAddress);
            Assert.Equal(0x2001FFu, convert.MaximumAddress);
        }

        [Fact]
        public void MotorolaSRecordBecomesPageAlignedImage()
        {
            string path = WriteTemp("S00600004844521B", "S207010000010203F1", "S804000000FB");
            var convert = new HexFileConvert();
            byte[] image = convert.ConvertHexFileToBinaryData(path);
            File.Delete(path);

            // Three bytes at 0x10000 fill one page: the data, then 509 bytes of 0xFF.
            Assert.Equal(new byte[] { 1, 2, 3 }.Concat(Ff(509)).ToArray(), image);
            Assert.Equal(new[] { new KeyValuePair<uint, uint>(0x10000, 0x101FF) }, convert.MemoryAddressList);
        }

        [Theory]
        [InlineData(":04123400112233440D")]   // checksum wrong
        [InlineData(":0412340011223344")]     // record shorter than its length byte says
        [InlineData(":04123400112233440C")]   // no end record
        public void MalformedIntelFileIsRefused(string line)
        {
            string path = WriteTemp(line);
            try
            {
                // Each line is the whole file, so the last case fails only for lacking the end
                // record; all three cases raise FileConvertException.
                Assert.Throws<FileConvertException>(() => new HexFileConvert().ConvertHexFileToBinaryData(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SrecordEncoderWritesS3RecordsForEachRangeFromConsecutiveData()
        {
            byte[] data = Enumerable.Range(0, 80).Select(i => (byte)i).ToArray();
            string text = null;
            // The addresses are inclusive start and end pairs, read one after another from data:
            // 0x100-0x13F takes 64 bytes and 0x200-0x20F the next 16, starting at byte 0x40. The
            // 64 bytes become two 32-byte records, the 16 one shorter record, followed by an S7
            // end record.
            Assert.True(SrecordEncoder.Instance.ConvertBinaryDataToSMotorolaRecord(
                new uint[] { 0x100, 0x13F, 0x200, 0x20F }, data, MotorolaHexFormatTypes.S_MOTOROLA_FORMAT_32, ref text));

            Assert.Equal(new[]
            {
                "S32500000100000102030405060708090A0B0C0D0E0F101112131415161718191A1B1C1D1E1FE9",
                "S32500000120202122232425262728292A2B2C2D2E2F303132333435363738393A3B3C3D3E3FC9",
                "S31500000200404142434445464748494A4B4C4D4E4F70",
                "S70500000000FA",
            }, text.Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void SrecordEncoderKeepsOneByteRangesLastBytesAndTheDataOfAShortRange()
        {
            byte[] data = Enumerable.Range(0, 36).Select(i => (byte)i).ToArray();
            string text = null;
            // Ranges of 0x21, 1 and 4 bytes take data bytes 0-0x20, 0x21 and 0x22 onward in turn;
            // the 33rd byte of the first range gets its own record at 0x120, and the range at
            // 0x300 runs past the two bytes left, which are followed by 0xFF.
            Assert.True(SrecordEncoder.Instance.ConvertBinaryDataToSMotorolaRecord(
                new uint[] { 0x100, 0x120, 0x200, 0x200, 0x300, 0x303 }, data, MotorolaHexFormatTypes.S_MOTOROLA_FORMAT_32, ref text));

            Assert.Equal(new[]
            {
                "S32500000100000102030405060708090A0B0C0D0E0F101112131415161718191A1B1C1D1E1FE9",
                "S3060000012020B8",
                "S3060000020021D6",
                "S309000003002223FFFFB0",
                "S70500000000FA",
            }, text.Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void FirmwareHexFileIsReadIntoOneBlockPerImage()
        {
            // Two Intel images, each closed by its own end record, give one HexData block each
            // with that image's bytes.
            string path = WriteTemp(":02000000A0A1BD", ":00000001FF", ":01000000B04F", ":00000001FF");
            var hexFile = new HexFile(path);
            int result = hexFile.Analyze();
            File.Delete(path);

            Assert.Equal(0, result);
            Assert.Equal(2, hexFile.HexData.Count);
            Assert.Equal(new byte[] { 0xA0, 0xA1 }, hexFile.HexData[0].Data);
            Assert.Equal(new byte[] { 0xB0 }, hexFile.HexData[1].Data);
        }

        [Fact]
        public void FirmwareHexFileWithBadChecksumIsRefused()
        {
            string path = WriteTemp("S1050000C0C178", "S9030000FC");
            int result = new HexFile(path).Analyze();
            File.Delete(path);

            Assert.Equal((int)AnalyzeResults.CheckSumError, result);
        }
    }
}
