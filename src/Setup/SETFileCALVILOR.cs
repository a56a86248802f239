/*
 * Holds one CALVILOR setting file as fields that mirror a fixed 0x4000-byte image, and converts in
 * both directions. AnalyzedData fills the fields from an existing image, reading each one at its
 * offset. AnalyzedDataFromParam instead takes defaults and the first usable device from a
 * PRMFileCALVILOR. ToByteArray writes the fields back to the same offsets, adds the SC mode and SC
 * bytes kept by SETFile, and stamps a CRC over the result last. The paramData field links both
 * sides: parsing takes the parameter file number, version and name from it rather than from the
 * image, and GetModeString prefers its communication mode names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Soldevan.StickWriter.HexFileManagement;

namespace Soldevan.StickWriter.Setup
{
    /// <summary>
    /// 設定ファイル(CALVILOR フローA～D)
    /// </summary>
    /// <remarks>
    /// バイナリレイアウトは同じ項目について SETFileCalvilorNewFlow と同じ位置を使います。
    /// </remarks>
    internal class SETFileCALVILOR : SETFile
    {
        #region SETファイル　バイナリフォーマット用定数

        /// <summary>設定ファイルバッファサイズ</summary>
        protected const int SETTINGFILE_BINARY_SIZE = 0x4000;

        /// <summary>設定ファイルバージョン</summary>
        protected static readonly int INDEX_SFVer = 0x0;
        /// <summary>CRC</summary>
        protected static readonly int INDEX_SCRC = 0x2;
        /// <summary>パラメータファイル番号</summary>
        protected static readonly int INDEX_PNO = 0x6;
        /// <summary>パラメータファイルバージョン</summary>
        protected static readonly int INDEX_PVER = 0xA;
        /// <summary>パラメータファイル名</summary>
        protected static readonly int INDEX_PFNAME = 0x10;
        /// <summary>設定ファイル名</summary>
        protected static readonly int INDEX_SFNAME = 0x30;
        /// <summary>設定ファイル名長</summary>
        protected static readonly int SFNAME_LENGTH = 32;

        /// <summary>フローパラメーター</summary>
        protected static readonly int INDEX_FLOW = 0x50;
        /// <summary>RESET</summary>
        protected static readonly int INDEX_TYPER = INDEX_FLOW + 1;
        /// <summary>シグネチャ</summary>
        protected static readonly int INDEX_TYPESI = INDEX_FLOW + 2;
        /// <summary>ブランク</summary>
        protected static readonly int INDEX_TYPEB = INDEX_FLOW + 3;
        /// <summary>イレーズ</summary>
        protected static readonly int INDEX_TYPEE = INDEX_FLOW + 4;
        /// <summary>セキュリティ</summary>
        protected static readonly int INDEX_TYPESE = INDEX_FLOW + 5;
        /// <summary>リード</summary>
        protected static readonly int INDEX_TYPERD = INDEX_FLOW + 6;

        /// <summary>グローバルパラメーター</summary>
        protected static readonly int INDEX_GLOBAL_BASE = 0x60;
        /// <summary>逓倍率</summary>
        protected static readonly int INDEX_MULTI = INDEX_GLOBAL_BASE;
        /// <summary>電源電圧</summary>
        protected static readonly int INDEX_VDD = INDEX_GLOBAL_BASE + 1;
        /// <summary>クロックモード</summary>
        protected static readonly int INDEX_CLKMOD = INDEX_GLOBAL_BASE + 2;
        /// <summary>コマンドオプション</summary>
        protected static readonly int INDEX_CO = INDEX_GLOBAL_BASE + 3;
        /// <summary>セキュリティフラグ</summary>
        protected static readonly int INDEX_SF = INDEX_GLOBAL_BASE + 4;
        /// <summary>リセットベクタ</summary>
        protected static readonly int INDEX_RS = INDEX_GLOBAL_BASE + 5;
        /// <summary>リセットベクタ長</summary>
        protected static readonly int RS_PARAMETER_COUNT = 3;
        /// <summary>ログ回数</summary>
        protected static readonly int INDEX_COUNT = INDEX_GLOBAL_BASE + 8;
        /// <summary>スタンドアロンモード</summary>
        protected static readonly int INDEX_SA = INDEX_GLOBAL_BASE + 9;
        /// <summary>ブートブロッククラスタ</summary>
        protected static readonly int INDEX_BC = INDEX_GLOBAL_BASE + 10;
        /// <summary>アドレス表示形式</summary>
        protected static readonly int INDEX_SHOW_ADDRESS = INDEX_GLOBAL_BASE + 11;
        /// <summary>供給クロック</summary>
        protected static readonly int INDEX_CLKX1 = INDEX_GLOBAL_BASE + 16;
        /// <summary>シリアルクロック</summary>
        protected static readonly int INDEX_SCK = INDEX_GLOBAL_BASE + 20;
        /// <summary>ボーレート</summary>
        protected static readonly int INDEX_BPS = INDEX_GLOBAL_BASE + 24;
        /// <summary>リセット時間</summary>
        protected static readonly int INDEX_RTIME = INDEX_GLOBAL_BASE + 28;
        /// <summary>リセット後待ち時間</summary>
        protected static readonly int INDEX_RDTIME = INDEX_GLOBAL_BASE + 36;
        /// <summary>FSブロック開始</summary>
        protected static readonly int INDEX_FSSTART = INDEX_GLOBAL_BASE + 44;
        /// <summary>FSブロック終了</summary>
        protected static readonly int INDEX_FSEND = INDEX_GLOBAL_BASE + 46;

        /// <summary>通信モード</summary>
        protected static readonly int INDEX_FLMDP = 0x90;
        /// <summary>通信モード種別</summary>
        protected static readonly int INDEX_CMOD = INDEX_FLMDP + 1;
        /// <summary>通信モード番号</summary>
        protected static readonly int INDEX_CMMNO = INDEX_FLMDP + 2;
        /// <summary>カスタムフラグ</summary>
        protected static readonly int INDEX_CFLG = INDEX_FLMDP + 3;

        /// <summary>シグネチャ</summary>
        protected static readonly int INDEX_SIGNATURE = 0xA0;
        /// <summary>シグネチャ長</summary>
        protected static readonly int SIGNATURE_LENGTH = 30;
        /// <summary>メモリサイズ</summary>
        protected static readonly int INDEX_MEMSIZE = INDEX_SIGNATURE + 32;
        /// <summary>動作開始ブロック</summary>
        protected static readonly int INDEX_SBLOCK = INDEX_SIGNATURE + 36;
        /// <summary>動作終了ブロック</summary>
        protected static readonly int INDEX_EBLOCK = INDEX_SIGNATURE + 38;
        /// <summary>動作モード</summary>
        protected static readonly int INDEX_MOD = INDEX_SIGNATURE + 40;
        /// <summary>シグネチャ番号</summary>
        protected static readonly int INDEX_SIGNO = INDEX_SIGNATURE + 41;
        /// <summary>書込み対象シグネチャ番号</summary>
        protected static readonly int INDEX_SAVENO = INDEX_SIGNATURE + 43;
        /// <summary>動作開始アドレス</summary>
        protected static readonly int INDEX_SBADD = INDEX_SIGNATURE + 48;
        /// <summary>動作終了アドレス</summary>
        protected static readonly int INDEX_EBADD = INDEX_SIGNATURE + 52;
        /// <summary>ファームウェアバージョン1</summary>
        protected static readonly int INDEX_DFWV1 = INDEX_SIGNATURE + 64;
        /// <summary>ファームウェアバージョン2</summary>
        protected static readonly int INDEX_DFWV2 = INDEX_SIGNATURE + 68;
        /// <summary>ファームウェアバージョン3</summary>
        protected static readonly int INDEX_DFWV3 = INDEX_SIGNATURE + 72;
        /// <summary>ファームウェアバージョン4</summary>
        protected static readonly int INDEX_DFWV4 = INDEX_SIGNATURE + 76;

        /// <summary>メモリブロックテーブル</summary>
        protected static readonly int INDEX_MEMORYBLOCKTABLE = 0x120;
        /// <summary>メモリブロック数</summary>
        protected static readonly int MEMORYBLOCK_COUNT = 1024;
        /// <summary>Kテーブル</summary>
        protected static readonly int INDEX_STABLE = 0x12B0;
        /// <summary>Kテーブル長</summary>
        protected static readonly int STABLE_PARAMETER_COUNT = 0x82;
        /// <summary>HEXファイルスロット</summary>
        protected static readonly int INDEX_HEX1 = 0x1340;

        /// <summary>SCバイト位置</summary>
        protected static readonly int INDEX_SC_BYTE = SC_MODE_INDEX + 1;

        #endregion

        #region フィールド

        /// <summary>
        /// Two bytes at offset 0: the low byte is the format version and the high byte is the
        /// product type.
        /// </summary>
        private ushort settingFileVersion;
        /// <summary>
        /// Holds the CRC as read from bytes 2–5, or 0 for a file built from parameters; ToByteArray
        /// ignores this value and computes a fresh CRC.
        /// </summary>
        private uint sCrc;
        private uint pNo;
        private ushort pVer;
        /// <summary>
        /// Starts empty rather than null, so ToByteArray can encode the name on an object that was
        /// never filled.
        /// </summary>
        private string pfName = string.Empty;
        private string sfName = string.Empty;
        private FlowType flow;
        /// <summary>
        /// The six flow-step settings from typeR to typeRd are single bytes at 0x51–0x56, stored as
        /// raw enum casts without range checks.
        /// </summary>
        private RType typeR;
        private SiType typeSi;
        private BType typeB;
        private EType typeE;
        private SeType typeSe;
        private RdType typeRd;
        private byte multi;
        private VolTageType vdd;
        private ClockModeType clkMod;
        private CommandOptionsType cmdOpt;
        private SecurityFlagSettingType sf;
        private byte[] rs;
        private byte count;
        private StandAloneModeType sa;
        private byte bootBlockCluster;
        private ShowAddressType showAddressType;
        private uint clkx1;
        private uint sck;
        private uint bps;
        private uint resetTime;
        private uint resetDelayTime;
        /// <summary>
        /// FS block range as 2-byte block numbers; a file built from parameters sets it to the
        /// whole device, 0 to the last block.
        /// </summary>
        private ushort fsStart;
        private ushort fsEnd;
        private byte flmdp;
        private CmodType communicationMode;
        private byte cmmNo;
        private CustomFlagType customFlag;
        /// <summary>
        /// Only 30 bytes are kept, although the slot before MEMSIZE is 32 bytes wide, so the two
        /// bytes at 0xBE–0xBF are always written as zero.
        /// </summary>
        private byte[] signature;
        private uint memorySize;
        private ushort startBlock;
        private ushort endBlock;
        private OperationAreaType programMode;
        private byte sigNo;
        private byte saveNo;
        private uint startBlockAddress;
        private uint endBlockAddress;
        private uint deviceFirmWareVersion1;
        private uint deviceFirmWareVersion2;
        private uint deviceFirmWareVersion3;
        private uint deviceFirmWareVersion4;
        /// <summary>
        /// 1024 four-byte entries stored at 0x120–0x111F; the array is reallocated only by
        /// AnalyzedDataFromParam and always keeps that length.
        /// </summary>
        private uint[] memoryBlock;
        private byte[] sTable;
        /// <summary>
        /// A single byte at 0x1340; only the program flash uses a hex slot in this family.
        /// </summary>
        private HexFileSaveSlotNoCALVILOR hexFileSlotType;
        /// <summary>
        /// True after AnalyzedDataFromParam or after AnalyzedData with null data; false once an
        /// image has been parsed.
        /// </summary>
        private bool isNewSettingFile;

        /// <summary>パラメータファイル解析結果</summary>
        private PRMFileCALVILOR paramData;

        #endregion

        #region コンストラクタ

        /// <summary>コンストラクタ</summary>
        public SETFileCALVILOR()
        {
            // Fixed-size arrays are allocated up front, so ToByteArray can run even on an object
            // that was never filled and write all-zero tables.
            rs = new byte[RS_PARAMETER_COUNT];
            signature = new byte[SIGNATURE_LENGTH];
            memoryBlock = new uint[MEMORYBLOCK_COUNT];
            sTable = new byte[STABLE_PARAMETER_COUNT];
        }

        /// <summary>コンストラクタ</summary>
        /// <param name="paramData">パラメータファイル</param>
        /// <param name="settingData">設定ファイルの内容</param>
        internal SETFileCALVILOR(PRMFileCALVILOR paramData, byte[] settingData) : this()
        {
            // This must be set before AnalyzedData runs, because parsing reads PNo, PVer and
            // PfName from it; a null here makes parsing fail with an ArgumentException.
            this.paramData = paramData;
            AnalyzedData(settingData);
        }

        /// <summary>コンストラクタ</summary>
        /// <param name="paramData">パラメータファイル</param>
        /// <param name="settingName">設定ファイル名</param>
        internal SETFileCALVILOR(AbstractParameterFile paramData, string settingName) : this()
        {
            // The parameter file is cast inside AnalyzedDataFromParam; anything that is not a
            // PRMFileCALVILOR ends in an ArgumentException there.
            AnalyzedDataFromParam(paramData, settingName);
        }

        #endregion

        #region プロパティ

        /// <summary>設定ファイルバージョン</summary>
        public override ushort SettingFileVersion { get { return settingFileVersion; } set { settingFileVersion = value; } }
        /// <summary>CRC</summary>
        public uint SCrc { get { return sCrc; } set { sCrc = value; } }
        /// <summary>パラメータファイル番号</summary>
        public uint PNo { get { return pNo; } set { pNo = value; } }
        /// <summary>パラメータファイルバージョン</summary>
        public ushort PVer { get { return pVer; } set { pVer = value; } }
        /// <summary>パラメータファイル名</summary>
        public override string PfName { get { return pfName; } set { pfName = value; } }
        /// <summary>設定ファイル名</summary>
        public override string SfName { get { return sfName; } set { sfName = value; } }
        /// <summary>フロー</summary>
        public FlowType Flow { get { return flow; } set { flow = value; } }
        /// <summary>RESET設定値</summary>
        public RType TypeR { get { return typeR; } set { typeR = value; } }
        /// <summary>シグネチャ設定値</summary>
        public SiType TypeSi { get { return typeSi; } set { typeSi = value; } }
        /// <summary>ブランク設定値</summary>
        public BType TypeB { get { return typeB; } set { typeB = value; } }
        /// <summary>イレーズ設定値</summary>
        public EType TypeE { get { return typeE; } set { typeE = value; } }
        /// <summary>セキュリティ設定値</summary>
        public SeType TypeSe { get { return typeSe; } set { typeSe = value; } }
        /// <summary>リード設定値</summary>
        public RdType TypeRd { get { return typeRd; } set { typeRd = value; } }
        /// <summary>逓倍率(整数部&lt;&lt;4 | 小数部)</summary>
        public byte Multi { get { return multi; } set { multi = value; } }
        /// <summary>電源の電圧の出力</summary>
        public override VolTageType Vdd { get { return vdd; } set { vdd = value; } }
        /// <summary>クロックの動作モード</summary>
        public ClockModeType ClkMod { get { return clkMod; } set { clkMod = value; } }
        /// <summary>コマンドオプション</summary>
        public CommandOptionsType Co { get { return cmdOpt; } set { cmdOpt = value; } }
        /// <summary>セキュリティフラグの設定</summary>
        public SecurityFlagSettingType Sf { get { return sf; } set { sf = value; } }
        /// <summary>書込みリセットベクタ</summary>
        public byte[] Rs { get { return rs; } set { rs = value; } }
        /// <summary>スタンドアロンモードのログの記録</summary>
        public byte Count { get { return count; } set { count = value; } }
        /// <summary>スタンドアロンモード</summary>
        public StandAloneModeType Sa { get { return sa; } set { sa = value; } }
        /// <summary>ブートブロッククラスタ</summary>
        public byte BootBlockCluster { get { return bootBlockCluster; } set { bootBlockCluster = value; } }
        /// <summary>アドレス表示形式</summary>
        public ShowAddressType ShowAddressType { get { return showAddressType; } set { showAddressType = value; } }
        /// <summary>供給するクロックの周波数</summary>
        public uint Clkx1 { get { return clkx1; } set { clkx1 = value; } }
        /// <summary>シリアルクロック</summary>
        public uint Sck { get { return sck; } set { sck = value; } }
        /// <summary>ボーレート</summary>
        public uint Bps { get { return bps; } set { bps = value; } }
        /// <summary>リセット時間</summary>
        public uint RTime { get { return resetTime; } set { resetTime = value; } }
        /// <summary>リセット後待ち時間</summary>
        public uint RdTime { get { return resetDelayTime; } set { resetDelayTime = value; } }
        /// <summary>FSブロック開始</summary>
        public ushort FsStart { get { return fsStart; } set { fsStart = value; } }
        /// <summary>FSブロック終了</summary>
        public ushort FsEnd { get { return fsEnd; } set { fsEnd = value; } }
        /// <summary>エントリー手順プラグイン名データインデックス</summary>
        public byte FLMDp { get { return flmdp; } set { flmdp = value; } }
        /// <summary>通信モード</summary>
        public CmodType CMOD { get { return communicationMode; } set { communicationMode = value; } }
        /// <summary>通信モード番号</summary>
        public byte CMMNO { get { return cmmNo; } set { cmmNo = value; } }
        /// <summary>カスタムフラグ</summary>
        public CustomFlagType CFLG { get { return customFlag; } set { customFlag = value; } }
        /// <summary>シグネチャ</summary>
        public byte[] SIG { get { return signature; } set { signature = value; } }
        /// <summary>メモリサイズ</summary>
        public uint MEMSIZE { get { return memorySize; } set { memorySize = value; } }
        /// <summary>動作開始ブロック</summary>
        public ushort SBLOCK { get { return startBlock; } set { startBlock = value; } }
        /// <summary>動作終了ブロック</summary>
        public ushort EBLOCK { get { return endBlock; } set { endBlock = value; } }
        /// <summary>動作モード</summary>
        public OperationAreaType MOD { get { return programMode; } set { programMode = value; } }
        /// <summary>シグネチャ番号</summary>
        public override byte SigNo { get { return sigNo; } set { sigNo = value; } }
        /// <summary>書込み対象シグネチャ番号</summary>
        public byte SaveNo { get { return saveNo; } set { saveNo = value; } }
        /// <summary>動作開始アドレス</summary>
        public uint SBADD { get { return startBlockAddress; } set { startBlockAddress = value; } }
        /// <summary>動作終了アドレス</summary>
        public uint EBADD { get { return endBlockAddress; } set { endBlockAddress = value; } }
        /// <summary>ファームウェアバージョン1</summary>
        public uint DFWV1 { get { return deviceFirmWareVersion1; } set { deviceFirmWareVersion1 = value; } }
        /// <summary>ファームウェアバージョン2</summary>
        public uint DFWV2 { get { return deviceFirmWareVersion2; } set { deviceFirmWareVersion2 = value; } }
        /// <summary>ファームウェアバージョン3</summary>
        public uint DFWV3 { get { return deviceFirmWareVersion3; } set { deviceFirmWareVersion3 = value; } }
        /// <summary>ファームウェアバージョン4</summary>
        public uint DFWV4 { get { return deviceFirmWareVersion4; } set { deviceFirmWareVersion4 = value; } }
        /// <summary>メモリブロックテーブル</summary>
        public uint[] MemBlock { get { return memoryBlock; } }
        /// <summary>Kテーブル</summary>
        public byte[] STable { get { return sTable; } }
        /// <summary>HEXファイルスロット</summary>
        public HexFileSaveSlotNoCALVILOR HexFileSlotType { get { return hexFileSlotType; } set { hexFileSlotType = value; } }
        /// <summary>新規設定ファイルかどうか</summary>
        public bool IsNewSettingFile { get { return isNewSettingFile; } }

        #endregion

        #region 継承

        /// <summary>Setting FileのVersion取得</summary>
        /// <returns>Version</returns>
        public ushort GetNewSetFileVer()
        {
            // Returns the format version constant 0x02 widened to ushort, so the high product-type
            // byte that SettingFileVersion carries is 0 here.
            return SETFile.SFVer;
        }

        /// <summary>対応フロータイプ取得</summary>
        internal override FlowType GetFlowType()
        {
            return this.flow;
        }

        /// <summary>通信モード文字列</summary>
        public override string GetModeString()
        {
            // The parameter file's name for entry cmmNo wins when that entry exists, with trailing
            // NULs trimmed. For example, with three entries, cmmNo 2 uses the table while cmmNo 3
            // falls through to the fixed names.
            if (paramData != null && cmmNo < paramData.CommunicationModeSetting.Length)
            {
                return paramData.CommunicationModeSetting[cmmNo].CSTRING.TrimEnd('\0');
            }
            // These fixed labels are used only without a parameter file or with an out-of-range
            // cmmNo; any value not listed shows "Unknown".
            switch (communicationMode)
            {
                case CmodType.SinglewireUART:
                    return "1Wire UART";
                case CmodType.SIO:
                    return "SIO";
                case CmodType.SIOWithHandShake:
                    return "SIO+H/S";
                case CmodType.UART:
                    return "UART";
                default:
                    return "Unknown";
            }
        }

        /// <summary>供給クロック文字列</summary>
        public override string GetSupplyOscillatorString()
        {
            StringBuilder strbuilder = new StringBuilder();
            // The group separator comes from the current culture; for example, 8000000 with
            // TARGET_CLOCK gives "8,000,000 Hz On Target" under an invariant-style culture.
            strbuilder.Append(clkx1.ToString("#,##0"));
            strbuilder.Append(" Hz");
            if (clkMod == ClockModeType.TARGET_CLOCK)
            {
                strbuilder.Append(" On Target");
            }
            return strbuilder.ToString();
        }

        /// <summary>動作モード文字列</summary>
        public override string GetOperationModeString()
        {
            // Chip mode shows only the enum name. Other modes append the address range as eight
            // hex digits, e.g. SBADD 0x1000 and EBADD 0x1FFF give "<name> 00001000 - 00001FFF".
            if (programMode == OperationAreaType.Chip)
            {
                return System.Enum.GetName(typeof(OperationAreaType), programMode);
            }

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append(System.Enum.GetName(typeof(OperationAreaType), programMode));
            strBuilder.AppendFormat(" {0} - {1}", startBlockAddress.ToString("X8"), endBlockAddress.ToString("X8"));
            return strBuilder.ToString();
        }

        /// <summary>通信速度文字列</summary>
        public override string GetCommunicationSpeed()
        {
            StringBuilder strbuilder = new StringBuilder();
            // Both UART variants show the baud rate in bps; SIO, SIO+H/S and any other mode show
            // the serial clock sck in Hz instead.
            if (communicationMode == CmodType.UART ||
                communicationMode == CmodType.SinglewireUART)
            {
                strbuilder.Append(bps.ToString("#,##0"));
                strbuilder.Append(" bps");
            }
            else
            {
                strbuilder.Append(sck.ToString("#,##0"));
                strbuilder.Append(" Hz");
            }
            return strbuilder.ToString();
        }

        /// <summary>プログラムフラッシュが使うHEXファイルスロット</summary>
        public override HexFileSaveSlotNo GetProgramFlashUseHexFileSlotNo()
        {
            // The enum cast keeps the numeric value, so each CALVILOR slot maps to the
            // HexFileSaveSlotNo member with the same number.
            return (HexFileSaveSlotNo)hexFileSlotType;
        }

        /// <summary>データフラッシュが使うHEXファイルスロット(なし)</summary>
        public override HexFileSaveSlotNo GetDataFlashUseHexFileSlotNo()
        {
            return HexFileSaveSlotNo.None;
        }

        /// <summary>ユーザーブートフラッシュが使うHEXファイルスロット(なし)</summary>
        public override HexFileSaveSlotNo GetUserBootFlashUseHexFileSlotNo()
        {
            return HexFileSaveSlotNo.None;
        }

        /// <summary>プログラムフラッシュが使うHEXファイルスロット文字列</summary>
        public override string GetProgramFlashUseHexFileSlotString()
        {
            // Only Slot1 through Slot4 get a label, numbered as the enum value plus one; any other
            // value, including values meaning no slot, shows "-".
            if (hexFileSlotType >= HexFileSaveSlotNoCALVILOR.Slot1 && hexFileSlotType <= HexFileSaveSlotNoCALVILOR.Slot4)
            {
                return "Hex File " + ((int)hexFileSlotType + 1);
            }
            return "-";
        }

        /// <summary>データフラッシュが使うHEXファイルスロット文字列</summary>
        public override string GetDataFlashUseHexFileSlotString()
        {
            return "None";
        }

        /// <summary>ユーザーフラッシュが使うHEXファイルスロット文字列</summary>
        public override string GetUserFlashUseHexFileSlotString()
        {
            return "None";
        }

        /// <summary>プログラムメモリサイズ</summary>
        internal override uint GetPMemSize()
        {
            // The program size is the memory size from the selected signature record; data and
            // user areas report 0 below.
            return memorySize;
        }

        /// <summary>データメモリサイズ(なし)</summary>
        internal override uint GetDMemSize()
        {
            return 0u;
        }

        /// <summary>ユーザーメモリサイズ(なし)</summary>
        internal override uint GetUMemSize()
        {
            return 0u;
        }

        /// <summary>動作範囲アドレス一覧</summary>
        /// <returns>開始,終了</returns>
        public override uint[] GetAddressList()
        {
            // チップ・ブロックとも SBADD～EBADD(ターゲットコマンドと同じ)
            return new uint[] { startBlockAddress, endBlockAddress };
        }

        /// <summary>リード可能デバイスか</summary>
        public override bool IsReadableDevice()
        {
            // Reading is allowed only when the read flow setting is exactly READ_ENABLE.
            return typeRd == RdType.READ_ENABLE;
        }

        /// <summary>ログを記録するか</summary>
        public override bool IsLog()
        {
            // Logging needs a non-zero count and a standalone mode numerically above EPV. A file
            // built from parameters sets count 0 and EPV, so it never logs until both are changed.
            return count > 0 && sa > StandAloneModeType.EPV;
        }

        /// <summary>ベリファイ可能デバイスか</summary>
        public override bool IsVerifiableDevice()
        {
            // This check and the other capability checks below return true with no condition; only
            // the read check depends on a stored setting.
            return true;
        }

        /// <summary>ブランクチェック可能デバイスか</summary>
        public override bool IsBlankDevice()
        {
            return true;
        }

        /// <summary>書込み可能デバイスか</summary>
        public override bool IsProgramDevice()
        {
            return true;
        }

        /// <summary>チェックサム可能デバイスか</summary>
        public override bool IsCheckSumDevice()
        {
            return true;
        }

        /// <summary>セキュリティ設定可能デバイスか</summary>
        public override bool IsSecurableDevice()
        {
            return true;
        }

        /// <summary>シグネチャ読出し可能デバイスか</summary>
        public override bool IsSignatureDevice()
        {
            return true;
        }

        /// <summary>スタンドアロンモード</summary>
        public override StandAloneModeType GetStandAloneMode()
        {
            // Returns the stored standalone mode byte as cast, without mapping.
            return sa;
        }

        #endregion

        #region 解析

        /// <summary>設定ファイルの内容を解析します。</summary>
        /// <param name="settingData">設定ファイルの内容(nullは新規)</param>
        public override void AnalyzedData(byte[] settingData)
        {
            // Null means a new file: the fields keep whatever they held (zeros and empty arrays on
            // a fresh object), and SC state is left untouched.
            if (settingData == null)
            {
                isNewSettingFile = true;
                return;
            }

            isNewSettingFile = false;

            // The image must reach at least offset 0x3E20 for the last SC byte. A shorter array
            // throws from BitConverter or indexing, and the catch below turns that into an
            // ArgumentException.
            try
            {
                // BitConverter reads in host byte order, which matches the little-endian layout
                // only on a little-endian machine.
                settingFileVersion = BitConverter.ToUInt16(settingData, INDEX_SFVer);
                // The stored CRC is kept as read; nothing here compares it with the image
                // contents.
                sCrc = BitConverter.ToUInt32(settingData, INDEX_SCRC);
                // パラメータファイル番号・バージョン・名前はパラメータファイルから取る
                pNo = paramData.PNo;
                pVer = paramData.PVer;
                pfName = paramData.PfName;

                // Collects name bytes up to the first NUL or 32 bytes, whichever comes first. For
                // example, 'A','B',0 gives "AB", while a full 32-byte name without NUL is read
                // completely.
                List<byte> list = new List<byte>();
                for (int i = 0; i < SFNAME_LENGTH; i++)
                {
                    if (settingData[INDEX_SFNAME + i] == (byte)'\0')
                    {
                        break;
                    }
                    list.Add(settingData[INDEX_SFNAME + i]);
                }
                sfName = Encoding.GetEncoding("Shift_JIS").GetString(list.ToArray());

                // Flow and type bytes are cast straight to their enums; undefined values are kept
                // as plain numbers rather than rejected.
                flow = (FlowType)settingData[INDEX_FLOW];
                typeR = (RType)settingData[INDEX_TYPER];
                typeSi = (SiType)settingData[INDEX_TYPESI];
                typeB = (BType)settingData[INDEX_TYPEB];
                typeE = (EType)settingData[INDEX_TYPEE];
                typeSe = (SeType)settingData[INDEX_TYPESE];
                typeRd = (RdType)settingData[INDEX_TYPERD];

                multi = settingData[INDEX_MULTI];
                vdd = (VolTageType)settingData[INDEX_VDD];
                clkMod = (ClockModeType)settingData[INDEX_CLKMOD];
                cmdOpt = (CommandOptionsType)settingData[INDEX_CO];
                sf = (SecurityFlagSettingType)settingData[INDEX_SF];
                // A fresh array is allocated, so the object never shares a buffer with the
                // caller's settingData.
                rs = new byte[RS_PARAMETER_COUNT];
                Buffer.BlockCopy(settingData, INDEX_RS, rs, 0, RS_PARAMETER_COUNT);
                count = settingData[INDEX_COUNT];
                sa = (StandAloneModeType)settingData[INDEX_SA];
                bootBlockCluster = settingData[INDEX_BC];
                showAddressType = (ShowAddressType)settingData[INDEX_SHOW_ADDRESS];
                clkx1 = BitConverter.ToUInt32(settingData, INDEX_CLKX1);
                sck = BitConverter.ToUInt32(settingData, INDEX_SCK);
                bps = BitConverter.ToUInt32(settingData, INDEX_BPS);
                resetTime = BitConverter.ToUInt32(settingData, INDEX_RTIME);
                resetDelayTime = BitConverter.ToUInt32(settingData, INDEX_RDTIME);
                fsStart = BitConverter.ToUInt16(settingData, INDEX_FSSTART);
                fsEnd = BitConverter.ToUInt16(settingData, INDEX_FSEND);

                flmdp = settingData[INDEX_FLMDP];
                communicationMode = (CmodType)settingData[INDEX_CMOD];
                cmmNo = settingData[INDEX_CMMNO];
                customFlag = (CustomFlagType)settingData[INDEX_CFLG];

                signature = new byte[SIGNATURE_LENGTH];
                Buffer.BlockCopy(settingData, INDEX_SIGNATURE, signature, 0, SIGNATURE_LENGTH);
                memorySize = BitConverter.ToUInt32(settingData, INDEX_MEMSIZE);
                startBlock = BitConverter.ToUInt16(settingData, INDEX_SBLOCK);
                endBlock = BitConverter.ToUInt16(settingData, INDEX_EBLOCK);
                programMode = (OperationAreaType)settingData[INDEX_MOD];
                sigNo = settingData[INDEX_SIGNO];
                saveNo = settingData[INDEX_SAVENO];
                startBlockAddress = BitConverter.ToUInt32(settingData, INDEX_SBADD);
                endBlockAddress = BitConverter.ToUInt32(settingData, INDEX_EBADD);
                deviceFirmWareVersion1 = BitConverter.ToUInt32(settingData, INDEX_DFWV1);
                deviceFirmWareVersion2 = BitConverter.ToUInt32(settingData, INDEX_DFWV2);
                deviceFirmWareVersion3 = BitConverter.ToUInt32(settingData, INDEX_DFWV3);
                deviceFirmWareVersion4 = BitConverter.ToUInt32(settingData, INDEX_DFWV4);

                // Entry n is read from 0x120 + 4n; for example, the last entry, 1023, comes from
                // 0x111C.
                for (int blockNo = 0; blockNo < MEMORYBLOCK_COUNT; blockNo++)
                {
                    memoryBlock[blockNo] = BitConverter.ToUInt32(settingData, INDEX_MEMORYBLOCKTABLE + 4 * blockNo);
                }
                // The K table is copied into the existing 0x82-byte array, so a reference
                // previously taken from STable sees the new values.
                Buffer.BlockCopy(settingData, INDEX_STABLE, sTable, 0, STABLE_PARAMETER_COUNT);
                hexFileSlotType = (HexFileSaveSlotNoCALVILOR)settingData[INDEX_HEX1];

                // Only the exact value 1 turns SC mode on; every other byte value reads as off,
                // matching the 1/0 that ToByteArray writes.
                this.scMode = settingData[SC_MODE_INDEX] == 1;
                byte[] scData = new byte[32];
                Array.Copy(settingData, INDEX_SC_BYTE, scData, 0, scData.Length);
                // SetScByte copies the 32 bytes again into its own array, so scData is not
                // retained.
                SetScByte(scData);
            }
            catch (Exception e)
            {
                // The test matches the exact type, so only a plain Exception or SystemException
                // passes through unchanged. Derived types such as IndexOutOfRangeException or
                // NullReferenceException are wrapped with the original as inner exception, and
                // fields assigned before the failing read keep their new values.
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>パラメータファイルから設定ファイルを構築します。</summary>
        /// <param name="paramData">パラメータファイル</param>
        /// <param name="settingName">設定ファイル名</param>
        public override void AnalyzedDataFromParam(AbstractParameterFile paramData, string settingName)
        {
            // An `as` cast: a parameter file of another family yields null, the first member
            // access then throws, and the catch below wraps it; the field is already overwritten
            // by then.
            this.paramData = paramData as PRMFileCALVILOR;
            isNewSettingFile = true;

            try
            {
                // The CRC stays 0 in the field; ToByteArray computes the real one when the image
                // is produced.
                settingFileVersion = SETFile.SFVer;
                sCrc = 0;
                pNo = this.paramData.PNo;
                pVer = this.paramData.PVer;
                pfName = this.paramData.PfName;
                sfName = settingName;

                flow = this.paramData.Flow;
                typeR = this.paramData.TypeR;
                typeSi = this.paramData.TypeSi;
                typeB = this.paramData.TypeB;
                typeE = this.paramData.TypeE;
                typeSe = this.paramData.TypeSe;
                typeRd = this.paramData.TypeRd;

                // New files start from the first multiplier option and the default voltage,
                // command option, security flag, clock and baud values of the parameter file.
                multi = this.paramData.Multi[0];
                vdd = this.paramData.VddDef;
                clkMod = ClockModeType.TARGET_CLOCK;
                cmdOpt = this.paramData.Codef;
                sf = this.paramData.SfDef;
                rs = new byte[RS_PARAMETER_COUNT];
                count = 0;
                // EPV with count 0 makes IsLog return false for a newly built file.
                sa = StandAloneModeType.EPV;
                bootBlockCluster = 0;
                showAddressType = ShowAddressType.Block;
                clkx1 = this.paramData.Clkx1Def;
                sck = this.paramData.SckDef;
                bps = this.paramData.BpsDef;
                resetTime = 0;
                resetDelayTime = 0;

                // Communication settings come from entry 0 and cmmNo is set to 0 to match, so
                // GetModeString shows that entry's name.
                flmdp = this.paramData.CommunicationModeSetting[0].FLMD;
                communicationMode = (CmodType)this.paramData.CommunicationModeSetting[0].CMOD;
                cmmNo = 0;
                customFlag = this.paramData.CommunicationModeSetting[0].CFLG;

                // 最初に使えるデバイス(ブロック数が0でないもの)
                byte no = 0;
                // Stops at the first signature with a non-zero block count. The search never goes
                // past the last entry, so when no earlier entry qualifies the last one is taken,
                // e.g. BLOCK values {0,0,4} select index 2. An empty table makes the lookup below
                // throw, and the catch wraps it.
                for (; no < this.paramData.SignatureSetting.Length - 1; no++)
                {
                    if (this.paramData.SignatureSetting[no].BLOCK > 0)
                    {
                        break;
                    }
                }
                Signature device = this.paramData.SignatureSetting[no];
                // Both the signature number and the save-target number point at the chosen device.
                sigNo = no;
                saveNo = no;
                signature = new byte[SIGNATURE_LENGTH];
                // The signature is cut to 30 bytes; a shorter one leaves the remaining bytes zero.
                Buffer.BlockCopy(device.SIG, 0, signature, 0, Math.Min(device.SIG.Length, SIGNATURE_LENGTH));
                memorySize = device.MEMSIZE;
                // Chip mode spans every block of the device. For example, BLOCK 4 and MEMBO 10
                // give endBlock 3, fsEnd 3, startBlockAddress 0 and endBlockAddress taken from
                // MemoryBlock[13].
                programMode = OperationAreaType.Chip;
                startBlock = 0;
                endBlock = (ushort)(device.BLOCK - 1);
                fsStart = 0;
                fsEnd = endBlock;
                startBlockAddress = 0;
                endBlockAddress = this.paramData.MemoryBlock[device.MEMBO + endBlock];
                deviceFirmWareVersion1 = device.DFWV1;
                deviceFirmWareVersion2 = device.DFWV2;
                deviceFirmWareVersion3 = device.DFWV3;
                deviceFirmWareVersion4 = device.DFWV4;
                // Only the first BLOCK entries are copied from MemoryBlock starting at MEMBO; the
                // rest of the 1024 entries stay zero.
                memoryBlock = new uint[MEMORYBLOCK_COUNT];
                for (int blockNo = 0; blockNo < device.BLOCK; blockNo++)
                {
                    memoryBlock[blockNo] = this.paramData.MemoryBlock[device.MEMBO + blockNo];
                }
                sTable = new byte[STABLE_PARAMETER_COUNT];
                // Copies exactly 0x82 bytes from KValueNormal; a shorter source throws, and the
                // catch wraps it.
                Array.Copy(this.paramData.KValueNormal, sTable, STABLE_PARAMETER_COUNT);
                hexFileSlotType = HexFileSaveSlotNoCALVILOR.Slot1;
            }
            catch (Exception e)
            {
                if (e.GetType() == typeof(Exception) ||
                    e.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", e);
            }

            // Runs only when the build succeeded; it clears SC mode but leaves the SC bytes as
            // they were (zeros on a fresh object).
            this.scMode = false;
        }

        #endregion

        #region 生成

        /// <summary>設定ファイルのバイト列を生成します。</summary>
        /// <returns>バイト列(0x4000バイト、バイト2～5はCRC)</returns>
        public override byte[] ToByteArray()
        {
            // The image starts all zero, so gaps between fields, the CRC slot and unused table
            // entries are written as zero.
            byte[] binary = new byte[SETTINGFILE_BINARY_SIZE];

            // The field's low byte lands at offset 0 and the high byte at offset 1, giving version
            // then product type.
            Array.Copy(BitConverter.GetBytes(settingFileVersion), 0, binary, INDEX_SFVer, 2);
            Array.Copy(BitConverter.GetBytes(pNo), 0, binary, INDEX_PNO, 4);
            Array.Copy(BitConverter.GetBytes(pVer), 0, binary, INDEX_PVER, 2);
            // pfName is written with ASCII encoding and no length cap; characters outside ASCII
            // become '?'.
            byte[] temp = Encoding.ASCII.GetBytes(pfName);
            Buffer.BlockCopy(temp, 0, binary, INDEX_PFNAME, temp.Length);
            // The setting file name is cut to 32 bytes. A shorter name keeps a zero after it from
            // the initial fill, which is where AnalyzedData stops reading.
            temp = Encoding.GetEncoding("Shift_JIS").GetBytes(sfName);
            Buffer.BlockCopy(temp, 0, binary, INDEX_SFNAME, Math.Min(temp.Length, SFNAME_LENGTH));

            binary[INDEX_FLOW] = (byte)flow;
            binary[INDEX_TYPER] = (byte)typeR;
            binary[INDEX_TYPESI] = (byte)typeSi;
            binary[INDEX_TYPEB] = (byte)typeB;
            binary[INDEX_TYPEE] = (byte)typeE;
            binary[INDEX_TYPESE] = (byte)typeSe;
            binary[INDEX_TYPERD] = (byte)typeRd;

            binary[INDEX_MULTI] = multi;
            binary[INDEX_VDD] = (byte)vdd;
            binary[INDEX_CLKMOD] = (byte)clkMod;
            binary[INDEX_CO] = (byte)cmdOpt;
            binary[INDEX_SF] = (byte)sf;
            // Copies exactly 3 bytes, so an array assigned through Rs must hold at least 3.
            Buffer.BlockCopy(rs, 0, binary, INDEX_RS, RS_PARAMETER_COUNT);
            binary[INDEX_COUNT] = count;
            binary[INDEX_SA] = (byte)sa;
            binary[INDEX_BC] = bootBlockCluster;
            binary[INDEX_SHOW_ADDRESS] = (byte)showAddressType;
            Array.Copy(BitConverter.GetBytes(clkx1), 0, binary, INDEX_CLKX1, 4);
            Array.Copy(BitConverter.GetBytes(sck), 0, binary, INDEX_SCK, 4);
            Array.Copy(BitConverter.GetBytes(bps), 0, binary, INDEX_BPS, 4);
            Array.Copy(BitConverter.GetBytes(resetTime), 0, binary, INDEX_RTIME, 4);
            Array.Copy(BitConverter.GetBytes(resetDelayTime), 0, binary, INDEX_RDTIME, 4);
            Array.Copy(BitConverter.GetBytes(fsStart), 0, binary, INDEX_FSSTART, 2);
            Array.Copy(BitConverter.GetBytes(fsEnd), 0, binary, INDEX_FSEND, 2);

            binary[INDEX_FLMDP] = flmdp;
            binary[INDEX_CMOD] = (byte)communicationMode;
            binary[INDEX_CMMNO] = cmmNo;
            binary[INDEX_CFLG] = (byte)customFlag;

            // At most 30 signature bytes are written, so a longer SIG array is truncated and a
            // shorter one leaves zeros.
            Buffer.BlockCopy(signature, 0, binary, INDEX_SIGNATURE, Math.Min(signature.Length, SIGNATURE_LENGTH));
            Array.Copy(BitConverter.GetBytes(memorySize), 0, binary, INDEX_MEMSIZE, 4);
            Array.Copy(BitConverter.GetBytes(startBlock), 0, binary, INDEX_SBLOCK, 2);
            Array.Copy(BitConverter.GetBytes(endBlock), 0, binary, INDEX_EBLOCK, 2);
            binary[INDEX_MOD] = (byte)programMode;
            binary[INDEX_SIGNO] = sigNo;
            binary[INDEX_SAVENO] = saveNo;
            Array.Copy(BitConverter.GetBytes(startBlockAddress), 0, binary, INDEX_SBADD, 4);
            Array.Copy(BitConverter.GetBytes(endBlockAddress), 0, binary, INDEX_EBADD, 4);
            Array.Copy(BitConverter.GetBytes(deviceFirmWareVersion1), 0, binary, INDEX_DFWV1, 4);
            Array.Copy(BitConverter.GetBytes(deviceFirmWareVersion2), 0, binary, INDEX_DFWV2, 4);
            Array.Copy(BitConverter.GetBytes(deviceFirmWareVersion3), 0, binary, INDEX_DFWV3, 4);
            Array.Copy(BitConverter.GetBytes(deviceFirmWareVersion4), 0, binary, INDEX_DFWV4, 4);

            // Entry n goes to 0x120 + 4n, mirroring the read loop in AnalyzedData.
            for (int blockNo = 0; blockNo < MEMORYBLOCK_COUNT; blockNo++)
            {
                Array.Copy(BitConverter.GetBytes(memoryBlock[blockNo]), 0, binary, INDEX_MEMORYBLOCKTABLE + 4 * blockNo, 4);
            }
            Buffer.BlockCopy(sTable, 0, binary, INDEX_STABLE, STABLE_PARAMETER_COUNT);
            binary[INDEX_HEX1] = (byte)hexFileSlotType;

            // Written as 1 or 0, the only pair AnalyzedData maps back to on and off.
            binary[SC_MODE_INDEX] = (byte)(scMode ? 1 : 0);
            Array.Copy(GetScByte(), 0, binary, INDEX_SC_BYTE, 32);

            // CRCはSCモード・SCバイトを書いた後のイメージ全体から求める(SettingFileFlowEと同じ)
            uint crc = CrcCalculation.CalculateFileCrc(binary);
            // The CRC slot at bytes 2–5 is still zero when the CRC is computed over the whole
            // image, and the result is stored there afterwards.
            Array.Copy(BitConverter.GetBytes(crc), 0, binary, INDEX_SCRC, 4);

            return binary;
        }

        #endregion
    }
}
