/*
 * Builds Calvilor parameter files in memory and runs them through SetupInfoFactroty, the property
 * holders, setting files and SetupForm. A new setting file is made from a parameter file, edited
 * through its holder, turned into bytes and read back against the same parameter file. The
 * communication, signature and block table offsets differ between the old flow 3 and the new flows
 * 5 and 6, so each builder picks them by flow; BuildPrm also serves SettingFileJobTests.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Soldevan.StickWriter;
using Soldevan.StickWriter.HexFileManagement;
using Soldevan.StickWriter.Setup;
using Xunit;

namespace StickWriter.Tests
{
    // With the device tests: the property holders are singletons, and forms are made on one
    // thread at a time.
    [Collection("Device")]
    public class SetupCalvilorTests
    {
        // Parameter file of one Calvilor flow (byte 0x30): one device "R5F10TEST" of 32 program
        // blocks of 0x400 bytes (0-0x7FFF), one UART communication mode.
        internal static byte[] BuildPrm(byte flow)
        {
            byte[] prm = new byte[0x4000];
            // Byte 0 must not exceed ParameterFileManager.CompliantPFVer for Register to accept
            // the file.
            prm[0] = 1;
            BitConverter.GetBytes(9u).CopyTo(prm, 6);
            Encoding.ASCII.GetBytes("TEST.PRM").CopyTo(prm, 0x10);
            prm[0x30] = flow;
            bool newFlow = flow >= 5;
            // global: Multi[0], VddMax, VddDef, Bps/Sck/Clkx1 defaults and limits
            int multi = newFlow ? 64 : 0x40, vddMax = newFlow ? 92 : 0x5C, vddDef = newFlow ? 124 : 0x7C;
            int sckMax = newFlow ? 96 : 0x60, bpsMax = newFlow ? 104 : 0x68, clkDef = newFlow ? 112 : 0x70;
            prm[multi] = 0x10;
            prm[vddMax] = 80;
            prm[vddDef] = 80;
            uint bps = flow == 3 ? 300000u : 115200u;
            BitConverter.GetBytes(8000000u).CopyTo(prm, sckMax);
            BitConverter.GetBytes(1000000u).CopyTo(prm, sckMax + 4);
            BitConverter.GetBytes(bps).CopyTo(prm, bpsMax);
            BitConverter.GetBytes(bps).CopyTo(prm, bpsMax + 4);
            BitConverter.GetBytes(8000000u).CopyTo(prm, clkDef);
            BitConverter.GetBytes(1000000u).CopyTo(prm, clkDef + 4);
            BitConverter.GetBytes(bps).CopyTo(prm, clkDef + 8);
            if (newFlow)
            {
                BitConverter.GetBytes(20000000u).CopyTo(prm, 80);
                BitConverter.GetBytes(20000000u).CopyTo(prm, 84);
            }
            else
            {
                BitConverter.GetBytes(20000000u).CopyTo(prm, 0x50);
                BitConverter.GetBytes(20000000u).CopyTo(prm, 0x54);
            }
            // communication mode 0: UART
            int com = newFlow ? 176 : 0x80;
            prm[com + 1] = 3;
            Encoding.ASCII.GetBytes("UART").CopyTo(prm, com + 8);
            // signature 0 and the program block table
            int sig = newFlow ? 432 : 0x180, table = newFlow ? 3504 : 0xB80;
            Encoding.ASCII.GetBytes("SIG").CopyTo(prm, sig);
            // Signature 0's size 0x8000 at +32 and 32 blocks at +36 give the range 0-0x7FFF that
            // GetPMemSize and GetAddressList return; the device name is at +39.
            BitConverter.GetBytes(0x8000u).CopyTo(prm, sig + 32);
            BitConverter.GetBytes((ushort)32).CopyTo(prm, sig + 36);
            prm[sig + 38] = 1;
            Encoding.ASCII.GetBytes("R5F10TEST").CopyTo(prm, sig + 39);
            for (uint i = 0; i < 32; i++)
            {
                // Each entry is a block's last address, i * 0x400 + 0x3FF: entry 0 is 0x3FF and
                // entry 31 is 0x7FFF.
                BitConverter.GetBytes(i * 0x400 + 0x3FF).CopyTo(prm, table + (int)i * 4);
            }
            // The CRC covers the finished bytes, so each later change to a built file must be
            // followed by a new CRC, as the tests below do.
            BitConverter.GetBytes(CrcCalculation.CalculateFileCrc(prm)).CopyTo(prm, 2);
            return prm;
        }

        // A second device "R5F10TST1" beside device 0: device 0 has 4 data blocks of 0x400 bytes
        // (table entries 0-3, 0xF1000-0xF1FFF), device 1 has 8 (entries 4-11, DMEMBO 4,
        // 0xF1000-0xF2FFF). New flows only.
        internal static byte[] WithDataFlash(byte[] prm)
        {
            // Device 1 starts as a copy of device 0's 96-byte signature record at 432 and then
            // gets its own name.
            Array.Copy(prm, 432, prm, 528, 96);
            Encoding.ASCII.GetBytes("R5F10TST1").CopyTo(prm, 528 + 39);
            for (int dev = 0; dev < 2; dev++)
            {
                // Data size 0x1000 << dev at +80, block count 4 << dev at +84 and first table
                // index 4 * dev at +86: device 0 gets 0x1000 bytes in 4 blocks from entry 0,
                // device 1 gets 0x2000 in 8 from entry 4.
                BitConverter.GetBytes(0x1000u << dev).CopyTo(prm, 432 + dev * 96 + 80);
                BitConverter.GetBytes((ushort)(4 << dev)).CopyTo(prm, 432 + dev * 96 + 84);
                BitConverter.GetBytes((ushort)(4 * dev)).CopyTo(prm, 432 + dev * 96 + 86);
            }
            for (uint i = 0; i < 12; i++)
            {
                // The data block table at 7600 holds last addresses: entries 0-3 run 0xF13FF to
                // 0xF1FFF, and entries 4-11 start again at 0xF13FF and reach 0xF2FFF.
                BitConverter.GetBytes(0xF13FF + 0x400 * (i < 4 ? i : i - 4)).CopyTo(prm, 7600 + (int)i * 4);
            }
            BitConverter.GetBytes(CrcCalculation.CalculateFileCrc(prm)).CopyTo(prm, 2);
            return prm;
        }

        [Theory]
        [InlineData(3, typeof(SETFileCALVILOR))]
        [InlineData(5, typeof(SettingFileFlowE))]
        [InlineData(6, typeof(SETFileCalvilorFlowF))]
        public void NewSettingFileIsEditedSavedAndReadBack(byte flow, Type setType)
        {
            byte[] prm = BuildPrm(flow);

            // The setting-file class is chosen from the parameter file's flow; the holder's
            // properties are then set by reflection.
            SetupInfo created = SetupInfoFactroty.Instance.CreateInstance(prm, "NEW");
            Assert.IsType(setType, created.SETFile);
            PropertyHolder holder = created.PropertyHolder;
            holder.GetType().GetProperty("SettingFileName").SetValue(holder, "EDITED");
            holder.GetType().GetProperty("StandAloneModeType").SetValue(holder, StandAloneModeType.VerifyOnly);
            holder.GetType().GetProperty("CustomResetTime").SetValue(holder, "5");
            byte[] set = holder.ToByteArray();

            // A saved file is 0x4000 bytes with SFVer in byte 0, 0 in byte 1 and its own CRC in
            // bytes 2..5.
            Assert.Equal(0x4000, set.Length);
            Assert.Equal(SETFile.SFVer, set[0]);
            Assert.Equal(0, set[1]);
            Assert.Equal(CrcCalculation.CalculateFileCrc(set), BitConverter.ToUInt32(set, 2));
            Assert.True(SettingFileManager.CrcCheck(set));

            // Reading back uses the same parameter file with the saved bytes.
            SetupInfo read = SetupInfoFactroty.Instance.CreateInstance(prm, set);
            Assert.IsType(setType, read.SETFile);
            Assert.Equal("EDITED", read.SETFile.SfName);
            Assert.Equal(StandAloneModeType.VerifyOnly, read.SETFile.GetStandAloneMode());
            Assert.Equal("5", read.PropertyHolder.GetType().GetProperty("CustomResetTime").GetValue(read.PropertyHolder));
            Assert.Equal((FlowType)flow, read.SETFile.GetFlowType());
            Assert.Equal(new uint[] { 0, 0x7FFF }, read.SETFile.GetAddressList());
            Assert.Equal(0x8000u, read.SETFile.GetPMemSize());
            Assert.Equal(HexFileSaveSlotNo.Slot1, read.SETFile.GetProgramFlashUseHexFileSlotNo());
            Assert.Equal(HexFileSaveSlotNo.None, read.SETFile.GetUserBootFlashUseHexFileSlotNo());
            Assert.Contains("115200 bps", read.PropertyHolder.GetUartItemCollection());

            // secure mode: the key survives a save, a wrong key is refused
            byte[] key = new byte[32];
            key[0] = 0x5A; key[31] = 0xA5;
            read.SETFile.scMode = true;
            read.SETFile.SetScByte(key);
            byte[] secured = read.SETFile.ToByteArray();
            Assert.True(SettingFileManager.CrcCheck(secured));
            SETFile reread = SetupInfoFactroty.Instance.CreateInstance(prm, secured).SETFile;
            Assert.True(reread.scMode);
            // The exact 32 bytes pass; with the last byte changed the key is refused.
            Assert.True(reread.CheckScByte((byte[])key.Clone()));
            key[31] = 0;
            Assert.False(reread.CheckScByte(key));
        }

        // The data blocks and addresses that reach the setting file are the chosen device's own.
        [Theory]
        [InlineData(5)]
        [InlineData(6)]
        public void DataFlashOfTheChosenDeviceIsSaved(byte flow)
        {
            byte[] prm = WithDataFlash(BuildPrm(flow));
            PropertyHolder holder = SetupInfoFactroty.Instance.CreateInstance(prm, "DATA").PropertyHolder;
            holder.GetType().GetProperty("TargetDevice").SetValue(holder, "R5F10TST1");
            SETFileCalvilorNewFlow read = (SETFileCalvilorNewFlow)SetupInfoFactroty.Instance.CreateInstance(prm, holder.ToByteArray()).SETFile;

            // DSADD is 0xF1000, and the first 8 data blocks are device 1's entries 4-11: 0xF13FF
            // up to 0xF2FFF in steps of 0x400.
            Assert.Equal(0xF1000u, read.DSADD);
            Assert.Equal(Enumerable.Range(1, 8).Select(i => 0xF0FFFu + 0x400u * (uint)i), read.DataMemBlock.Take(8));
            if (flow == 6)
            {
                Assert.Equal(new uint[] { 0, 0x7FFF, 0xF1000, 0xF2FFF }, read.GetAddressList());
            }
        }

        // The multiplier row lists the parameter file's rates in the form the flow's save parses,
        // and the chosen rate is saved and shown again.
        [Theory]
        [InlineData(1, "4.0", 0x40)]
        [InlineData(5, "4", 4)]
        public void MultiplierRowOffersTheFilesRatesAndKeepsTheChoice(byte flow, string rate, byte multi)
        {
            byte[] prm = BuildPrm(flow);
            // Byte 64 already holds 0x10 and byte 65 gets the second rate: the old layout of flow
            // 1 reads 0x10 as "1.0" and 0x40 as "4.0", flow 5 reads whole numbers, 0x10 as "16"
            // and 4 as "4".
            prm[65] = multi;
            BitConverter.GetBytes(CrcCalculation.CalculateFileCrc(prm)).CopyTo(prm, 2);
            using (var setup = new SetupForm(prm, "RATE"))
            {
                // The private getGridItem and the row's converter give the values the grid's
                // drop-down offers.
                GridItem oscillator = (GridItem)typeof(SetupForm).GetMethod("getGridItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(setup, new object[] { "SupplyOscllatorProperty" });
                GridItem row = oscillator.GridItems.Cast<GridItem>().First(i => i.PropertyDescriptor.Name == "MultipleRate");
                var rates = row.PropertyDescriptor.Converter.GetStandardValues((ITypeDescriptorContext)row).Cast<string>();
                Assert.Equal(new[] { flow == 1 ? "1.0" : "16", rate }, rates);

                // Setting the row on the oscillator value changes the holder shown in the grid,
                // whose saved bytes must keep the raw rate byte and show the same text when read
                // back.
                row.PropertyDescriptor.SetValue(oscillator.Value, rate);
                PropertyHolder holder = (PropertyHolder)((PropertyGrid)setup.Controls.Find("setupPropertyGrid", true)[0]).SelectedObject;
                SetupInfo read = SetupInfoFactroty.Instance.CreateInstance(prm, holder.ToByteArray());
                Assert.Equal(multi, (byte)read.SETFile.GetType().GetProperty("Multi").GetValue(read.SETFile));
                Assert.Equal(rate, ((SupplyOscllator)read.PropertyHolder.GetType().GetProperty("SupplyOscllatorProperty").GetValue(read.PropertyHolder)).MultipleRate);
            }
        }

        // Old flow: the saved STable is the parameter file's K table of the voltage mode, and a
        // setting file that fails to load is reported, not left half loaded.
        [Fact]
        public void OldFlowSavesTheKTableOfItsVoltageModeAndReportsAFailedLoad()
        {
            byte[] prm = BuildPrm(3);
            // Bytes 1, 2, 3 and on from 0x21C0 tell apart the two 0x82-byte K tables, Normal at
            // 0x21C0 and WideVoltage at 0x2242.
            for (int i = 0; i < 0x104; i++)
            {
                prm[0x21C0 + i] = (byte)(i + 1);
            }
            BitConverter.GetBytes(CrcCalculation.CalculateFileCrc(prm)).CopyTo(prm, 2);
            PropertyHolderCALVILOR holder = (PropertyHolderCALVILOR)SetupInfoFactroty.Instance.CreateInstance(prm, "KTABLE").PropertyHolder;
            foreach (WideVoltageMode mode in new[] { WideVoltageMode.Normal, WideVoltageMode.WideVoltage })
            {
                holder.WideVoltageMode = mode;
                SETFileCALVILOR read = (SETFileCALVILOR)SetupInfoFactroty.Instance.CreateInstance(prm, holder.ToByteArray()).SETFile;
                Assert.Equal(prm.Skip(mode == WideVoltageMode.Normal ? 0x21C0 : 0x2242).Take(0x82), read.STable);
            }

            byte[] set = holder.ToByteArray();
            set[0xC9] = 40;                                 // SigNo: no such device
            // Any exception counts: loading must fail rather than return a setup.
            Assert.ThrowsAny<Exception>(() => SetupInfoFactroty.Instance.CreateInstance(prm, set));
        }

        // Setup's OK refuses a reset vector outside the flash (MEMSIZE 0x8000 bytes).
        [Fact]
        public void ResetVectorMustLieInsideTheFlash()
        {
            byte[] prm = BuildPrm(3);
            prm[0x35] = (byte)SeType.TYPE_3;
            BitConverter.GetBytes(CrcCalculation.CalculateFileCrc(prm)).CopyTo(prm, 2);
            using (var setup = new SetupForm(prm, "VECTOR"))
            {
                var holder = (PropertyHolderCALVILOR)((PropertyGrid)setup.Controls.Find("setupPropertyGrid", true)[0]).SelectedObject;
                MethodInfo check = typeof(SetupForm).GetMethod("checkResetVector", BindingFlags.NonPublic | BindingFlags.Instance);
                // With MEMSIZE 0x8000 the last flash address is 0x7FFF, so "7FFF" is accepted and
                // "8000" is refused.
                holder.ResetVector = "7FFF";
                Assert.True((bool)check.Invoke(setup, null));
                holder.ResetVector = "8000";
                Assert.False((bool)check.Invoke(setup, null));
            }
        }

        [Fact]
        public void OldFlowParameterFileOfTheDocumentedSizeIsRead()
        {
            byte[] prm = BuildPrm(3);
            // 0x22C4 is 0x2242 + 0x82, the end of the WideVoltage K table, so the file ends right
            // after it, and the CRC is redone over the shorter length.
            Array.Resize(ref prm, 0x22C4);
            BitConverter.GetBytes(CrcCalculation.CalculateFileCrc(prm)).CopyTo(prm, 2);
            Assert.IsType<SETFileCALVILOR>(SetupInfoFactroty.Instance.CreateInstance(prm, "NEW").SETFile);
        }

        [Fact]
        public void OnlyKnownVersionsAndMakersAreAccepted()
        {
            // SFVer with maker 0 passes; the next version and maker 5 are both refused.
            Assert.True(SETFile.IsConfirmVersion(SETFile.SFVer, 0));
            Assert.False(SETFile.IsConfirmVersion((byte)(SETFile.SFVer + 1), 0));
            Assert.False(SETFile.IsConfirmVersion(SETFile.SFVer, 5));
        }
    }
}
