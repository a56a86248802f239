using System;
using System.Text;
using Soldevan.StickWriter;
using Soldevan.StickWriter.HexFileManagement;
using Soldevan.StickWriter.Setup;
using Xunit;

namespace StickWriter.Tests
{
    public class SetupCalvilorTests
    {
        // Parameter file of one Calvilor flow (byte 0x30): one device "R5F10TEST" of 32 program
        // blocks of 0x400 bytes (0-0x7FFF), one UART communication mode.
        internal static byte[] BuildPrm(byte flow)
        {
            byte[] prm = new byte[0x4000];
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
            BitConverter.GetBytes(0x8000u).CopyTo(prm, sig + 32);
            BitConverter.GetBytes((ushort)32).CopyTo(prm, sig + 36);
            prm[sig + 38] = 1;
            Encoding.ASCII.GetBytes("R5F10TEST").CopyTo(prm, sig + 39);
            for (uint i = 0; i < 32; i++)
            {
                BitConverter.GetBytes(i * 0x400 + 0x3FF).CopyTo(prm, table + (int)i * 4);
            }
            BitConverter.GetBytes(CrcCalculation.CalculateFileCrc(prm)).CopyTo(prm, 2);
            return prm;
        }

        [Theory]
        [InlineData(3, typeof(SETFileCALVILOR), 0x7FFFu)]
        [InlineData(5, typeof(SettingFileFlowE), 0x8000u)]
        [InlineData(6, typeof(SETFileCalvilorFlowF), 0x7FFFu)]
        public void NewSettingFileIsEditedSavedAndReadBack(byte flow, Type setType, uint end)
        {
            byte[] prm = BuildPrm(flow);

            SetupInfo created = SetupInfoFactroty.Instance.CreateInstance(prm, "NEW");
            Assert.IsType(setType, created.SETFile);
            PropertyHolder holder = created.PropertyHolder;
            holder.GetType().GetProperty("SettingFileName").SetValue(holder, "EDITED");
            holder.GetType().GetProperty("StandAloneModeType").SetValue(holder, StandAloneModeType.VerifyOnly);
            holder.GetType().GetProperty("CustomResetTime").SetValue(holder, "5");
            byte[] set = holder.ToByteArray();

            Assert.Equal(0x4000, set.Length);
            Assert.Equal(SETFile.SFVer, set[0]);
            Assert.Equal(0, set[1]);
            Assert.Equal(CrcCalculation.CalculateFileCrc(set), BitConverter.ToUInt32(set, 2));
            Assert.True(SettingFileManager.CrcCheck(set));

            SetupInfo read = SetupInfoFactroty.Instance.CreateInstance(prm, set);
            Assert.IsType(setType, read.SETFile);
            Assert.Equal("EDITED", read.SETFile.SfName);
            Assert.Equal(StandAloneModeType.VerifyOnly, read.SETFile.GetStandAloneMode());
            Assert.Equal("5", read.PropertyHolder.GetType().GetProperty("CustomResetTime").GetValue(read.PropertyHolder));
            Assert.Equal((FlowType)flow, read.SETFile.GetFlowType());
            Assert.Equal(new uint[] { 0, end }, read.SETFile.GetAddressList());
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
            Assert.True(reread.CheckScByte((byte[])key.Clone()));
            key[31] = 0;
            Assert.False(reread.CheckScByte(key));
        }

        [Fact]
        public void OldFlowParameterFileOfTheDocumentedSizeIsRead()
        {
            byte[] prm = BuildPrm(3);
            Array.Resize(ref prm, 0x22C4);
            BitConverter.GetBytes(CrcCalculation.CalculateFileCrc(prm)).CopyTo(prm, 2);
            Assert.IsType<SETFileCALVILOR>(SetupInfoFactroty.Instance.CreateInstance(prm, "NEW").SETFile);
        }

        [Fact]
        public void OnlyKnownVersionsAndMakersAreAccepted()
        {
            Assert.True(SETFile.IsConfirmVersion(SETFile.SFVer, 0));
            Assert.False(SETFile.IsConfirmVersion((byte)(SETFile.SFVer + 1), 0));
            Assert.False(SETFile.IsConfirmVersion(SETFile.SFVer, 5));
        }
    }
}
