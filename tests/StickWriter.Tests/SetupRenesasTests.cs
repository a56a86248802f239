/*
 * Builds Renesas parameter files byte by byte and checks how the setup factory turns them into
 * parameter-file, setting-file and property-holder objects. The theory edits a new setting through
 * its holder and serializes it. It then gives the bytes back to the factory with the same
 * parameter file and checks that the values survive the round trip. The other two tests patch a
 * built file after BuildPrm returns, so each recomputes the CRC at offset 2 before the factory
 * reads it.
 */
using System;
using System.Linq;
using System.Text;
using Soldevan.StickWriter;
using Soldevan.StickWriter.HexFileManagement;
using Soldevan.StickWriter.Setup;
using Soldevan.StickWriter.Setup.EnumType;
using Soldevan.StickWriter.Setup.Renesas;
using Xunit;

namespace StickWriter.Tests
{
    // With the device tests: the property holders are singletons.
    [Collection("Device")]
    public class SetupRenesasTests
    {
        // Parameter file of one Renesas kind: byte 0 = format (2 marks generic boot mode 2),
        // byte 1 = maker; one device with two program blocks (0-0x7FFF) and two data blocks
        // (0x100000-0x100FFF).
        internal static byte[] BuildPrm(byte format, byte maker, byte comDef)
        {
            // The array is 0x4000 bytes, the same length the theory expects of a serialized
            // setting file; every offset not written below stays zero.
            byte[] prm = new byte[0x4000];
            prm[0] = format;
            prm[1] = maker;
            BitConverter.GetBytes(7u).CopyTo(prm, 6);
            Encoding.ASCII.GetBytes("TEST.PRM").CopyTo(prm, 0x10);
            prm[48] = 1;                                    // Mode1 supported (R8C/R32C)
            prm[57] = 1;                                    // lock bits
            prm[58] = 1;                                    // ID
            prm[64] = 51; prm[65] = 27; prm[66] = 51;       // VddMax, VddMin, VddDef
            prm[67] = comDef;
            BitConverter.GetBytes(115200u).CopyTo(prm, 68);
            BitConverter.GetBytes((ushort)1200).CopyTo(prm, 72);
            prm[74] = 1; prm[75] = 4; prm[76] = 2;          // MulNum, Mul1Def, Mul2Def
            BitConverter.GetBytes((ushort)600).CopyTo(prm, 80);
            BitConverter.GetBytes((ushort)1000).CopyTo(prm, 82);
            BitConverter.GetBytes((ushort)300).CopyTo(prm, 84);
            BitConverter.GetBytes((ushort)500).CopyTo(prm, 86);
            prm[96] = 4; prm[104] = 2;                      // Mul1x[0], Mul2x[0]
            // The device record begins at offset 128 and its fields are written relative to sig;
            // sig+32 holds 0x8000 and sig+48 holds 0x1000, the values the theory reads back
            // through GetPMemSize and GetDMemSize.
            int sig = 128;
            Encoding.ASCII.GetBytes("R5F00TEST").CopyTo(prm, sig);
            BitConverter.GetBytes(0x8000u).CopyTo(prm, sig + 32);
            BitConverter.GetBytes(0x7FFFu).CopyTo(prm, sig + 40);
            BitConverter.GetBytes(0x1000u).CopyTo(prm, sig + 48);
            BitConverter.GetBytes(0x100000u).CopyTo(prm, sig + 52);
            BitConverter.GetBytes(0x100FFFu).CopyTo(prm, sig + 56);
            // Block numbers for program start, program end, data start and data end, in the order
            // the second test's comment gives, so program blocks 0-1 and data blocks 2-3 index the
            // tables filled below.
            prm[sig + 68] = 0; prm[sig + 69] = 1; prm[sig + 70] = 2; prm[sig + 71] = 3;
            uint[] start = { 0x0, 0x4000, 0x100000, 0x100800 };
            uint[] end = { 0x3FFF, 0x7FFF, 0x1007FF, 0x100FFF };
            // Start addresses go in a table at 6432 and end addresses in one at 10528, four bytes
            // per block, so block i has the same index in both; 10528 - 6432 = 4096 leaves room
            // for 1024 start entries. Blocks 0-1 cover 0-0x7FFF and blocks 2-3 cover
            // 0x100000-0x100FFF.
            for (int i = 0; i < 4; i++)
            {
                BitConverter.GetBytes(start[i]).CopyTo(prm, 6432 + i * 4);
                BitConverter.GetBytes(end[i]).CopyTo(prm, 10528 + i * 4);
            }
            // The CRC is written last because any later byte change would make it stale; the tests
            // that patch the array repeat this step.
            BitConverter.GetBytes(CrcCalculation.CalculateFileCrc(prm)).CopyTo(prm, 2);
            return prm;
        }

