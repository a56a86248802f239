/*
 * Holds one device-programming setting record and converts it between typed fields and a
 * fixed-size binary image. A record is filled in one of two ways. AnalyzedData reads an existing
 * image together with its parameter file; AnalyzedDataFromParam builds the record from a parameter
 * file alone. ToByteArray writes every field back into a fresh image, computes the CRC, and then
 * appends the SC mode flag and the 32 SC bytes. Memory layout values live in one shared
 * SignatureRenesas object, which many properties read and write directly. paramData must be
 * assigned before parsing, because the program number, lock bit, ID flag, pull mode and timing
 * tables come from it rather than from the image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Soldevan.StickWriter.HexFileManagement;

namespace Soldevan.StickWriter.Setup.Renesas
{
	internal class SETFileGenericBoot : SETFileRenesas
	{
        /// <summary>
        /// Offset of the base block-address table: 256 four-byte entries from 0x200 to 0x5FF,
        /// holding blockAddr[0..255].
        /// </summary>
        private static readonly Int32 INDEX_BLOCK_ADDRESS = 0x200;           // @080  +0x0200
        /// <summary>
        /// Offset of the extended block-address table: 256 four-byte entries from 0xC00 to 0xFFF,
        /// holding blockAddr[256..511]. It is read on every load but written only when the
        /// all-erase ID starts with ALL_ERASE_ID_RX24U.
        /// </summary>
        private static readonly Int32 INDEX_BLOCK_EXTEND_ADDRESS = 0xC00;//1024ユーザOpt.2.15  +0x0300
        /// <summary>
        /// Entry count of each block-address table; the constructor allocates blockAddr at twice
        /// this, so one array covers both tables.
        /// </summary>
        private static readonly Int32 NUMBER_OF_BLOCK_ADDRESS = (256);       // @080  +0x0100

        /// <summary>
        /// Lock-bit info uses one byte per entry, so its 256 entries span 0x600 to 0x6FF.
        /// </summary>
        private static readonly Int32 INDEX_LOCKBIT_INFO = 0x600;            // @080  +0x0600
        private static readonly Int32 NUMBER_OF_LOCKBIT_INFO = (256);        // @080  +0x0100
        /// <summary>
        /// Lock-bit address table: 256 four-byte entries from 0x800 to 0xBFF, ending where the
        /// extended block table begins.
        /// </summary>
        private static readonly Int32 INDEX_LOCKBIT_INFO_ADDRESS = 0x800;    // @080  +0x0800
        private static readonly Int32 NUMBER_OF_LOCKBIT_INFO_ADDRESS = (256);// @080  +0x0100

        #region Constants（定数）
        //
        // マジックナンバー
        // @025 Rev.Ver2.10 : 新規定数追加
        public static readonly int GB_ID_LENGTH = 16;
        public static readonly int GB_ID_DISP_LENGTH = 8;
        #endregion

        #region Field（フィールド）
        private ushort settingFileVersion;                 // 設定ファイルバージョン

        private uint sCrc;                              // 設定ファイルのCRC

        /// <summary>
        /// Program number; both load paths copy it from the parameter file, never from the image,
        /// and ToByteArray stores it low byte first.
        /// </summary>
        private uint pNo;
        /// <summary>
        /// Parameter file version; like pNo, it is copied from the parameter file on both load
        /// paths.
        /// </summary>
        private ushort pVer;
        private string pfName;                             // プログラムのファイル名
        private string sfName;              // 設定ファイル名

        private FlowType communicationMode;             // 通信モード
        private FunctionSupportState vst;                  // VST対象デバイス

        private HexFileSaveSlotNo pArea;                   // プログラム領域
        private HexFileSaveSlotNo dArea;                   // データ領域
        private HexFileSaveSlotNo uArea;                   // ユーザ領域

        private FunctionSupportState lockB;                // セキュリティビット
        private FunctionSupportState idFlg;                // IDコード設定

        private PullModes pullMode;                        // 未接続ポートの設定

        private VolTageType vdd;                           // 電圧値（単位：100mV）
        private FunctionSupportState vstf;                 // VST対象電圧
        private byte count;                             // 消去ベリファイ回数
        private StandAloneModeType sa;                     // スタンドアロン動作ログ出力設定
        private uint bps;                               // ボーレート
        private ushort clk;                             // 発振周波数
        /// <summary>
        /// Multiplier count; copied as one raw byte in both directions.
        /// </summary>
        private byte mulNum;
        private byte mul1;                              // PLL1設定値
        private byte mul2;                              // PLL2設定値
        private ushort wSize;                           // ライト単位
        private byte vddMin;                            // VDD最低値
        private uint resetTime;                         // リセット時間
        private uint resetTimeT;                        // リセット時間下限
        private uint resetDelayTime;                    // リセットディレイタイム
        private uint resetDelayTimeT;                   // リセットディレイタイム下限
        private byte[] id;                              // IDコード
        /// <summary>
        /// Its first byte chooses the image layout: ALL_ERASE_ID_RX24U selects 16-bit block numbers
        /// and the extended block table in ToByteArray.
        /// </summary>
        private byte[] allEraseId;													    // 全消去ID
        private CommandOptionsType cmdOpt;              // コマンドオプション設定 1.10追加 
        private IDRetryType idr;                           // ID認証リトライ回数 1.10追加 

        /// <summary>
        /// Shared signature record; the pass-through properties and GetSigneture all work on this
        /// one instance.
        /// </summary>
        private SignatureRenesas signature;

        /// <summary>
        /// Block timing values; ToByteArray treats them as milliseconds and multiplies by 1000
        /// before encoding.
        /// </summary>
        private UInt32[] parameterBlockTwm;             // @018
        /// <summary>
        /// Block timing values encoded as they are, without the x1000 scaling that Twm gets.
        /// </summary>
        private UInt32[] parameterBlockTwu;             // @018
        /// <summary>
        /// Lower half maps to the table at INDEX_BLOCK_ADDRESS, upper half to
        /// INDEX_BLOCK_EXTEND_ADDRESS.
        /// </summary>
        private UInt32[] blockAddr;                     // @080
        /// <summary>
        /// Raw lock-bit bytes; copied without interpretation between the array and the image.
        /// </summary>
        private byte[] lockBitInfo;                      // @080
        /// <summary>
        /// Filled only from an image; on the parameter path it keeps the zeros set by the
        /// constructor.
        /// </summary>
        private UInt32[] lockBitAddress;                 // @080
        /// <summary>
        /// AnalyzedData dereferences this in several steps, so it must be non-null before those
        /// steps run.
        /// </summary>
        private PRMFileGenericBootMode2 paramData;                // パラメータファイルデータクラス


        #endregion

        #region Properties（プロパティ）

        public override ushort SettingFileVersion
        {
            get { return settingFileVersion; }
            set { settingFileVersion = value; }
        }

        public override UInt32 SCrc { get { return sCrc; } set { sCrc = value; } }

        public override uint PNo
        {
            get { return pNo; }
            set { pNo = value; }
        }

        public override UInt16 PVer
        {
            get { return pVer; }
            set { pVer = value; }
        }

        public override string PfName
        {
            get { return pfName; }
            set { pfName = value; }
        }

        public override string SfName
        {
            get { return sfName; }
            set { sfName = value; }
        }

        public override FlowType Mode
        {
            get { return communicationMode; }
            set { communicationMode = value; }
        }

        public override FunctionSupportState Vst
        {
            get { return vst; }
            set { vst = value; }
        }

        public override HexFileSaveSlotNo ProgramArea
        {
            get { return pArea; }
            set { pArea = value; }
        }

        public override HexFileSaveSlotNo DataArea
        {
            get { return dArea; }
            set { dArea = value; }
        }

        public override HexFileSaveSlotNo UserArea
        {
            get { return uArea; }
            set { uArea = value; }
        }

        public override FunctionSupportState LockBit
        {
            get { return lockB; }
            set { lockB = value; }
        }

        public override FunctionSupportState IDFlg
        {
            get { return idFlg; }
            set { idFlg = value; }
        }

        /// <summary>
        /// Serialized into the byte right after the ID flag (INDEX_ID_FLG + 1); it has no index of
        /// its own.
        /// </summary>
        public PullModes PullMode
        {
            get { return pullMode; }
            set { pullMode = value; }
        }

        public override VolTageType Vdd
        {
            get { return vdd; }
            set { vdd = value; }
        }

        public override FunctionSupportState Vstf
        {
            get { return vstf; }
            set { vstf = value; }
        }

        public override byte Count
        {
            get { return count; }
            set { count = value; }
        }

        public override StandAloneModeType Standalone
        {
            get { return sa; }
            set { sa = value; }
        }

        public override uint Baudrate
        {
            get { return bps; }
            set { bps = value; }
        }

        public override ushort Clk
        {
            get { return clk; }
            set { clk = value; }
        }

        public override byte MulNum
        {
            get { return mulNum; }
            set { mulNum = value; }
        }

        public override byte Mul1
        {
            get { return mul1; }
            set { mul1 = value; }
        }

        public override byte Mul2
        {
            get { return mul2; }
            set { mul2 = value; }
        }

        public override ushort WSize
        {
            get { return wSize; }
            set { wSize = value; }
        }

        public byte VddMin
        {
            get { return vddMin; }
            set { vddMin = value; }
        }

        public override uint RTime
        {
            get { return resetTime; }
            set { resetTime = value; }
        }

        public override uint RTimeT
        {
            get { return resetTimeT; }
            set { resetTimeT = value; }
        }

        public override uint RdTime
        {
            get { return resetDelayTime; }
            set { resetDelayTime = value; }
        }

        public override uint RdTimeT
        {
            get { return resetDelayTimeT; }
            set { resetDelayTimeT = value; }
        }

        public override byte[] Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Protected, so only this class hierarchy can replace the buffer whose first byte picks
        /// the RX24U layout.
        /// </summary>
        protected override byte[] AllEraseId
        {
            get { return allEraseId; }
            set { allEraseId = value; }
        }

        public CommandOptionsType Co
        {
            get { return cmdOpt; }
            set { cmdOpt = value; }
        }

        public IDRetryType IDr
        {
            get { return idr; }
            set { idr = value; }
        }

        /// <summary>
        /// From here on, properties pass straight through to the shared signature object, so a
        /// change shows up in GetSigneture's result and in the next ToByteArray.
        /// </summary>
        public override string DeviceName
        {
            get { return signature.DeviceName; }
            set { signature.DeviceName = value; }
        }

        public override uint ProgramMemorySize
        {
            get { return signature.PMEMSIZE; }
            set { signature.PMEMSIZE = value; }
        }

        public override uint ProgramStartAddress
        {
            get { return signature.PSADD; }
            set { signature.PSADD = value; }
        }

        public override uint ProgramEndAddress
        {
            get { return signature.PEADD; }
            set { signature.PEADD = value; }
        }

        public override uint ProgramCheckSumRev
        {
            get { return signature.PSUM; }
            set { signature.PSUM = value; }
        }

        public override uint DataMemorySize
        {
            get { return signature.DMEMSIZE; }
            set { signature.DMEMSIZE = value; }
        }

        public override uint DataStartAddress
        {
            get { return signature.DSADD; }
            set { signature.DSADD = value; }
        }

        public override uint DataEndAddress
        {
            get { return signature.DEADD; }
            set { signature.DEADD = value; }
        }

        public override uint DataCheckSumRev
        {
            get { return signature.DSUM; }
            set { signature.DSUM = value; }
        }

        public override uint IdAddress
        {
            get { return signature.IDADD; }
            set { signature.IDADD = value; }
        }

        /// <summary>
        /// On the parameter path this is the index of the chosen entry in the parameter file's
        /// Signature array, and setBlockAddrFromParam reads it back.
        /// </summary>
        public override byte SigNo
        {
            get { return signature.SigNo; }
            set { signature.SigNo = value; }
        }

        /// <summary>
        /// The four P/D start and end block numbers are 16-bit here. The image stores them as two
        /// bytes only in the RX24U layout; otherwise ToByteArray keeps only the low byte.
        /// </summary>
        public UInt16 PSB
        {
            get { return signature.PSB; }
            set { signature.PSB = value; }
        }

        public UInt16 PEB
        {
            get { return signature.PEB; }
            set { signature.PEB = value; }
        }

        public UInt16 DSB
        {
            get { return signature.DSB; }
            set { signature.DSB = value; }
        }

        public UInt16 DEB
        {
            get { return signature.DEB; }
            set { signature.DEB = value; }
        }

        /// <summary>
        /// User start and end block numbers take a single byte in the image in both layouts.
        /// </summary>
        public UInt16 USB
        {
            get { return signature.USB; }
            set { signature.USB = value; }
        }

        public UInt16 UEB
        {
            get { return signature.UEB; }
            set { signature.UEB = value; }
        }

        /// <summary>
        /// Chip makes GetOperationModeString show only the mode name; any other value also shows
        /// the program address range.
        /// </summary>
        public OperationAreaType MOD
        {
            get { return signature.MOD; }
            set { signature.MOD = value; }
        }

        public override uint UserMemorySize
        {
            get { return signature.UMEMSIZE; }
            set { signature.UMEMSIZE = value; }
        }

        public override uint UserStartAddress
        {
            get { return signature.USADD; }
            set { signature.USADD = value; }
        }

        public override uint UserEndAddress
        {
            get { return signature.UEADD; }
            set { signature.UEADD = value; }
        }

        public UInt32 DeviceCode
        {
            get { return signature.DevCode; }
            set { signature.DevCode = value; }
        }

        /// <summary>
        /// Returns the live array, so callers can change the values ToByteArray will encode.
        /// </summary>
        public override uint[] ParameterBlockTwm { get { return parameterBlockTwm; } }

        public override uint[] ParameterBlockTwu { get { return parameterBlockTwu; } }

        /// <summary>
        /// Replacing this array changes its length; ToByteArray reads indexes 0..255, and 256..511
        /// as well for the RX24U all-erase ID.
        /// </summary>
        public UInt32[] BlockAddr
        {
            get { return blockAddr; }
            set { blockAddr = value; }
        }

        public byte[] LockBitInfo 
        {
            get { return lockBitInfo; }
            set { lockBitInfo = value; }
        }

        public UInt32[] LockBitAddress
        {
            get { return lockBitAddress; }
            set { lockBitAddress = value; }
        }

        #endregion

        #region Constructor（コンストラクタ）
        /// <summary>
        /// Allocates every fixed-size buffer before either public constructor parses data, so the
        /// parse steps can copy into existing arrays. scMode starts as true, and both parse paths
        /// overwrite it.
        /// </summary>
        private SETFileGenericBoot()
            : base()
        {
            // 16-byte ID code; the parameter path fills every byte with 0xFF.
            id = new byte[GB_ID_LENGTH];
            allEraseId = new byte[ALLEID_LENGTH];
            signature = new SignatureRenesas();
            parameterBlockTwm = new uint[PARAMETERBLOCK_TWM_COUNT];
            parameterBlockTwu = new uint[PARAMETERBLOCK_TWU_COUNT];
            // Room for the base table and the extended table, 512 entries in all.
            blockAddr = new uint[NUMBER_OF_BLOCK_ADDRESS * 2];
            lockBitInfo = new byte[NUMBER_OF_LOCKBIT_INFO];
            lockBitAddress = new uint[NUMBER_OF_LOCKBIT_INFO_ADDRESS];

            scMode = true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="paramData">パラメータ型ファイルデータ</param>
        /// <param name="settingData">設定型バイナリデータ</param>
        internal SETFileGenericBoot(PRMFileGenericBootMode2 paramData, Byte[] settingData)
            : this()
        {
            // Must be set before AnalyzedData, whose steps take the program number, lock bit, ID
            // flag, pull mode and timing tables from the parameter file.
            this.paramData = paramData;


            // A null image returns early, which leaves only the constructor defaults plus
            // paramData.
            AnalyzedData(settingData);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="paramData">パラメータ型ファイルデータ</param>
        /// <param name="settingName">設定情報ファイル名</param>
        internal SETFileGenericBoot(AbstractParameterFile paramData, string settingName)
            : this()
        {
            // No image is involved on this path, so the CRC starts at zero and SC mode ends up
            // off.
            AnalyzedDataFromParam(paramData, settingName);
        }
        #endregion



        #region Methods（メソッド）
        /// <summary>
        /// 転送モードを文字列で返す
        /// </summary>
        /// <returns>転送モード文字列</returns>//09170032
        public override string GetModeString()
        {
            // Enum.GetName returns null when communicationMode holds a byte from an image that
            // matches no FlowType member.
            return Enum.GetName(typeof(FlowType), communicationMode);
        }

        /// <summary>
        /// 供給発振周波数を文字列で返す
        /// </summary>
        /// <returns></returns>　//0917 0033
        public override string GetSupplyOscillatorString()
        {
            StringBuilder oscString = new StringBuilder();

            // Clk is scaled by 10000; for example, 1200 gives 12,000,000. The largest ushort,
            // 65535, gives 655,350,000, which still fits in int. The group separator follows the
            // current culture.
            int freq = Clk * 10000;//1009 0009
            oscString.Append(freq.ToString("#,##0"));
            // Appends both PLL values as decimals, giving for example "12,000,000 Hz * ( 4 , 2 )".
            oscString.AppendFormat( " Hz * ( {0} , {1} )", Mul1, Mul2);

            return oscString.ToString();
        }

        /// <summary>
        /// 動作モードを文字列で返す
        /// </summary>
        /// <returns></returns>　//0917 0034
        public override string GetOperationModeString()
        {
            // Chip mode shows only the enum name, with no address range.
            if (MOD == OperationAreaType.Chip)
            {
                return Enum.GetName(typeof(OperationAreaType), MOD);
            }

            StringBuilder operationModeString = new StringBuilder();

            operationModeString.Append(Enum.GetName(typeof(OperationAreaType), MOD));

            string str;
            // X8 always yields eight hex digits, so Length - 4 is 4 and the space splits the
            // halves: 0x00FF8000 becomes "00FF 8000".
            str = ProgramStartAddress.ToString("X8");
            string programStartAddress = str.Insert(str.Length - 4, " ");
            str = ProgramEndAddress.ToString("X8");
            string programEndAddress = str.Insert(str.Length - 4, " ");

            // Only the program start and end addresses are shown, not the data or user ranges.
            operationModeString.AppendFormat(" {0} - {1}", programStartAddress, programEndAddress);

            return operationModeString.ToString();
        }

        /// <summary>
        /// 通信速度（ビットレート）を文字列で返す
        /// </summary>
        /// <returns></returns>　//0917 0035
        public override string GetCommunicationSpeed()
        {
            StringBuilder comSpeedString = new StringBuilder();

			// For example, 115200 renders as "115,200 bps", using the current culture's group
			// separator.
			comSpeedString.Append(bps.ToString("#,##0"));
            comSpeedString.Append(" bps");

            return comSpeedString.ToString();
        }

        /// <summary>
        /// プログラムフラッシュで使用するHEXファイルのスロット番号を返す
        /// </summary>
        /// <returns></returns>　//0917 0036
        public override string GetProgramFlashUseHexFileSlotString()
        {
            StringBuilder programFlashUse = new StringBuilder();

            // None shows as "-". Any other slot is shown one-based, so the slot whose enum value
            // is 0 becomes "Hex File 1".
            if (pArea == HexFileSaveSlotNo.None)
            {
                programFlashUse.Append("-");
            }
            else
            {
                int displayArea = (int)pArea + 1;
                programFlashUse.Append("Hex File " + displayArea.ToString());
            }

            return programFlashUse.ToString();
        }

        /// <summary>
        /// データフラッシュで使用するHEXファイルのスロット番号を返す
        /// </summary>
        /// <returns></returns>　//0917 0038
        public override string GetDataFlashUseHexFileSlotString()
        {
            StringBuilder dataFlashUse = new StringBuilder();

            // Same rule as the program area: None shows "-", otherwise the slot number is shown
            // one-based.
            if (dArea == HexFileSaveSlotNo.None)
            {
                dataFlashUse.Append("-");
            }
            else
            {
                int displayArea = (int)dArea + 1;
                dataFlashUse.Append("Hex File " + displayArea.ToString());
            }

            return dataFlashUse.ToString();
        }

        /// <summary>
        /// ユーザフラッシュで使用するHEXファイルのスロット番号を返す
        /// </summary>
        /// <returns></returns>　//0917 0037
        public override string GetUserFlashUseHexFileSlotString()
        {
            StringBuilder userFlashUse = new StringBuilder();

            // Same rule for the user area; the parameter path sets None whenever the signature's
            // user memory size is zero.
            if (uArea == HexFileSaveSlotNo.None)
            {
                userFlashUse.Append("-");
            }
            else
            {
                int displayArea = (int)uArea + 1;
                userFlashUse.Append("Hex File " + displayArea.ToString());
            }

            return userFlashUse.ToString();
        }
        
        /// <summary>
        /// リード機能を持つデバイスか
        /// </summary>
        /// <returns>リード機能を持つ：true　持たない：false</returns>
        public override bool IsReadableDevice()
        {
            // ID Flg サポート機能have check
            if (idFlg == FunctionSupportState.NotSupport)
            {
                // The read, verify, blank-check, program and checksum capability checks all use
                // this same ID flag test; any state other than NotSupport counts as supported.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Logファイルを作成するか
        /// </summary>
        /// <returns>Logを作成する：true　作成しない：false</returns>
        public override bool IsLog()
        {
            // @032 Rev.Ver2.12 : 仕様 参照「FCUTool版StickWriter Ver.2.12変更概要書.xls」「0.5.2」
            if (count > 0 && sa > StandAloneModeType.NoOperation)
            {
                // Both conditions are needed: a zero erase-verify count disables logging, and only
                // StandAloneModeType values numerically above NoOperation qualify. Records built
                // from a parameter file have count 0, so this stays false for them until Count is
                // set.
                return true;
            }

            return false;
        }

        public override bool IsVerifiableDevice()
        {
            // ID Flg サポート機能チェック
            if (idFlg == FunctionSupportState.NotSupport)
            {
                // Same ID flag test as IsReadableDevice.
                return false;
            }

            return true;
        }

        /// <summary>
        /// セキュリティに対応したデバイスか
        /// </summary>
        /// <returns>対応デバイス：true　非対応デバイス：false</returns>
        public override bool IsSecurableDevice()
        {
            // ロックビット機能サポートチェック

            if (LockBit == FunctionSupportState.NotSupport)
            {
                // When the parameter file reports the new interface, LockBit is forced to
                // NotSupport on both load paths, so this and IsLockBitDevice return false.
                return false;
            }

            return true;
        }

        public override bool IsSignatureDevice()
        {
            // Always false for this record type, whatever the signature holds.
            return false;
        }

        /// <summary>
        /// ロックビット機能を持つデバイスか
        /// </summary>
        /// <returns>ロックビットを持つ：true　持たない：false</returns>
        public override bool IsLockBitDevice()
        {
            // ロックビット機能サポートチェック
            if (LockBit == FunctionSupportState.NotSupport)
            {
                // Same LockBit test as IsSecurableDevice.
                return false;
            }

            return true;
        }

        /// <summary>
        /// ブランクチェックを行なうデバイスか
        /// </summary>
        /// <returns>ブランクチェック行なう：true　ブランクチェック行なわない：false</returns>
        public override bool IsBlankDevice()
        {
            // ID Flg サポート機能チェック
            if (idFlg == FunctionSupportState.NotSupport)
            {
                // Same ID flag test as IsReadableDevice.
                return false;
            }

            return true;
        }


        public override bool IsProgramDevice()
        {
            // ID Flg サポート機能チェック
            if (idFlg == FunctionSupportState.NotSupport)
            {
                // Same ID flag test as IsReadableDevice.
                return false;
            }

            return true;
        }

        public override bool IsCheckSumDevice()
        {
            // ID Flg サポート機能チェック
            if (idFlg == FunctionSupportState.NotSupport)
            {
                // Same ID flag test as IsReadableDevice.
                return false;
            }

            return true;
        }

        /// <summary>
        /// ID Flgがサポートしているか
        /// </summary>
        /// <returns></returns>
        public bool IsIDFlg()
        {
            // ID Flg サポート機能チェック
            if (idFlg == FunctionSupportState.NotSupport)
            {
                // Public form of the ID flag test that the capability methods above repeat.
                return false;
            }

            return true;
        }
        /// <summary>
        /// スタンダードローン動作指示
        /// </summary>
        /// <returns></returns>
        public override StandAloneModeType GetStandAloneMode()
        {
            // Reads the Standalone property, which is the sa field.
            return Standalone;
        }

        /// <summary>
        /// シグネチャを返す。
        /// </summary>
        /// <returns></returns>
        public override SignatureRenesas GetSigneture()
        {
            // Hands out the internal instance, not a copy, so edits through it change this record
            // and its serialized image.
            return signature;
        }


        /// <summary>
        /// 設定情報ファイルをデータクラスへ展開
        /// </summary>
        /// <param name="settingData">設定情報ファイルの内容</param>
        public override void AnalyzedData(byte[] settingData)
        {   
            // A null image leaves the constructor defaults in place instead of throwing.
            if (settingData == null) 
            {   
                return;   
            } 
            // Order matters. This step reads paramData. analyzeSignature reads the all-erase ID
            // byte straight from the image, because allEraseId is filled only later by
            // analyzeGrobalParameter.
            analyzeSettingFileInformation(settingData);  
            analyzeSignature(settingData); 
            analyzeCommunicationMode(settingData);   
            // The only step that fills id and allEraseId, which ToByteArray later uses to choose
            // its layout.
            analyzeGrobalParameter(settingData);  
            analyzeParameterBlockTable(settingData); 
            // The three table readers have no try/catch, so a short image raises the raw
            // BitConverter or index exception instead of the wrapped ArgumentException.
            analyzeBlockAddr(settingData); 
            analyzeLockBit(settingData); 
            analyzeLockBitAddress(settingData); 


            // Any byte other than 1 turns SC mode off.
            scMode = (1 == settingData[SC_MODE_INDEX]);
			byte[] dscData = new byte[32];
			// The 32 SC bytes sit at the fixed offset 0x3E01, the same offset ToByteArray writes
			// them back to; an image shorter than 0x3E21 bytes makes this copy throw.
			Array.Copy(settingData, 0x3E01, dscData, 0, dscData.Length);
			SetScByte(dscData);

		}

        /// <summary>
        /// パラメータデータをデータクラスへ展開
        /// </summary>
        /// <param name="paramData">パラメータデータ</param>
        public override void AnalyzedDataFromParam(AbstractParameterFile paramData, string settingName)
        {
            // If paramData is not a PRMFileGenericBootMode2 (or the PRMFileGenericBoot derived from
            // it), this cast yields null and the following steps fail.
            this.paramData = paramData as PRMFileGenericBootMode2;
            // Version and CRC are reset here, and the names and numbers come from the parameter
            // file.
            setSettingFileInformationFromParam(settingName);
            // Must run before setCommunicationModeFromParam, which reads DataMemorySize and
            // UserMemorySize from the chosen signature. Must also run before
            // setBlockAddrFromParam, which uses the SigNo picked here.
            setSignatureFromParam();
            setCommunicationModeFromParam();
            setGrobalParameterFromParam();
            setParameterBlockTableFromParam();
            // Lock-bit info and lock-bit addresses are not set on this path and keep the zeros
            // from the constructor.
            setBlockAddrFromParam();

            // Parameter-built records always start with SC mode off, and SetScByte is not called
            // here.
            scMode = false;

        }
        
        /// <summary>
        /// 設定情報ファイルをバイナリデータに変換し返します
        /// </summary>
        /// <returns>バイナリデータ</returns>
        public override byte[] ToByteArray()
        {
            // The buffer starts as all zeros, so any byte not written below, such as unused tails
            // of the name fields, stays zero.
            byte[] result = new byte[SETTINGFILE_BINARY_SIZE];

            // ファイルバージョン
            result[INDEX_SFVer] = (byte)(this.settingFileVersion);
            // Multi-byte integers are written low byte first; version 0x0102 goes to INDEX_SFVer
            // as 0x02, then 0x01.
            result[INDEX_SFVer + 1] = (byte)(this.settingFileVersion >> 8);

            // ファイルのCRC
            result[INDEX_SCRC] = (byte)(this.sCrc);
            // The current sCrc goes in first and is replaced by the freshly computed value after
            // all fields are written.
            result[INDEX_SCRC + 1] = (byte)(this.sCrc >> 8);
            result[INDEX_SCRC + 2] = (byte)(this.sCrc >> 16);
            result[INDEX_SCRC + 3] = (byte)(this.sCrc >> 24);

            // プログラムNo.
            result[INDEX_PNO] = (byte)(this.pNo);
            result[INDEX_PNO + 1] = (byte)(this.pNo >> 8);
            result[INDEX_PNO + 2] = (byte)(this.pNo >> 16);
            result[INDEX_PNO + 3] = (byte)(this.pNo >> 24);

            // パラメータファイルバージョンNo.
            result[INDEX_PVER] = (byte)(this.pVer);
            result[INDEX_PVER + 1] = (byte)(this.pVer >> 8);

            // プログラムファイル名
            byte[] enc1 = System.Text.Encoding.ASCII.GetBytes(this.pfName);
            // Encoding.ASCII turns any non-ASCII character into '?'.
            Buffer.BlockCopy(enc1, 0, result, INDEX_PFNAME, enc1.Length);

            // 設定情報ファイル名
            System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding("Shift_JIS");
            byte[] encString2 = sjisEnc.GetBytes(this.sfName);
            // Shift_JIS lets the setting file name carry Japanese characters;
            // analyzeSettingFileInformation decodes it the same way, stopping at the first zero
            // byte.
            Buffer.BlockCopy(encString2, 0, result, INDEX_SFNAME, encString2.Length);

            // 転送モード
            result[INDEX_MODE] = (byte)Mode;

            // VST対象デバイス
            result[INDEX_VST] = (byte)vst;

            // プログラム領域
            result[INDEX_PAREA] = (byte)pArea;

            // データ領域
            result[INDEX_DAREA] = (byte)dArea;

            // ユーザ領域
            result[INDEX_UAREA] = (byte)uArea;

            // セキュリティビット
            result[INDEX_LOCKB] = (byte)lockB;

            // IDコード設定
            result[INDEX_ID_FLG] = (byte)idFlg;

            // 未接続ポート設定		//SW03
            result[INDEX_ID_FLG + 1] = (byte)PullMode;

            // 電圧値
            result[INDEX_VDD] = (byte)vdd;

            // VST対象電圧
            result[INDEX_VSTF] = (byte)vstf;

            // 消去ベリファイ回数
            result[INDEX_COUNT] = (byte)count;

            // スタンドアロン動作ログ出力設定
            result[INDEX_SA] = (byte)sa;

            // ボーレート
            result[INDEX_BPS] = (byte)bps;
            // For example, 115200 = 0x0001C200 is stored as 00 C2 01 00.
            result[INDEX_BPS + 1] = (byte)(bps >> 8);
            result[INDEX_BPS + 2] = (byte)(bps >> 16);
            result[INDEX_BPS + 3] = (byte)(bps >> 24);

            // 発振周波数
            result[INDEX_CLK] = (byte)clk;
            // Oscillator value, two bytes, low byte first.
            result[INDEX_CLK + 1] = (byte)(clk >> 8);

            // 逓倍数
            result[INDEX_MULNUM] = (byte)(this.mulNum);

            // PLL1設定値
            result[INDEX_MUL1] = (byte)(this.mul1);

            // PLL2設定値		//0917 0045
            result[INDEX_MUL2] = (byte)(this.mul2);

            // ライト単位
            result[INDEX_WSIZE] = (byte)wSize;
            // Write unit, two bytes, low byte first.
            result[INDEX_WSIZE + 1] = (byte)(wSize >> 8);

            // VDD最低値
            result[INDEX_VDDMIN] = (byte)(this.vddMin);

            // リセット時間
            result[INDEX_RTIME] = (byte)(resetTime);
            // The four reset timings are each stored as four bytes, low byte first. The parameter
            // path sets all of them to zero.
            result[INDEX_RTIME + 1] = (byte)(resetTime >> 8);
            result[INDEX_RTIME + 2] = (byte)(resetTime >> 16);
            result[INDEX_RTIME + 3] = (byte)(resetTime >> 24);

            // リセット時間下限
            result[INDEX_RTIMET] = (byte)(resetTimeT);
            result[INDEX_RTIMET + 1] = (byte)(resetTimeT >> 8);
            result[INDEX_RTIMET + 2] = (byte)(resetTimeT >> 16);
            result[INDEX_RTIMET + 3] = (byte)(resetTimeT >> 24);

            // リセットディレイタイム
            result[INDEX_RDTIME] = (byte)(resetDelayTime);
            result[INDEX_RDTIME + 1] = (byte)(resetDelayTime >> 8);
            result[INDEX_RDTIME + 2] = (byte)(resetDelayTime >> 16);
            result[INDEX_RDTIME + 3] = (byte)(resetDelayTime >> 24);

            // リセットディレイタイム下限
            result[INDEX_RDTIMET] = (byte)(resetDelayTimeT);
            result[INDEX_RDTIMET + 1] = (byte)(resetDelayTimeT >> 8);
            result[INDEX_RDTIMET + 2] = (byte)(resetDelayTimeT >> 16);
            result[INDEX_RDTIMET + 3] = (byte)(resetDelayTimeT >> 24);

            // IDコード
            Array.Copy(id, 0, result, INDEX_ID, id.Length);

            // 全消去ID 
            Array.Copy(AllEraseId, 0, result, INDEX_ALL_ERASE_ID, allEraseId.Length);

            // コマンドオプション設定 1.10追加 
            result[INDEX_CO] = (byte)(this.cmdOpt);
            // ID認証リトライ回数 1.10追加 
            result[INDEX_IDR] = (byte)(this.idr);

            // @018 Rev.Ver.2.14  Start
            System.Text.Encoding.ASCII.GetBytes(this.signature.DeviceName, 0, this.signature.DeviceName.Length, result, INDEX_DeviceName);

            // BitConverter uses machine byte order, little-endian on common .NET platforms, which
            // matches the manual shifts used above.
            Array.Copy(BitConverter.GetBytes(this.signature.PMEMSIZE), 0, result, INDEX_PMEMSIZE, 4);

            Array.Copy(BitConverter.GetBytes(this.signature.PSADD), 0, result, INDEX_PSADD, 4);

            Array.Copy(BitConverter.GetBytes(this.signature.PEADD), 0, result, INDEX_PEADD, 4);

            Array.Copy(BitConverter.GetBytes(this.signature.PSUM), 0, result, INDEX_PSUM, 4);

            Array.Copy(BitConverter.GetBytes(this.signature.DMEMSIZE), 0, result, INDEX_DMEMSIZE, 4);

            Array.Copy(BitConverter.GetBytes(this.signature.DSADD), 0, result, INDEX_DSADD, 4);

            Array.Copy(BitConverter.GetBytes(this.signature.DEADD), 0, result, INDEX_DEADD, 4);

            Array.Copy(BitConverter.GetBytes(this.signature.DSUM), 0, result, INDEX_DSUM, 4);

            Array.Copy(BitConverter.GetBytes(this.signature.IDADD), 0, result, INDEX_IDADD, 4);

            result[INDEX_SIGNO] = this.signature.SigNo;

            // The first all-erase ID byte picks the layout. With ALL_ERASE_ID_RX24U, the four
            // block numbers get two bytes each at their own offsets. Otherwise each keeps only its
            // low byte, so 300 (0x012C) is stored as 0x2C.
            if (allEraseId[0] == ALL_ERASE_ID_RX24U)
            {
                Array.Copy(BitConverter.GetBytes(this.signature.PSB), 0, result, INDEX_PSB_RX24U, 2);

                Array.Copy(BitConverter.GetBytes(this.signature.PEB), 0, result, INDEX_PEB_RX24U, 2);

                Array.Copy(BitConverter.GetBytes(this.signature.DSB), 0, result, INDEX_DSB_RX24U, 2);

                Array.Copy(BitConverter.GetBytes(this.signature.DEB), 0, result, INDEX_DEB_RX24U, 2);
            }
            else
            {
                result[INDEX_PSB] = (byte)this.signature.PSB;
                result[INDEX_PEB] = (byte)this.signature.PEB;
                result[INDEX_DSB] = (byte)this.signature.DSB;
                result[INDEX_DEB] = (byte)this.signature.DEB;
            }

            // User start and end block numbers take one byte in both layouts.
            result[INDEX_USB] = (byte)this.signature.USB;

            result[INDEX_UEB] = (byte)this.signature.UEB;

            result[INDEX_MOD] = (byte)this.signature.MOD;

            Array.Copy(BitConverter.GetBytes(this.signature.UMEMSIZE), 0, result, INDEX_UMEMSIZE, 4);

            Array.Copy(BitConverter.GetBytes(this.signature.USADD), 0, result, INDEX_USADD, 4);

            Array.Copy(BitConverter.GetBytes(this.signature.UEADD), 0, result, INDEX_UEADD, 4);

            Array.Copy(BitConverter.GetBytes(this.signature.DevCode), 0, result, INDEX_DEVCODE, 4);
            // @018 Rev.Ver.2.14  End

            // @018 Add Start Rev.Ver.2.14
            uint valueTemp;

            // One Sg2Time object is passed to every conversion, and each result is encoded into
            // four bytes.
            Sg2Time sg2 = new Sg2Time();
            // Inside these loops the local named count hides the count field, so the field would
            // need this.count here.
            for (int count = 0; count < parameterBlockTwm.Length; count++)
            {
                // ms→us
                valueTemp = parameterBlockTwm[count] * 1000;
                
                // Each Twm entry is first scaled from ms to µs, so 15 becomes 15000. Entries above
                // 4,294,967 exceed uint after scaling and wrap unless the build checks arithmetic.
                Sg2Time.GetSg2TimeValue(valueTemp, sg2);

                // Entry n lands at INDEX_TWM + 4n.
                Array.Copy(Sg2Time.ToByteArray(sg2), 0, result, INDEX_TWM + count * 4, 4);
            }

            for (int count = 0; count < parameterBlockTwu.Length; count++)
            {
                // Twu entries go through unscaled and land at INDEX_TWU + 4n.
                valueTemp = parameterBlockTwu[count];
                Sg2Time.GetSg2TimeValue(valueTemp, sg2);

                Array.Copy(Sg2Time.ToByteArray(sg2), 0, result, INDEX_TWU + count * 4, 4);
            }  
            // @018 Add End Rev.Ver.2.14

            // @080  Modify Start
            for (int count = 0; count < NUMBER_OF_BLOCK_ADDRESS; count++)
            {
                // Only the first 256 entries go here; entry n lands at 0x200 + 4n, so entry 255
                // ends at 0x5FF.
                byte[] temp = BitConverter.GetBytes(blockAddr[count]);

                result[INDEX_BLOCK_ADDRESS + (count * 4)] = temp[0];
                result[INDEX_BLOCK_ADDRESS + (count * 4) + 1] = temp[1];
                result[INDEX_BLOCK_ADDRESS + (count * 4) + 2] = temp[2];
                result[INDEX_BLOCK_ADDRESS + (count * 4) + 3] = temp[3];
            }
            // @080  Modify End

            Array.Copy(lockBitInfo, 0, result, INDEX_LOCKBIT_INFO, NUMBER_OF_LOCKBIT_INFO);

            // @080  Modify Start
            for (int count = 0; count < NUMBER_OF_BLOCK_ADDRESS; count++)
            {
                // Entry n of lockBitAddress lands at 0x800 + 4n, filling up to 0xBFF.
                byte[] temp = BitConverter.GetBytes(lockBitAddress[count]);

                result[INDEX_LOCKBIT_INFO_ADDRESS + (count * 4)] = temp[0];
                result[INDEX_LOCKBIT_INFO_ADDRESS + (count * 4) + 1] = temp[1];
                result[INDEX_LOCKBIT_INFO_ADDRESS + (count * 4) + 2] = temp[2];
                result[INDEX_LOCKBIT_INFO_ADDRESS + (count * 4) + 3] = temp[3];
            }
            // @080  Modify End

            writeFamilyFields(result);

            // The upper half of blockAddr goes to the extended table only for this all-erase ID.
            // It is written before the CRC step, so the stored checksum covers it.
            if (allEraseId[0] == ALL_ERASE_ID_RX24U)
            {
                for (int count = 0; count < NUMBER_OF_BLOCK_ADDRESS; count++)
                {
                    // Upper-half entry blockAddr[256 + n] lands at 0xC00 + 4n.
                    byte[] temp = BitConverter.GetBytes(blockAddr[count + NUMBER_OF_BLOCK_ADDRESS]);

                    result[INDEX_BLOCK_EXTEND_ADDRESS + (count * 4)] = temp[0];
                    result[INDEX_BLOCK_EXTEND_ADDRESS + (count * 4) + 1] = temp[1];
                    result[INDEX_BLOCK_EXTEND_ADDRESS + (count * 4) + 2] = temp[2];
                    result[INDEX_BLOCK_EXTEND_ADDRESS + (count * 4) + 3] = temp[3];
                }
            }

            //Calculation and set CRC value
            this.SCrc = CrcCalculation.CalculateFileCrc(result);
            // The SCrc setter updates the field too, so sCrc matches the image afterwards. The
            // four bytes go in low byte first, as with the other integers.
            result[INDEX_SCRC] = (byte)SCrc;
            result[INDEX_SCRC + 1] = (byte)(SCrc >> 8);
            result[INDEX_SCRC + 2] = (byte)(SCrc >> 16);
            result[INDEX_SCRC + 3] = (byte)(SCrc >> 24);

            // The SC mode flag and SC bytes are written after the CRC is computed, so changing
            // them does not change the stored checksum.
            if (scMode)
            {
                result[SC_MODE_INDEX] = 1;
            }
            else
            {
                result[SC_MODE_INDEX] = 0;
            }

            // SC Byte
            Array.Copy(GetScByte(), 0, result, 0x3E01, 32);

            // The returned buffer is always SETTINGFILE_BINARY_SIZE bytes, whatever fields were
            // set.
            return result;
        }

        /// <summary>
        /// 設定情報ファイル情報をバイナリデータから編集
        /// </summary>
        /// <param name="settingData">設定情報ファイルバイナリ</param>
        private void analyzeSettingFileInformation(byte[] settingData)
        {
            // Version and CRC come from the image. Program number, version and program file name
            // come from paramData, so a different parameter file replaces them.
            try
            {
                // 設定情報ファイルバージョン
                this.settingFileVersion = BitConverter.ToUInt16(settingData, INDEX_SFVer);
                // 設定情報ファイルのCRC
                this.sCrc = BitConverter.ToUInt32(settingData, INDEX_SCRC);
                this.pNo = this.paramData.PNo;
                this.pVer = this.paramData.PVer;
                // プログラムファイル名
                this.pfName = this.paramData.PFName;
                // 設定情報ファイル名
                List<byte> arrayData = new List<byte>();
                // Reads at most SFNAME_LENGTH bytes and stops at the first zero, so a name that
                // fills the whole slot is read without a terminator.
                for (int setFileNameLoop = 0; setFileNameLoop < SFNAME_LENGTH; setFileNameLoop++)
                {
                    if (settingData[INDEX_SFNAME + setFileNameLoop] == 0)
                    {
                        break;
                    }
                    else
                    {
                        arrayData.Add(settingData[INDEX_SFNAME + setFileNameLoop]);
                    }
                }
                System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding("Shift_JIS");
                this.sfName = sjisEnc.GetString(arrayData.ToArray());
            }
            catch (Exception ex)
            {
                // Only exceptions whose exact type is Exception or SystemException propagate
                // unchanged. Every derived type, such as IndexOutOfRangeException from a short
                // image or NullReferenceException from a null paramData, is wrapped in an
                // ArgumentException naming settingData.
                if (ex.GetType() == typeof(Exception)
                     || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", ex);
                }
            }
        }

        /// <summary>
        /// 通信モード情報をバイナリデータから編集
        /// </summary>
        /// <param name="paramData">通信モード情報バイナリ</param>
        private void analyzeCommunicationMode(byte[] paramData)
        {
            // Casting bytes to enums does not validate them; an undefined value is stored as it
            // is, and GetModeString later returns null for it.
            try
            {
                // 通信モード
                this.communicationMode = (FlowType)paramData[INDEX_MODE];
                // VST対象デバイス
                this.vst = (FunctionSupportState)paramData[INDEX_VST];
                // プログラム領域
                this.pArea = (HexFileSaveSlotNo)paramData[INDEX_PAREA];
                // データ領域
                this.dArea = (HexFileSaveSlotNo)paramData[INDEX_DAREA];
                // ユーザ領域
                this.uArea = (HexFileSaveSlotNo)paramData[INDEX_UAREA];
                // セキュリティビット
                this.LockBit = this.paramData.IsNewGenericBootInterface() ? FunctionSupportState.NotSupport : this.paramData.LockB;  //0917 0001
                // IDコード設定
                this.idFlg = this.paramData.ID;
                // Lock bit, ID flag and pull mode come from the parameter file, not from the image
                // bytes ToByteArray writes for them. The new interface forces the lock bit to
                // NotSupport.
                this.PullMode = this.paramData.PullMode;//0917 0126
            }
            catch (Exception ex)
            {
                // Same wrapping rule as in analyzeSettingFileInformation.
                if (ex.GetType() == typeof(Exception)
                     || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", ex);
                }
            }
        }

        /// <summary>
        /// 上書書き機能情報をバイナリデータから編集
        /// </summary>
        /// <param name="paramData">上書き機能情報バイナリ</param>
        private void analyzeGrobalParameter(byte[] paramData)
        {
            // Every value here is read straight from the image at its fixed index.
            try
            {
                // 電圧値
                this.vdd = (VolTageType)paramData[INDEX_VDD];
                // VST対象電圧
                this.vstf = (FunctionSupportState)paramData[INDEX_VSTF];
                // 消去ベリファイ回数
                this.count = paramData[INDEX_COUNT];
                // スタンドアロン動作ログ出力設定
                this.sa = (StandAloneModeType)paramData[INDEX_SA];
                // ボーレート
                this.bps = BitConverter.ToUInt32(paramData, INDEX_BPS);
                // 発振周波数
                this.clk = BitConverter.ToUInt16(paramData, INDEX_CLK);
                // 逓倍数
                this.mulNum = paramData[INDEX_MULNUM];
                // PLL1設定値
                this.mul1 = paramData[INDEX_MUL1];
                // PLL2設定値
                this.mul2 = paramData[INDEX_MUL2];
                // ライト単位
                this.wSize = BitConverter.ToUInt16(paramData, INDEX_WSIZE);
                // VDD最低値
                this.vddMin = paramData[INDEX_VDDMIN];
                // リセット時間
                this.resetTime = BitConverter.ToUInt32(paramData, INDEX_RTIME);
                // リセット時間下限
                this.resetTimeT = BitConverter.ToUInt32(paramData, INDEX_RTIMET);
                // リセットディレイタイム
                this.resetDelayTime = BitConverter.ToUInt32(paramData, INDEX_RDTIME);
                // リセットディレイタイム下限
                this.resetDelayTimeT = BitConverter.ToUInt32(paramData, INDEX_RDTIMET);
                // IDコード
                Array.Copy(paramData, INDEX_ID, this.id, 0, this.id.Length);
                // allEraseId[0] is known only after this copy, which is why analyzeSignature reads
                // the image byte directly.
                Array.Copy(paramData, INDEX_ALL_ERASE_ID, allEraseId, 0, allEraseId.Length);
                // コマンドオプション設定 1.10追加
                this.cmdOpt = (CommandOptionsType)paramData[INDEX_CO];
                // ID認証リトライ回数 1.10追加 
                this.idr = (IDRetryType)paramData[INDEX_IDR];

            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception)
                     || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    // Same wrapping rule: only exactly Exception or SystemException passes through
                    // unwrapped.
                    throw new ArgumentException("Analytical failure", "settingData", ex);
                }
            }
        }

        /// <summary>
        /// シグネチャーを解析
        /// </summary>
        /// <param name="byteData"></param>
        private void analyzeSignature(byte[] byteData)
        {
            try
            {
                // Sized to the 32-byte maximum device name.
                Byte[] workByte = new Byte[32];
                //32はデバイス名の最大バイト数

                Buffer.BlockCopy(byteData, INDEX_SIGNATURE_BASE, workByte, 0, workByte.Length);
                //デバイス名がZero終端される仕様なので、0x00を探す

                int firstZeroIndex = Array.FindIndex(workByte, 0, n => n == 0x00);

                // FindIndex returns -1 when no zero exists and 0 when the first byte is zero; both
                // give an empty name. A zero at position 6 yields a six-character ASCII name.
                if (firstZeroIndex > 0 && firstZeroIndex < 32)
                {
                    this.signature.DeviceName = System.Text.Encoding.ASCII.GetString(byteData, INDEX_DeviceName, firstZeroIndex);
                }
                else
                {
                    this.signature.DeviceName = "";
                }

                this.signature.PMEMSIZE = BitConverter.ToUInt32(byteData, INDEX_PMEMSIZE);

                this.signature.PSADD = BitConverter.ToUInt32(byteData, INDEX_PSADD);

                this.signature.PEADD = BitConverter.ToUInt32(byteData, INDEX_PEADD);

                this.signature.PSUM = BitConverter.ToUInt32(byteData, INDEX_PSUM);

                this.signature.DMEMSIZE = BitConverter.ToUInt32(byteData, INDEX_DMEMSIZE);

                this.signature.DSADD = BitConverter.ToUInt32(byteData, INDEX_DSADD);

                this.signature.DEADD = BitConverter.ToUInt32(byteData, INDEX_DEADD);

                this.signature.DSUM = BitConverter.ToUInt32(byteData, INDEX_DSUM);

                this.signature.IDADD = BitConverter.ToUInt32(byteData, INDEX_IDADD);

                // SigNo is read from the image here, whereas the parameter path sets it to the
                // index of the first signature with program memory.
                this.SigNo = byteData[INDEX_SIGNO];
                
                
                // Reads the all-erase ID from the image because the allEraseId field is not filled
                // until analyzeGrobalParameter runs, later in AnalyzedData.
                if (byteData[INDEX_ALL_ERASE_ID] == ALL_ERASE_ID_RX24U)
                {
                    // In this layout the block numbers are 16-bit little-endian; the else branch
                    // reads single bytes, matching what ToByteArray writes.
                    this.PSB = BitConverter.ToUInt16(byteData, INDEX_PSB_RX24U);
                    this.PEB = BitConverter.ToUInt16(byteData, INDEX_PEB_RX24U);
                    this.DSB = BitConverter.ToUInt16(byteData, INDEX_DSB_RX24U);
                    this.DEB = BitConverter.ToUInt16(byteData, INDEX_DEB_RX24U);
                }
                else
                {
                    this.PSB = byteData[INDEX_PSB];

                    this.PEB = byteData[INDEX_PEB];

                    this.DSB = byteData[INDEX_DSB];

                    this.DEB = byteData[INDEX_DEB];
                }

                this.USB = byteData[INDEX_USB];

                this.UEB = byteData[INDEX_UEB];

                // The MOD byte is cast without validation; GetOperationModeString treats any value
                // other than Chip as a range mode.
                this.MOD = (OperationAreaType)byteData[INDEX_MOD];

                this.signature.UMEMSIZE = BitConverter.ToUInt32(byteData, INDEX_UMEMSIZE);

                this.signature.USADD = BitConverter.ToUInt32(byteData, INDEX_USADD);

                this.signature.UEADD = BitConverter.ToUInt32(byteData, INDEX_UEADD);

                this.signature.DevCode = BitConverter.ToUInt32(byteData, INDEX_DEVCODE);

            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception)
                     || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", ex);
                }
            }
        }

        /// <summary>
        /// パラメータ・ブロックテーブルをバイナリデータから編集
        /// </summary>
        /// <param name="paramData">バイナリデータ</param>
        private void analyzeParameterBlockTable(byte[] paramData)
        {
            try
            {
                // The image's own timing bytes are not parsed; both tables come from the parameter
                // file. A parameter array shorter than the count makes Array.Copy throw, and the
                // exception is then wrapped.
                Array.Copy(this.paramData.ParameterBlockTwm, 0, this.parameterBlockTwm, 0, PARAMETERBLOCK_TWM_COUNT);
                Array.Copy(this.paramData.ParameterBlockTwu, 0, this.parameterBlockTwu, 0, PARAMETERBLOCK_TWU_COUNT);               
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception)
                     || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", ex);
                }
            }
        }


        /// <summary>
        /// Fills blockAddr[0..255] from 0x200 and blockAddr[256..511] from 0xC00, whatever the
        /// all-erase ID is; ToByteArray writes the upper half back only for ALL_ERASE_ID_RX24U.
        /// </summary>
        private void analyzeBlockAddr(byte[] settingData)
        {
            //@080 Modify Start  ==================================================================================
            for (int count = 0; count < NUMBER_OF_BLOCK_ADDRESS; count++)
            {
                blockAddr[count] = BitConverter.ToUInt32(settingData, INDEX_BLOCK_ADDRESS + (count * 4));
            }
            for (int count = 0; count < NUMBER_OF_BLOCK_ADDRESS; count++)
            {
                blockAddr[count + NUMBER_OF_BLOCK_ADDRESS] = BitConverter.ToUInt32(settingData, INDEX_BLOCK_EXTEND_ADDRESS + (count * 4));
            }
            //@080 Modify End  ==================================================================================
        }

        /// <summary>
        /// Copies the 256 raw lock-bit bytes from 0x600 to 0x6FF without interpretation.
        /// </summary>
        private void analyzeLockBit(byte[] settingData)
        {
            for (int count = 0; count < NUMBER_OF_LOCKBIT_INFO; count++)
            {
                lockBitInfo[count] = settingData[(INDEX_LOCKBIT_INFO + count)];
            }
        }
             
        /// <summary>
        /// Reads 256 four-byte entries starting at 0x800.
        /// </summary>
        private void analyzeLockBitAddress(byte[] settingData)
        {   
            //@080 Modify Start  ==================================================================================
            for (int count = 0; count < NUMBER_OF_LOCKBIT_INFO_ADDRESS; count++)
            {
                lockBitAddress[count] = BitConverter.ToUInt32(settingData, INDEX_LOCKBIT_INFO_ADDRESS + (count * 4));
            }
            //@080 Modify End  ==================================================================================
        }



        /// <summary>
        /// パラメータデータから設定情報ファイル情報を編集
        /// </summary>
        private void setSettingFileInformationFromParam(string settingName)
        {
            // Version becomes the current SETFile.SFVer, and the CRC starts at zero until
            // ToByteArray computes the real one.
            try
            {
                // 設定情報ファイルバージョン
                this.settingFileVersion = SETFile.SFVer;
                // 設定情報ファイルのCRC
                this.sCrc = 0;
                this.pNo = this.paramData.PNo;
                this.pVer = this.paramData.PVer;
                this.pfName = this.paramData.PFName;
                // The name is kept as given and is encoded as Shift_JIS only when serialized.
                this.sfName = settingName;
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception)
                     || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", ex);
                }
            }
        }

        /// <summary>
        /// パラメータデータから通信モード情報を編集
        /// </summary>
        private void setCommunicationModeFromParam()
        {
            try
            {
                // 通信モード
                this.communicationMode = (FlowType)this.paramData.ComDef;
                // VST対象デバイス
                this.vst = this.paramData.VST;
                // プログラム領域
                this.pArea = HexFileSaveSlotNo.Slot1;

                // データ領域
                if (this.DataMemorySize > 0)
                {
                    // Program area is always Slot1. Data and user areas get Slot1 only when the
                    // chosen signature reports a non-zero size; otherwise they get None, which the
                    // slot-string methods show as "-".
                    this.dArea = HexFileSaveSlotNo.Slot1;
                }
                else
                {
                    this.dArea = HexFileSaveSlotNo.None;
                }

                // ユーザ領域
                if (this.UserMemorySize > 0)
                {
                    this.uArea = HexFileSaveSlotNo.Slot1;
                }
                else
                {
                    this.uArea = HexFileSaveSlotNo.None;
                }

                // セキュリティビット
                this.LockBit = this.paramData.IsNewGenericBootInterface() ? FunctionSupportState.NotSupport : this.paramData.LockB;  //0917 0001
                // IDコード設定
                this.idFlg = this.paramData.ID;
                // Same parameter-file source for lock bit, ID flag and pull mode as
                // analyzeCommunicationMode.
                this.PullMode = this.paramData.PullMode;
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception)
                     || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", ex);
                }
            }
        }

        /// <summary>
        /// パラメータデータから上書書き機能情報を編集
        /// </summary>
        private void setGrobalParameterFromParam()
        {
            try
            {
                // 電圧値
                this.vdd = (VolTageType)this.paramData.VddDef;
                // VST対象電圧
                if (this.paramData.VST == FunctionSupportState.Support)
                {
                    // The VST target voltage is enabled only when the device supports VST and the
                    // default voltage value is exactly 80; anything else leaves it NotSupport.
                    if (this.paramData.VddDef == 80)
                    {
                        this.vstf = FunctionSupportState.Support;
                    }
                    else
                    {
                        this.vstf = FunctionSupportState.NotSupport;
                    }

                }
                else
                {
                    this.vstf = FunctionSupportState.NotSupport;
                }
                // 消去ベリファイ回数
                this.count = 0;
                // スタンドアロン動作ログ出力設定
                this.sa = StandAloneModeType.EPV;  //0925 0173
                // ボーレート
                this.bps = this.paramData.BpsDef;
                // 発振周波数
                this.clk = this.paramData.ClkDef;
                // 逓倍数
                this.mulNum = this.paramData.MulNum;
                // PLL1設定値　
                this.mul1 = this.paramData.Mul1Def;
                // PLL2設定値     //0917 0046
                this.mul2 = this.paramData.Mul2Def;
                // ライト単位
                this.wSize = (ushort)this.paramData.WSize;
                // VDD最低値
                this.vddMin = this.paramData.VddMin;
                // リセット時間
                this.resetTime = 0;
                // リセット時間下限
                this.resetTimeT = 0;
                // リセットディレイタイム
                this.resetDelayTime = 0;
                // リセットディレイタイム下限
                this.resetDelayTimeT = 0;
                // Fills all 16 ID code bytes with 0xFF.
                for (Int32 cLoop = 0; cLoop < this.id.Length; cLoop++)
                {
                    this.id[cLoop] = 0xFF;
                }
                // CP-20101222-1
                Array.Copy(this.paramData.AllEraseId, 0, this.allEraseId, 0, this.paramData.AllEraseId.Length);
                this.cmdOpt = CommandOptionsType.None;
                // Starts from no options and adds only ChecksumAfterProgram.
                this.cmdOpt = this.cmdOpt | CommandOptionsType.ChecksumAfterProgram;
                // ID authentication retry is off by default on this path.
                this.idr = IDRetryType.RetryOff;
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception)
                     || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    // Same wrapping rule as the other parse steps.
                    throw new ArgumentException("Analytical failure", "settingData", ex);
                }
            }
        }

        /// <summary>
        /// パラメータデータからシグネチャ情報を編集
        /// </summary>
        private void setSignatureFromParam()
        {
            try
            {
                Boolean isOK = false;

                // Takes the first signature whose program memory size is positive. Its index
                // becomes SigNo, which setBlockAddrFromParam later uses to pick the block table.
                for (int sigLoop = 0; sigLoop < this.paramData.Signature.Length; sigLoop++)
                {
                    if (this.paramData.Signature[sigLoop].PMEMSIZE > 0)
                    {
                        this.signature.Copy(this.paramData.Signature[sigLoop]);
                        this.SigNo = (byte)sigLoop;              
                        
                        if (this.paramData.Signature[sigLoop].DMEMSIZE > 0)
                        {
                            // Unsigned 16-bit arithmetic. With DSB 10 against 8, diff is 2, and
                            // DSB and DEB both drop by 2. With 5 against 8, diff wraps to 65533,
                            // and subtracting it still lands DSB on 8, because ushort arithmetic
                            // works modulo 65536.
                            UInt16 diff = (UInt16)(this.DSB - this.paramData.Signature[sigLoop].DSB);

                            this.DSB -= diff;
                            this.DEB -= diff;
                        }

                        isOK = true;
                        break;
                    }
                }

                if (isOK == false)
                {
                    // This ApplicationException is neither exactly Exception nor SystemException,
                    // so the catch below wraps it in an ArgumentException.
                    throw (new ApplicationException("not found sinature"));
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception)
                    || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", ex);
                }
            }
        }

        /// <summary>
        /// パラメータデータからパラメータ・ブロックテーブルを編集
        /// </summary>
        private void setParameterBlockTableFromParam()
        {
            try
            {
                // Same copy as analyzeParameterBlockTable, with the same length requirement on the
                // parameter arrays.
                Array.Copy(this.paramData.ParameterBlockTwm, 0, this.parameterBlockTwm, 0, PARAMETERBLOCK_TWM_COUNT);
                Array.Copy(this.paramData.ParameterBlockTwu, 0, this.parameterBlockTwu, 0, PARAMETERBLOCK_TWU_COUNT);
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception)
                     || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                else
                {
                    throw new ArgumentException("Analytical failure", "settingData", ex);
                }
            }
        }

        private void setBlockAddrFromParam()
        {
            // Replaces the blockAddr array with whatever GetEBlockAddr returns for the selected
            // signature's BATN value, instead of copying into the 512-entry buffer, so the array
            // length follows that method.
            this.blockAddr = paramData.GetEBlockAddr(paramData.Signature[signature.SigNo].BATN);
        }


        #endregion

	}
}
