using System;
using System.Collections.Generic;
using Soldevan.StickWriter.HexFileManagement;

namespace Soldevan.StickWriter.Setup.Renesas
{
    /// <summary>
    /// 設定ファイル（リネサス系）の抽象クラス
    /// Common base of the Renesas setting files (R8C standard serial, R32C, generic boot, generic
    /// boot mode 2). It holds the byte layout they share and the members the target commands read.
    /// </summary>
    /// <remarks>
    /// Byte layout of the 0x4000-byte image (little-endian). Offsets below 0x200 are defined here;
    /// the tables from 0x200 on are defined by each subclass.
    /// <code>
    /// offset  size  field                 notes
    /// 0x000   2     SFVer                 low byte = format version, high byte = ManufactureType
    /// 0x002   4     SCRC                  CrcCalculation.CalculateFileCrc of the image
    /// 0x006   4     PNO                   parameter file number
    /// 0x00A   2     PVER                  parameter file version
    /// 0x010   32    PFNAME                ASCII
    /// 0x030   32    SFNAME                Shift_JIS, NUL-terminated when shorter
    /// 0x050   1     MODE                  FlowType (Mode1-3, GenericBoot, GenericBootMode2)
    /// 0x051   1     VST
    /// 0x052   1     PAREA                 hex slot of the program area (HexFileSaveSlotNo)
    /// 0x053   1     DAREA                 hex slot of the data area
    /// 0x054   1     UAREA                 hex slot of the user area
    /// 0x055   1     LOCKB
    /// 0x056   1     ID_FLG
    /// 0x057   1     (ID_FLG + 1)          pull mode, generic boot only
    /// 0x058   1     VDD
    /// 0x059   1     VSTF
    /// 0x05A   1     COUNT
    /// 0x05B   1     SA                    StandAloneModeType
    /// 0x05C   4     BPS
    /// 0x060   2     CLK
    /// 0x062   1     MULNUM
    /// 0x063   1     MUL1
    /// 0x064   1     MUL2
    /// 0x065   1     VDDMIN
    /// 0x066   2     WSIZE
    /// 0x068   4     RTIME
    /// 0x06C   4     RTIMET
    /// 0x070   4     RDTIME
    /// 0x074   4     RDTIMET
    /// 0x078   16    ID                    ID_LENGTH (7) bytes used by R8C/R32C, 16 by generic boot
    /// 0x088   7     ALL_ERASE_ID          ALLEID_LENGTH
    /// 0x08F   1     CO                    CommandOptionsType
    /// 0x090   1     IDR                   IDRetryType
    /// 0x092   2     OFSM                  OptionSettingMemoryOptions, generic boot mode 2 only
    /// 0x100   96    signature record      laid out as the PRMFileRenesas signature record:
    ///   0x100 32    DeviceName            ASCII (= INDEX_SIGNATURE_BASE)
    ///   0x120 4     PMEMSIZE
    ///   0x124 4     PSADD                 program area start address
    ///   0x128 4     PEADD                 program area end address
    ///   0x12C 4     PSUM
    ///   0x130 4     DMEMSIZE
    ///   0x134 4     DSADD                 data area start address
    ///   0x138 4     DEADD                 data area end address
    ///   0x13C 4     DSUM
    ///   0x140 4     IDADD
    ///   0x144 1/2   PSB  (RX24U: 2 bytes at 0x144)
    ///   0x145 1     PEB  (RX24U: 2 bytes at 0x146)
    ///   0x146 1     DSB  (RX24U: 2 bytes at 0x148)
    ///   0x147 1     DEB  (RX24U: 2 bytes at 0x14A)
    ///   0x14C 1     USB                   the RX24U positions of the record, free in both layouts
    ///   0x14D 1     UEB
    ///   0x14E 1     SIGNO                 index of the signature in the parameter file
    ///   0x14F 1     MOD                   OperationAreaType
    ///   0x150 4     UMEMSIZE
    ///   0x154 4     USADD                 user area start address
    ///   0x158 4     UEADD                 user area end address
    ///   0x15C 4     DEVCODE
    /// 0x160   24    TWM                   6 x Sg2Time
    /// 0x178   12    TWU                   3 x Sg2Time
    /// 0x200   ...   block address table, lock-bit tables (subclasses)
    /// 0x3E00  1     SC mode               SETFile.SC_MODE_INDEX
    /// 0x3E01  32    SC bytes
    /// </code>
    /// </remarks>
    internal abstract class SETFileRenesas : SETFile
    {
        #region 定数

        protected const int SETTINGFILE_BINARY_SIZE = 0x4000;

        protected static readonly int INDEX_SFVer = 0x000;
        protected static readonly int INDEX_SCRC = 0x002;
        protected static readonly int INDEX_PNO = 0x006;
        protected static readonly int INDEX_PVER = 0x00A;
        protected static readonly int INDEX_PFNAME = 0x010;
        protected static readonly int INDEX_SFNAME = 0x030;
        protected static readonly int SFNAME_LENGTH = 32;