        /// <summary>
        /// Each row gives the format byte, the maker byte, the byte at offset 67, the classes the
        /// factory should pick and the manufacture type it should report. Format 2 with maker 2
        /// selects the mode-2 classes and reports 4, so the kind does not always equal the maker
        /// byte.
        /// </summary>
        [Theory]
        [InlineData(1, 1, 0x11, typeof(PRMFileStandardSerial), typeof(SETFileStandardSerial), typeof(PropertyHolderStandardSerial), 1)]
        [InlineData(1, 3, 0x11, typeof(PRMFileStandardSerialR32), typeof(SETFileStandardSerialR32), typeof(PropertyHolderStandardSerialR32), 3)]
        [InlineData(1, 2, 0x20, typeof(PRMFileGenericBoot), typeof(SETFileGenericBoot), typeof(PropertyHolderGenericBoot), 2)]
        [InlineData(2, 2, 0x21, typeof(PRMFileGenericBootMode2), typeof(SETFileGenericBootMode2), typeof(PropertyHolderGenericBootMode2), 4)]
        public void NewSettingFileIsEditedSavedAndReadBack(byte format, byte maker, byte comDef, Type prmType, Type setType, Type holderType, byte kind)
        {
            byte[] prm = BuildPrm(format, maker, comDef);

            SetupInfo created = SetupInfoFactroty.Instance.CreateInstance(prm, "NEW");
            Assert.IsType(prmType, created.PRMFile);
            Assert.IsType(setType, created.SETFile);
            Assert.IsType(holderType, created.PropertyHolder);
            Assert.Equal((ManufactureType)kind, created.PRMFile.GetManufactureType());

            PropertyHolder holder = created.PropertyHolder;
            // Properties are looked up by name on the runtime type, so the same calls work for all
            // four holder classes. CustomResetTime takes the text "5", which reads back below as
            // the number 5 in RTime.
            holder.GetType().GetProperty("SettingFileName").SetValue(holder, "EDITED");
            holder.GetType().GetProperty("StandAloneModeType").SetValue(holder, StandAloneModeType.VerifyOnly);
            holder.GetType().GetProperty("CustomResetTime").SetValue(holder, "5");
            holder.GetType().GetProperty("CustomWaitTime").SetValue(holder, "3");
            byte[] set = holder.ToByteArray();
            // Serializing twice must give equal bytes, so ToByteArray depends only on the holder's
            // state and leaves that state unchanged.
            Assert.Equal(set, holder.ToByteArray());

            Assert.Equal(0x4000, set.Length);
            Assert.Equal(CrcCalculation.CalculateFileCrc(set), BitConverter.ToUInt32(set, 2));
            Assert.True(SettingFileManager.CrcCheck(set));
            // Byte 1 of the setting file carries the manufacture type, not the maker byte: in the
            // mode-2 row the maker is 2 but set[1] is 4.
            Assert.Equal(kind, set[1]);

            // The two-argument overload reads an existing setting file against its parameter file;
            // the cast to SETFileRenesas holds for all four rows.
            SETFileRenesas read = (SETFileRenesas)SetupInfoFactroty.Instance.CreateInstance(prm, set).SETFile;
            Assert.IsType(setType, read);
            Assert.Equal("EDITED", read.SfName);
            Assert.Equal(StandAloneModeType.VerifyOnly, read.Standalone);
            Assert.Equal(5u, read.RTime);

            // With no area edited, the list is program start, program end, data start and data
            // end, taken from the first and last block of each range: block 0 start 0x0, block 1
            // end 0x7FFF, block 2 start 0x100000 and block 3 end 0x100FFF.
            Assert.Equal(new uint[] { 0x0, 0x7FFF, 0x100000, 0x100FFF }, read.GetAddressList());
            Assert.Equal(HexFileSaveSlotNo.Slot1, read.GetProgramFlashUseHexFileSlotNo());
            Assert.Equal(HexFileSaveSlotNo.Slot1, read.GetDataFlashUseHexFileSlotNo());
            Assert.Equal(0x8000u, read.GetPMemSize());
            Assert.Equal(0x1000u, read.GetDMemSize());
        }