        protected static readonly int INDEX_MODE = 0x050;
        protected static readonly int INDEX_VST = 0x051;
        protected static readonly int INDEX_PAREA = 0x052;
        protected static readonly int INDEX_DAREA = 0x053;
        protected static readonly int INDEX_UAREA = 0x054;
        protected static readonly int INDEX_LOCKB = 0x055;
        protected static readonly int INDEX_ID_FLG = 0x056;

        protected static readonly int INDEX_VDD = 0x058;
        protected static readonly int INDEX_VSTF = 0x059;
        protected static readonly int INDEX_COUNT = 0x05A;
        protected static readonly int INDEX_SA = 0x05B;
        protected static readonly int INDEX_BPS = 0x05C;
        protected static readonly int INDEX_CLK = 0x060;
        protected static readonly int INDEX_MULNUM = 0x062;
        protected static readonly int INDEX_MUL1 = 0x063;
        protected static readonly int INDEX_MUL2 = 0x064;
        protected static readonly int INDEX_VDDMIN = 0x065;
        protected static readonly int INDEX_WSIZE = 0x066;
        protected static readonly int INDEX_RTIME = 0x068;
        protected static readonly int INDEX_RTIMET = 0x06C;
        protected static readonly int INDEX_RDTIME = 0x070;
        protected static readonly int INDEX_RDTIMET = 0x074;
        protected static readonly int INDEX_ID = 0x078;
        protected static readonly int INDEX_ALL_ERASE_ID = 0x088;
        protected static readonly int INDEX_CO = 0x08F;
        protected static readonly int INDEX_IDR = 0x090;
        protected static readonly int INDEX_OFSM = 0x092;

        protected static readonly int INDEX_SIGNATURE_BASE = 0x100;
        protected static readonly int INDEX_DeviceName = INDEX_SIGNATURE_BASE + 0;
        protected static readonly int INDEX_PMEMSIZE = INDEX_SIGNATURE_BASE + 32;
        protected static readonly int INDEX_PSADD = INDEX_SIGNATURE_BASE + 36;
        protected static readonly int INDEX_PEADD = INDEX_SIGNATURE_BASE + 40;
        protected static readonly int INDEX_PSUM = INDEX_SIGNATURE_BASE + 44;
        protected static readonly int INDEX_DMEMSIZE = INDEX_SIGNATURE_BASE + 48;
        protected static readonly int INDEX_DSADD = INDEX_SIGNATURE_BASE + 52;
        protected static readonly int INDEX_DEADD = INDEX_SIGNATURE_BASE + 56;
        protected static readonly int INDEX_DSUM = INDEX_SIGNATURE_BASE + 60;
        protected static readonly int INDEX_IDADD = INDEX_SIGNATURE_BASE + 64;
        protected static readonly int INDEX_PSB = INDEX_SIGNATURE_BASE + 68;
        protected static readonly int INDEX_PEB = INDEX_SIGNATURE_BASE + 69;
        protected static readonly int INDEX_DSB = INDEX_SIGNATURE_BASE + 70;
        protected static readonly int INDEX_DEB = INDEX_SIGNATURE_BASE + 71;
        protected static readonly int INDEX_PSB_RX24U = INDEX_SIGNATURE_BASE + 68;
        protected static readonly int INDEX_PEB_RX24U = INDEX_SIGNATURE_BASE + 70;
        protected static readonly int INDEX_DSB_RX24U = INDEX_SIGNATURE_BASE + 72;
        protected static readonly int INDEX_DEB_RX24U = INDEX_SIGNATURE_BASE + 74;
        protected static readonly int INDEX_USB = INDEX_SIGNATURE_BASE + 76;
        protected static readonly int INDEX_UEB = INDEX_SIGNATURE_BASE + 77;
        protected static readonly int INDEX_SIGNO = INDEX_SIGNATURE_BASE + 78;
        protected static readonly int INDEX_MOD = INDEX_SIGNATURE_BASE + 79;
        protected static readonly int INDEX_UMEMSIZE = INDEX_SIGNATURE_BASE + 80;
        protected static readonly int INDEX_USADD = INDEX_SIGNATURE_BASE + 84;
        protected static readonly int INDEX_UEADD = INDEX_SIGNATURE_BASE + 88;
        protected static readonly int INDEX_DEVCODE = INDEX_SIGNATURE_BASE + 92;

        protected static readonly int INDEX_TWM = 0x160;
        protected static readonly int INDEX_TWU = 0x178;

        /// <summary>IDコードのバイト数（R8C/R32C）</summary>
        public static readonly int ID_LENGTH = 7;
        protected static readonly int ALLEID_LENGTH = 7;
        protected static readonly int PARAMETERBLOCK_TWM_COUNT = 6;
        protected static readonly int PARAMETERBLOCK_TWU_COUNT = 3;

        #endregion

        /// <summary>
        /// First all-erase ID byte that selects the RX24U layout (16-bit block numbers at the
        /// _RX24U offsets, extended block table). A family without that layout returns -1, which
        /// no byte equals.
        /// </summary>
        protected virtual int ALL_ERASE_ID_RX24U
        {
            get { return 0x03; }
        }