        // Block mode on a device whose program blocks are 2-5 (0x1000 bytes each): moving one end
        // past the other makes the other end follow to the same block.
        [Fact]
        public void ProgramAreaEndsFollowEachOtherByBlockNumber()
        {
            byte[] prm = BuildPrm(1, 2, 0x20);
            new byte[] { 2, 5, 6, 7 }.CopyTo(prm, 128 + 68);      // PSB, PEB, DSB, DEB
            for (int i = 0; i < 8; i++)
            {
                // Eight blocks of 0x1000 bytes: block i runs from i*0x1000 to i*0x1000+0xFFF, so
                // block 2 is 0x2000-0x2FFF and block 3 is 0x3000-0x3FFF.
                BitConverter.GetBytes((uint)i * 0x1000).CopyTo(prm, 6432 + i * 4);
                BitConverter.GetBytes((uint)i * 0x1000 + 0xFFF).CopyTo(prm, 10528 + i * 4);
            }
            // The patches above changed the bytes, so the CRC is recomputed before the factory
            // reads the file.
            BitConverter.GetBytes(CrcCalculation.CalculateFileCrc(prm)).CopyTo(prm, 2);
            var holder = (PropertyHolderGenericBoot)SetupInfoFactroty.Instance.CreateInstance(prm, "BLOCKS").PropertyHolder;
            holder.Mod = OperationAreaType.Block;
            OperationModeRenesas area = holder.OperationModeParameterArea;
            var blocks = area.GetStartBlockCollection(1);

            // Trace: End is set to block 2. Start set to block 3 pushes End to 3, and Start set to
            // block 4 pushes End to 4. End set back to block 2 pulls Start to 2. The last End of
            // block 3 leaves Start at 2, giving 0x2000 to 0x3FFF.
            area.End = blocks[0];
            area.Start = blocks[1];
            Assert.Equal(blocks[1], area.End);
            area.Start = blocks[2];
            Assert.Equal(blocks[2], area.End);
            area.End = blocks[0];
            Assert.Equal(blocks[0], area.Start);
            area.End = blocks[1];
            SETFileRenesas read = (SETFileRenesas)SetupInfoFactroty.Instance.CreateInstance(prm, holder.ToByteArray()).SETFile;
            // Only the program pair is compared; Take(2) drops the data addresses.
            Assert.Equal(new uint[] { 0x2000, 0x3FFF }, read.GetAddressList().Take(2));
        }

        // An RX24U parameter file (all-erase ID 0x03) gives the setting file an extended block
        // table, which the file's CRC covers.
        [Fact]
        public void Rx24uSettingFilePassesItsOwnCrcCheck()
        {
            byte[] prm = BuildPrm(1, 2, 0x20);
            prm[64 + 48] = 0x03;
            // Here the block numbers are 16-bit little-endian values, so the four fields take
            // eight bytes: program 0-1 and data 2-3, followed by three zero bytes.
            new byte[] { 0, 0, 1, 0, 2, 0, 3, 0, 0, 0, 0 }.CopyTo(prm, 128 + 68);  // 16-bit PSB, PEB, DSB, DEB
            // Entry 256 of the end table, at 10528 + 1024 = 11552, gets an end address, so the
            // second group is not all zero.
            BitConverter.GetBytes(0x2FFFFu).CopyTo(prm, 10528 + 256 * 4);          // a block of the second group
            BitConverter.GetBytes(CrcCalculation.CalculateFileCrc(prm)).CopyTo(prm, 2);
            // The setting file comes from a new, unedited holder.
            byte[] set = SetupInfoFactroty.Instance.CreateInstance(prm, "RX24U").PropertyHolder.ToByteArray();
            Assert.True(SettingFileManager.CrcCheck(set));
        }
    }
}