        #region プロパティ

        public abstract uint SCrc { get; set; }
        public abstract uint PNo { get; set; }
        public abstract ushort PVer { get; set; }
        public abstract FlowType Mode { get; set; }
        public abstract FunctionSupportState Vst { get; set; }
        public abstract HexFileSaveSlotNo ProgramArea { get; set; }
        public abstract HexFileSaveSlotNo DataArea { get; set; }
        public abstract HexFileSaveSlotNo UserArea { get; set; }
        public abstract FunctionSupportState LockBit { get; set; }
        public abstract FunctionSupportState IDFlg { get; set; }
        public abstract FunctionSupportState Vstf { get; set; }
        public abstract byte Count { get; set; }
        public abstract StandAloneModeType Standalone { get; set; }
        public abstract uint Baudrate { get; set; }
        public abstract ushort Clk { get; set; }
        public abstract byte MulNum { get; set; }
        public abstract byte Mul1 { get; set; }
        public abstract byte Mul2 { get; set; }
        public abstract ushort WSize { get; set; }
        public abstract uint RTime { get; set; }
        public abstract uint RTimeT { get; set; }
        public abstract uint RdTime { get; set; }
        public abstract uint RdTimeT { get; set; }
        public abstract byte[] Id { get; set; }
        protected abstract byte[] AllEraseId { get; set; }
        public abstract string DeviceName { get; set; }
        public abstract uint ProgramMemorySize { get; set; }
        public abstract uint ProgramStartAddress { get; set; }
        public abstract uint ProgramEndAddress { get; set; }
        public abstract uint ProgramCheckSumRev { get; set; }
        public abstract uint DataMemorySize { get; set; }
        public abstract uint DataStartAddress { get; set; }
        public abstract uint DataEndAddress { get; set; }
        public abstract uint DataCheckSumRev { get; set; }
        public abstract uint IdAddress { get; set; }
        public abstract uint UserMemorySize { get; set; }
        public abstract uint UserStartAddress { get; set; }
        public abstract uint UserEndAddress { get; set; }
        public abstract uint[] ParameterBlockTwm { get; }
        public abstract uint[] ParameterBlockTwu { get; }

        #endregion

        protected SETFileRenesas()
            : base()
        {
        }

        #region メソッド

        public abstract SignatureRenesas GetSigneture();

        public abstract bool IsLockBitDevice();

        /// <summary>
        /// Writes the fields only one family stores (generic boot mode 2: OFSM) into the image;
        /// SETFileGenericBoot.ToByteArray calls it before it takes the CRC.
        /// </summary>
        protected virtual void writeFamilyFields(byte[] image)
        {
        }

        /// <summary>
        /// 通信モード（Mode1-3, GenericBoot, GenericBootMode2）を返す
        /// </summary>
        internal override FlowType GetFlowType()
        {
            return this.Mode;
        }

        internal override uint GetPMemSize()
        {
            return this.ProgramMemorySize;
        }

        internal override uint GetDMemSize()
        {
            return this.DataMemorySize;
        }

        internal override uint GetUMemSize()
        {
            return this.UserMemorySize;
        }

        public override HexFileSaveSlotNo GetProgramFlashUseHexFileSlotNo()
        {
            return this.ProgramArea;
        }

        public override HexFileSaveSlotNo GetDataFlashUseHexFileSlotNo()
        {
            return this.DataArea;
        }

        public override HexFileSaveSlotNo GetUserBootFlashUseHexFileSlotNo()
        {
            return this.UserArea;
        }

        /// <summary>
        /// アドレスリストを返します。
        /// One start/end pair per area (program, data, user) whose memory size is not 0, sorted by
        /// start address, as a flat array start, end, start, end.
        /// </summary>
        public override uint[] GetAddressList()
        {
            List<KeyValuePair<uint, uint>> workList = new List<KeyValuePair<uint, uint>>();

            if (this.ProgramMemorySize > 0)
            {
                workList.Add(new KeyValuePair<uint, uint>(this.ProgramStartAddress, this.ProgramEndAddress));
            }

            if (this.DataMemorySize > 0)
            {
                workList.Add(new KeyValuePair<uint, uint>(this.DataStartAddress, this.DataEndAddress));
            }

            if (this.UserMemorySize > 0)
            {
                workList.Add(new KeyValuePair<uint, uint>(this.UserStartAddress, this.UserEndAddress));
            }

            workList.Sort(addressPairCompare);

            List<uint> retList = new List<uint>();

            foreach (KeyValuePair<uint, uint> w in workList)
            {
                retList.Add(w.Key);
                retList.Add(w.Value);
            }

            return retList.ToArray();
        }

        /// <summary>
        /// アドレスペアを開始アドレス順に比較します。
        /// </summary>
        protected static int addressPairCompare(KeyValuePair<uint, uint> kvp1, KeyValuePair<uint, uint> kvp2)
        {
            return kvp1.Key.CompareTo(kvp2.Key);
        }

        #endregion
    }
}
