/*
 * Holds one device setting record for a serial-programmed target and converts it to and from a
 * fixed-size byte image whose multi-byte fields are stored low byte first. A record is filled
 * either by AnalyzedData, which reads most fields from a setting-file image but takes the
 * parameter-file number, version, name, lock and ID flags and the timing tables from the linked
 * parameter file, or by AnalyzedDataFromParam, which builds defaults from the parameter file
 * alone. Signature values live in one SignatureRenesas object that many properties read and write
 * through. ToByteArray writes every field back at fixed offsets, computes the CRC, then adds the
 * SC mode byte and 32 SC bytes at 0x3E01. The Is... and Get...String methods answer capability and
 * display queries from the loaded flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Soldevan.StickWriter.HexFileManagement;

namespace Soldevan.StickWriter.Setup.Renesas
{
    /// <summary>
    /// 設定ファイル情報クラス
    /// </summary>
    internal class SETFileStandardSerialR32 : SETFileRenesas
    {
        /// <summary>ブロックアドレス保存領域インデックス</summary>
        private static readonly int INDEX_BLOCK_ADDRESS = 0x200;
        /// <summary>ブロックアドレス保存領域数 </summary>
        private static readonly int NUMBER_OF_BLOCK_ADDRESS = 0x100;
        /// <summary>リードプロテクト情報保存領域インデックス</summary>
        private static readonly int INDEX_LOCKBIT_INFO = 0x600;
        /// <summary>リードプロテクト情報保存領域数 </summary>
        private static readonly int NUMBER_OF_LOCKBIT_INFO = 0x100;
        /// <summary>リードプロテクト情報保存領域インデックス</summary>
        private static readonly int INDEX_LOCKBIT_INFO_ADDRESS = 0x800;
        /// <summary>リードプロテクト情報保存領域数 </summary>
        private static readonly int NUMBER_OF_LOCKBIT_INFO_ADDRESS = 0x100;

        #region フィールド
        /// <summary>設定モード版数格納用</summary>
        private ushort settingFileVersion;
        /// <summary>設定モードCRC数格納用</summary>
        private uint sCrc;
        /// <summary>パラメータファイルの機種差分情報に付けている番号格納用</summary>
        private uint pNo;
        /// <summary>パラメータファイルの版数格納用</summary>
        private ushort pVer;
        /// <summary>パラメータファイルの名称格納用</summary>
        private string pfName;
        /// <summary>設定モードファイルの名称格納用</summary>
        private string sfName;
        /// <summary>通信モード格納用</summary>
        private FlowType communicationMode;
        /// <summary>ベリファイスリーフステート仕様格納</summary>
        private FunctionSupportState vst;
        /// <summary>プログラム保存スリーフ格納用</summary>
        private HexFileSaveSlotNo pArea;
        /// <summary>データフラッシュ保存スリーフ格納用</summary>
        private HexFileSaveSlotNo dArea;
        /// <summary>ユーザーエリア保存スリーフ格納用</summary>
        private HexFileSaveSlotNo uArea;
        /// <summary>リードプロテクト格納用</summary>
        private FunctionSupportState lockB;
        /// <summary>IDフラッシュメモリ格納用</summary>
        private FunctionSupportState idFlg;
        /// <summary>Vdd端子電圧格納用</summary>
        private VolTageType vdd;
        /// <summary>フラッシュVDD格納用</summary>
        private FunctionSupportState vstf;        
        /// <summary>デバイス個体識別ログ格納用</summary>
        private byte count;
        /// <summary>スタンドアロンモード格納用</summary>
        private StandAloneModeType sa;
        /// <summary>通信転送レート格納用</summary>
        private uint bps;
        /// <summary>周波数格納用</summary>
        private ushort clk;
        /// <summary>リセット時に使用する動作クロック数格納用</summary>
        private byte mulNum;
        /// <summary>リセット時に使用する乗算数格納用</summary>
        private byte mul1;
        /// <summary>リセット時に使用する乗算数格納用</summary>
        private byte mul2;
        /// <summary>PF-Interface動作時のデータ転送単位格納用</summary>
        private ushort wSize;
        /// <summary>フラッシュメモリ書き込みができる最低電源電圧格納用</summary>
        private byte vddMin;
        /// <summary>リセットパルス幅 格納用</summary>
        private uint resetTime;
        /// <summary>リセットパルス幅 微少時間格納用</summary>
        private uint resetTimeT;
        /// <summary>リセット解除時間A 格納用</summary>
        private uint resetDelayTime;
        /// <summary>リセット解除時間A 微少時間格納用</summary>
        private uint resetDelayTimeT;
        /// <summary>オンボード用ID格納用</summary>
        private byte[] id;
        /// <summary>ID照合・全消去省略時のIDコード格納用</summary>
        private byte[] allEraseId;
        /// <summary>CHECKSUM取得方法格納用</summary>
        private CommandOptionsType cmdOpt;
        /// <summary>CHECKSUM取得方法格納用</summary>
        private IDRetryType idr;
        /// <summary>シグネチャ情報格納用</summary>
        private SignatureRenesas signature;
        /// <summary>全消去パラメータブロックの各時間格納用</summary>
        private uint[] parameterBlockTwm;
        /// <summary>単位時間あたりの消去、書込、ベリファイのデータ長格納用</summary>
        private uint[] parameterBlockTwu;
        /// <summary>ブロックアドレス格納用</summary>
        private uint[] blockAddr;
        /// <summary>リードプロテクト格納用</summary>
        private byte[] lockBitInfo;
        /// <summary>リードプロテクト格納用</summary>
        private uint[] lockBitAddress;

        /// <summary>
        /// Parameter file this record is tied to. Both construction paths set it before any
        /// parsing: AnalyzedData reads PNo, PVer, PFName, LockB, ID and both timing tables from it
        /// instead of from the byte image, so it must be non-null first.
        /// </summary>
        private PRMFileStandardSerialR32 paramData;

        #endregion

        /// <summary>設定ファイルバイナリ書き込みに使う設定モードファイル構造体メンバアイテム</summary>
        #region プロパティ
        /// <summary>
        /// 設定モードのファイル版数取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override ushort SettingFileVersion
        {
            // Loaded from two bytes at INDEX_SFVer on the byte path, or set to SETFile.SFVer on
            // the parameter path.
            get { return this.settingFileVersion; }
            set { this.settingFileVersion = value; }
        }

        /// <summary>
        /// 設定モードのファイルCRC取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override uint SCrc
        {
            // The stored value is not checked against the image on load, and ToByteArray replaces
            // it with a freshly computed CRC.
            get { return this.sCrc; }
            set { this.sCrc = value; }
        }

        /// <summary>
        /// 対応パラメータファイルのファイル番号取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override uint PNo
        {
            // On both load paths this comes from the parameter file; the bytes ToByteArray writes
            // at INDEX_PNO are not read back.
            get { return this.pNo; }
            set { this.pNo = value; }
        }

        /// <summary>
        /// パラメータファイルのファイル版数取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override ushort PVer
        {
            get { return this.pVer; }
            set { this.pVer = value; }
        }

        /// <summary>
        /// パラメータファイルの名称取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override string PfName
        {
            get { return this.pfName; }
            set { this.pfName = value; }
        }

        /// <summary>
        /// 設定モードファイルの名称取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override string SfName
        {
            get { return this.sfName; }
            set { this.sfName = value; }
        }

        /// <summary>
        /// 設定モードファイルの通信モード取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override FlowType Mode
        {
            // Stored as one byte at INDEX_MODE; GetCommunicationSpeed picks its unit from this
            // value.
            get { return this.communicationMode; }
            set { this.communicationMode = value; }
        }

        /// <summary>
        /// ベリファイスリーフステート仕様取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override FunctionSupportState Vst
        {
            get { return this.vst; }
            set { this.vst = value; }
        }

        /// <summary>
        /// プログラム保存スリーフ番号取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override HexFileSaveSlotNo ProgramArea
        {
            // Written as one byte; GetProgramFlashUseHexFileSlotString turns it into display text.
            get { return this.pArea; }
            set { this.pArea = value; }
        }

        /// <summary>
        /// データフラッシュ保存スリーフ番号取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override HexFileSaveSlotNo DataArea
        {
            get { return this.dArea; }
            set { this.dArea = value; }
        }

        /// <summary>
        /// ユーザーエリア保存スリーフ番号取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override HexFileSaveSlotNo UserArea
        {
            get { return this.uArea; }
            set { this.uArea = value; }
        }

        /// <summary>
        /// リードプロテクト使用可否取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override FunctionSupportState LockBit
        {
            // Filled from the parameter file's LockB on both load paths; IsLockBitDevice tests it.
            get { return this.lockB; }
            set { this.lockB = value; }
        }
        
        /// <summary>
        /// IDフラッシュメモリ使用可否取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override FunctionSupportState IDFlg
        {
            // Filled from the parameter file's ID on both load paths; several Is... methods test
            // it against NotSupport.
            get { return this.idFlg; }
            set { this.idFlg = value; }
        }

        /// <summary>
        /// Vdd端子電圧 取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override VolTageType Vdd
        {
            get { return this.vdd; }
            set { this.vdd = value; }
        }

        /// <summary>
        /// フラッシュVDD取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override FunctionSupportState Vstf
        {
            get { return this.vstf; }
            set { this.vstf = value; }
        }

        /// <summary>
        /// デバイス個体識別ログ取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override byte Count
        {
            // A zero here makes IsLog return false whatever the standalone mode is.
            get { return this.count; }
            set { this.count = value; }
        }

        /// <summary>
        /// スタンドアロンモード使用可否取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override StandAloneModeType Standalone
        {
            get { return this.sa; }
            set { this.sa = value; }
        }

        /// <summary>
        /// 通信転送レート取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override uint Baudrate
        {
            // Shown with a Hz or bps unit depending on Mode; written as four little-endian bytes.
            get { return this.bps; }
            set { this.bps = value; }
        }

        /// <summary>
        /// 周波数取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override ushort Clk
        {
            get { return this.clk; }
            set { this.clk = value; }
        }

        /// <summary>
        /// リセット時に使用する動作クロック数取得のための設定モードファイル構造体メンバ<see cref="MulNum"/> です
        /// </summary>
        public override byte MulNum
        {
            get { return this.mulNum; }
            set { this.mulNum = value; }
        }

        /// <summary>
        /// クロック数格納用 取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override byte Mul1
        {
            get { return this.mul1; }
            set { this.mul1 = value; }
        }

        /// <summary>
        /// 乗算数格納用 取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override byte Mul2
        {
            get { return this.mul2; }
            set { this.mul2 = value; }
        }        

        /// <summary>
        /// PF-Interface動作時のデータ転送単位取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override ushort WSize
        {
            get { return this.wSize; }
            set { this.wSize = value; }
        }

        /// <summary>
        /// フラッシュメモリ書き込みができる最低電源電圧取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public byte VddMin
        {
            get { return this.vddMin; }
            set { this.vddMin = value; }
        }

        /// <summary>
        /// リセットパルス幅 取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override uint RTime
        {
            get { return this.resetTime; }
            set { this.resetTime = value; }
        }

        /// <summary>
        /// リセットパルス幅 微少時間取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override uint RTimeT
        {
            get { return this.resetTimeT; }
            set { this.resetTimeT = value; }
        }

        /// <summary>
        /// リセット解除時間A取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override uint RdTime
        {
            get { return this.resetDelayTime; }
            set { this.resetDelayTime = value; }
        }

        /// <summary>
        /// リセット解除時間A微少時間取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override uint RdTimeT
        {
            get { return this.resetDelayTimeT; }
            set { this.resetDelayTimeT = value; }
        }

        /// <summary>
        /// オンボード用ID取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public override byte[] Id
        {
            // Returns the owned array itself, so callers that change its elements change what
            // ToByteArray writes.
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// ID照合・全消去省略時のID取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        protected override byte[] AllEraseId
        {
            get { return this.allEraseId;}
            set { this.allEraseId = value; }
        }

        /// <summary>
        /// 送信オプションコマンドの11～15バイト目に書くデータ取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public CommandOptionsType Co
        {
            get { return this.cmdOpt; }
            set { this.cmdOpt = value; }
        }

        /// <summary>
        /// ブートオプションバイトのリトライ数取得のための設定モードファイル構造体メンバアイテムです
        /// </summary>
        public IDRetryType IDr
        {
            get { return this.idr; }
            set { this.idr = value; }
        }

        /// <summary>
        /// デバイス名取得のための設定モードファイル構造体メンバアイテムです。
        /// </summary>
        public override string DeviceName
        {
            // This property and the signature-backed ones after it read and write the shared
            // signature object, so the values stay in step with GetSigneture and ToByteArray.
            get { return signature.DeviceName; }
            set { signature.DeviceName = value; }
        }

        /// <summary>
        /// Programメモリバイトサイズ取得のための設定モードファイル構造体メンバアイテム
        /// </summary>
        public override uint ProgramMemorySize
        {
            // setSignatureFromParam picks the first parameter signature whose program size is
            // above zero.
            get { return signature.PMEMSIZE; }
            set { signature.PMEMSIZE = value; }
        }

        /// <summary>
        /// Programメモリ開始アドレス取得のための設定モードファイル構造体メンバアイテム
        /// </summary>
        public override uint ProgramStartAddress
        {
            get { return signature.PSADD; }
            set { signature.PSADD = value; }
        }

        /// <summary>
        /// Programメモリ終了アドレス取得のための設定モードファイル構造体メンバアイテム
        /// </summary>
        public override uint ProgramEndAddress
        {
            get { return signature.PEADD; }
            set { signature.PEADD = value; }
        }

        /// <summary>
        /// Programチェックサムリバース値取得のための設定モードファイル構造体メンバアイテム
        /// </summary>
        public override uint ProgramCheckSumRev
        {
            get { return signature.PSUM; }
            set { signature.PSUM = value; }
        }

        /// <summary>
        /// Dataメモリバイトサイズ取得のための設定モードファイル構造体メンバアイテム
        /// </summary>
        public override uint DataMemorySize
        {
            get { return signature.DMEMSIZE; }
            set { signature.DMEMSIZE = value; }
        }

        /// <summary>
        /// Data開始アドレス取得のための設定モードファイル構造体メンバアイテム
        /// </summary>
        public override uint DataStartAddress
        {
            get { return signature.DSADD; }
            set { signature.DSADD = value; }
        }

        /// <summary>
        /// Data終了アドレス取得のための設定モードファイル構造体メンバアイテム
        /// </summary>
        public override uint DataEndAddress
        {
            get { return signature.DEADD; }
            set { signature.DEADD = value; }
        }

        /// <summary>
        /// Dataチェックサムリバース値取得のための設定モードファイル構造体メンバアイテム
        /// </summary>
        public override uint DataCheckSumRev
        {
            get { return signature.DSUM; }
            set { signature.DSUM = value; }
        }

        /// <summary>
        /// ID開始アドレス取得のための設定モードファイル構造体メンバアイテム
        /// </summary>
        public override uint IdAddress
        {
            get { return signature.IDADD; }
            set { signature.IDADD = value; }
        }

        /// <summary>
        /// シグネチャ管理No.取得のための設定モードファイル構造体メンバアイテム
        /// </summary>
        public override byte SigNo
        {
            get { return signature.SigNo; }
            set { signature.SigNo = value; }
        }

        /// <summary>
        /// Programスタートブロック番号取得のための設定モードファイル構造体メンバアイテム
        /// </summary>
        public UInt16 PSB
        {
            // Block-number properties are UInt16, but the image stores each as one byte, so only
            // values 0 to 255 survive a write and reread.
            get { return signature.PSB; }
            set { signature.PSB = value; }
        }

        /// <summary>
        /// Programエンドブロック番号取得のための設定モードファイル構造体メンバアイテム
        /// </summary>
        public UInt16 PEB
        {
            get { return signature.PEB; }
            set { signature.PEB = value; }
        }

        /// <summary>
        /// Dataスタートブロック番号取得のための設定モードファイル構造体メンバアイテム
        /// </summary>
        public UInt16 DSB
        {
            get { return signature.DSB; }
            set { signature.DSB = value; }
        }

        /// <summary>
        /// Dataエンドブロック番号取得のための設定モードファイル構造体メンバアイテム
        /// </summary>
        public UInt16 DEB
        {
            get { return signature.DEB; }
            set { signature.DEB = value; }
        }

        /// <summary>
        /// ユーザーエリアスタートブロック番号取得のための設定モードファイル構造体メンバアイテム
        /// </summary>
        public UInt16 USB
        {
            get { return signature.USB; }
            set { signature.USB = value; }
        }

        /// <summary>
        /// ユーザーエリアエンドブロック番号取得のための設定モードファイル構造体メンバアイテム
        /// </summary>
        public UInt16 UEB
        {
            get { return signature.UEB; }
            set { signature.UEB = value; }
        }

        /// <summary>
        /// 動作エリア指定取得のための設定モードファイル構造体メンバアイテム
        /// </summary>
        public OperationAreaType MOD
        {
            get { return signature.MOD; }
            set { signature.MOD = value; }
        }

        /// <summary>
        /// ユーザーエリア総バイトサイズデータ取得のための設定モードファイル構造体メンバアイテム
        /// </summary>
        public override uint UserMemorySize
        {
            get { return signature.UMEMSIZE; }
            set { signature.UMEMSIZE = value; }
        }

        /// <summary>
        /// ユーザーエリア開始アドレスアドレス取得のための設定モードファイル構造体メンバアイテム
        /// </summary>
        public override uint UserStartAddress
        {
            get { return signature.USADD; }
            set { signature.USADD = value; }
        }

        /// <summary>
        /// ユーザーエリア終了アドレスアドレス取得のための設定モードファイル構造体メンバアイテム
        /// </summary>
        public override uint UserEndAddress
        {
            get { return signature.UEADD; }
            set { signature.UEADD = value; }
        }

        /// <summary>
        /// デバイスコード取得のための設定モードファイル構造体メンバアイテム
        /// </summary>
        public UInt32 DeviceCode
        {
            get { return signature.DevCode; }
            set { signature.DevCode = value; }
        }

        /// <summary>
        /// 全消去パラメータブロックの各時間取得のための設定モードファイル構造体メンバ<see cref="ParameterBlockTwm"/> です
        /// </summary>
        public override UInt32[] ParameterBlockTwm
        {
            // Read-only property, but the array reference is returned, so its elements can still
            // be changed; both load paths fill it with PARAMETERBLOCK_TWM_COUNT entries copied
            // from the parameter file.
            get { return this.parameterBlockTwm; }
        }

        /// <summary>
        /// 単位時間あたりの消去、書込、ベリファイのデータ長取得のための設定モードファイル構造体メンバ<see cref="ParameterBlockTwu"/> です
        /// </summary>
        public override UInt32[] ParameterBlockTwu
        {
            // Same as ParameterBlockTwm: elements are copied from the parameter file on load and
            // written by ToByteArray without scaling.
            get { return this.parameterBlockTwu; }
        }

        /// <summary>
        /// ブロックアドレスの取得のための設定モードファイル構造体メンバ<see cref="BlockAddr"/> です
        /// </summary>
        public UInt32[] BlockAddr
        {
            // The setter replaces the array outright; analyzeBlockAddr and ToByteArray index
            // entries 0 to 255 of whatever array is held here.
            get { return this.blockAddr; }
            set { this.blockAddr = value; }
        }

        /// <summary>
        /// リードプロテクト情報の取得のための設定モードファイル構造体メンバ<see cref="LockBitInfo"/> です
        /// </summary>
        public byte[] LockBitInfo
        {
            // ToByteArray copies 256 bytes from this array, so a replacement must hold at least
            // that many.
            get { return this.lockBitInfo; }
            set { this.lockBitInfo = value; }
        }

        /// <summary>
        /// リードプロテクト情報の取得のための設定モードファイル構造体メンバ<see cref="LockBitAddress"/> です
        /// </summary>
        public UInt32[] LockBitAddress
        {
            // ToByteArray reads entries 0 to 255 from this array.
            get { return this.lockBitAddress; }
            set { this.lockBitAddress = value; }
        }

        #endregion

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        private SETFileStandardSerialR32()
        {
            // 領域の個数を保持するので、明示的にこの位置で領域確保を行う
            this.id = new byte[ID_LENGTH];
            // ID and all-erase ID buffers take their lengths from base-class constants; parsing
            // and writing copy exactly these lengths, so the arrays' sizes decide how many bytes
            // move.
            this.allEraseId = new byte[ALLEID_LENGTH];
            // Created here so every signature-backed property works even when AnalyzedData returns
            // early on null input.
            this.signature = new SignatureRenesas();
            // The timing tables get their final values later through Array.Copy with these same
            // counts.
            this.parameterBlockTwm = new uint[PARAMETERBLOCK_TWM_COUNT];
            this.parameterBlockTwu = new uint[PARAMETERBLOCK_TWU_COUNT];
            // 256 addresses at 4 bytes each fill offsets 0x200 to 0x5FF, ending exactly where the
            // lock-bit info region at 0x600 starts.
            this.blockAddr = new uint[NUMBER_OF_BLOCK_ADDRESS];
            // 256 single bytes, stored at offsets 0x600 to 0x6FF.
            this.lockBitInfo = new byte[NUMBER_OF_LOCKBIT_INFO];
            // 256 four-byte entries, stored at offsets 0x800 to 0xBFF.
            this.lockBitAddress = new uint[NUMBER_OF_LOCKBIT_INFO_ADDRESS];

            // Default only: the byte path replaces it with the stored flag and the parameter path
            // sets false, so it stays true only when AnalyzedData returns early on null input.
            this.scMode = true;
        }

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <param name="paramData">パラメータファイル情報</param>
        /// <param name="settingData">設定モードファイル情報</param>
        internal SETFileStandardSerialR32(PRMFileStandardSerialR32 paramData, byte[] settingData)
            : this()
        {
            // Must be assigned before AnalyzedData runs, because the byte parser pulls several
            // fields from it.
            this.paramData = paramData;

            // Parses the image right away, so a malformed image makes the constructor throw,
            // mostly as ArgumentException with the cause attached as inner exception.
            this.AnalyzedData(settingData);
        }

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <param name="paramData">パラメータファイル情報</param>
        /// <param name="settingName">設定モードファイル名</param>
        internal SETFileStandardSerialR32(AbstractParameterFile paramData, string settingName)
            : this()
        {
            // The parameter file is stored inside AnalyzedDataFromParam through an as-cast, not
            // here.
            this.AnalyzedDataFromParam(paramData, settingName);
        }

 /// <summary>
        /// 設定モードファイル通信モードのテキストを取得するメソッドです。
        /// </summary>
        /// <returns>通信モードの文字列</returns>
        public override string GetModeString()
        {
            // Enum.GetName returns null when the stored byte matches no FlowType member, which can
            // happen because the byte is cast without checking.
            return Enum.GetName(typeof(FlowType), communicationMode);
        }

        /// <summary>
        /// 設定モードの供給クロック値のテキストを取得するメソッドです。
        /// </summary>
        /// <returns>供給クロック値の文字列</returns>
        public override string GetSupplyOscillatorString()
        {
            // 値なし
            return "-";
        }

        /// <summary>
        /// 設定モードの動作エリア指定のテキストを取得するメソッドです。
        /// </summary>
        /// <returns>動作エリア指定文字列</returns>
        public override string GetOperationModeString()
        {
            // Chip mode is shown as the area name alone, with no address range.
            if (this.MOD == OperationAreaType.Chip)
            {
                return Enum.GetName(typeof(OperationAreaType), this.MOD);
            }

            StringBuilder strMode = new StringBuilder();

            strMode.Append(Enum.GetName(typeof(OperationAreaType), this.MOD));

            // With ProgramStartAddress 0x00FF8000, "X8" gives "00FF8000" and the insert gives
            // "00FF 8000"; the space always falls before the last four hex digits.
            string strTime = this.ProgramStartAddress.ToString("X8");
            string strStartAddr = strTime.Insert(strTime.Length - 4, " ");

            strTime = this.ProgramEndAddress.ToString("X8");
            string strEndAddr = strTime.Insert(strTime.Length - 4, " ");

            // The order follows the first two block addresses: if they rise, the range reads start
            // to end, otherwise end to start, for example "Block 0000 FFFF - 0000 0000".
            if (this.BlockAddr[0] < this.BlockAddr[1])
            {
                strMode.AppendFormat(" {0} - {1}", strStartAddr, strEndAddr);
            }
            else
            {
                strMode.AppendFormat(" {0} - {1}", strEndAddr, strStartAddr);
            }
            return strMode.ToString();
        }

        /// <summary>
        /// 設定モードの転送レートのテキストを取得するメソッドです。
        /// </summary>
        /// <returns>転送レートの文字列</returns>
        public override string GetCommunicationSpeed()
        {
            StringBuilder strCommunicationSpeed = new StringBuilder();
            // Mode1 treats the stored value as a clock and labels it Hz; every other mode labels
            // it bps, for example 115200 becomes "115,200 bps" under a culture that groups with
            // commas.
            if (this.Mode == FlowType.Mode1)
            {
                strCommunicationSpeed.Append(this.bps.ToString("#,##0"));

                strCommunicationSpeed.Append(" Hz");
            }
            else
            {
                strCommunicationSpeed.Append(this.bps.ToString("#,##0"));
                strCommunicationSpeed.Append(" bps");
            }
            return strCommunicationSpeed.ToString();
        }

        /// <summary>
        /// 設定モードのプログラム保存スリーフ情報のテキストを取得するメソッドです。
        /// </summary>
        /// <returns>プログラム保存スリーフ情報の文字列</returns>
        public override string GetProgramFlashUseHexFileSlotString()
        {
            StringBuilder strFlashHexSlot = new StringBuilder();
            // A program slot of None is shown as "-".
            if (this.pArea == HexFileSaveSlotNo.None)
            {
                strFlashHexSlot.Append("-");
            }
            else
            {
                // Slot numbers show one higher than their byte value, so a slot whose byte value
                // is 0 appears as "Hex File 1".
                int num = (byte)this.pArea + 1;
                strFlashHexSlot.Append("Hex File " + num.ToString());
            }
            return strFlashHexSlot.ToString();
        }

        /// <summary>
        /// 設定モードのデータフラッシュ保存スリーフ情報のテキストを取得するメソッドです。
        /// </summary>
        /// <returns>データフラッシュ保存スリーフ情報の文字列</returns>
        public override string GetDataFlashUseHexFileSlotString()
        {
            StringBuilder strE2FlashHexSlot = new StringBuilder();
            // Same rule as the program slot: None gives "-", otherwise the slot byte plus one.
            if (this.dArea == HexFileSaveSlotNo.None)
            {
                strE2FlashHexSlot.Append("-");
            }
            else
            {
                int num = (byte)this.dArea + 1;
                strE2FlashHexSlot.Append("Hex File " + num.ToString());
            }
            return strE2FlashHexSlot.ToString();
        }

        /// <summary>
        /// 設定モードのユーザーフラッシュ保存スリーフ情報のテキストを取得するメソッドです。
        /// </summary>
        /// <returns>ユーザーフラッシュ保存スリーフ情報の文字列</returns>
        public override string GetUserFlashUseHexFileSlotString()
        {
            StringBuilder strE2FlashHexSlot = new StringBuilder();
            // Always reports "None", whatever uArea holds.
            strE2FlashHexSlot.Append("None");
            return strE2FlashHexSlot.ToString();
        }

        /// <summary>
        /// 設定モードのデバイス識別IDフラッシュの読み出し可否状態をの判定するメソッドです
        /// </summary>
        /// <returns>設定モードのデバイス識別IDフラッシュの読み出し可否状態</returns>
        /// <remarks>
        /// <para>[備考]</para>
        /// 不使用時はfalseを返します。
        /// </remarks>
        public override bool IsReadableDevice()
        {
            // Only the exact value NotSupport gives false; any other ID flag, including a byte
            // outside the named members, gives true.
            if (idFlg == FunctionSupportState.NotSupport)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 設定モードのデバイス個体識別ログを取得するメソッドです。
        /// </summary>
        /// <returns>設定モードのデバイス個体識別ログ</returns>
        /// <remarks>
        /// <para>[返却値]</para>
        /// <para>trueの場合、新規の機種情報はログ台帳のオリジナルの機種情報に無いことを表します。</para>
        /// <para>falseの場合、新規の機種情報はログ台帳のオリジナルの機種情報に有ることを表します。</para>
        /// </remarks>
        public override bool IsLog()
        {
            // Logging applies only when count is above zero and standalone mode is above NoOperation.
            if ((this.count > 0) && (this.sa > StandAloneModeType.NoOperation))
            {
                // For example count 3 with sa equal to NoOperation gives false; a record built
                // from parameters has count 0, so it never logs until count is changed.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 設定モードのベリファイ実行可否を判定するメソッドです。
        /// </summary>
        /// <returns>設定モードのベリファイ実行可否状態 (使用時：true / 未使用時：false)</returns>
        /// <remarks>
        /// <para>[備考]</para>
        /// 不使用時はfalseを返します。
        /// </remarks>
        public override bool IsVerifiableDevice()
        {
            // Verify ability is decided by the same ID-flag test as IsReadableDevice, not by vst.
            if (this.idFlg == FunctionSupportState.NotSupport)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 設定モードのオプションバイト設定の実行可否状態を判定するメソッドです
        /// </summary>
        /// <returns>設定モードのオプションバイト設定の実行可否(実行可：true / 実行不可：false)</returns>
        /// <remarks>
        /// <para>[備考]</para>
        /// 不使用時はfalseを返します。
        /// </remarks>
        public override Boolean IsSecurableDevice()
        {
            // 現デバイスにオプションバイト機能がない為、常にfalse
            return false;
        }

        /// <summary>
        /// 設定モードのリードプロテクト機能使用可否状態を判定するメソッドです
        /// </summary>
        /// <returns>設定モードのリードプロテクト使用可否状態</returns>
        /// <remarks>
        /// <para>[備考]</para>
        /// 不使用時はfalseを返します。
        /// </remarks>
        public override bool IsLockBitDevice()
        {
            // The lock flag comes from the parameter file on both load paths, so this answer
            // depends on the parameter file alone.
            if (this.LockBit == FunctionSupportState.NotSupport)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 設定モードの署名検証の実行可否状態を判定するメソッドです
        /// </summary>
        /// <returns>設定モードの署名検証の実行可否(実行可：true / 実行不可：false)</returns>
        /// <remarks>
        /// <para>[備考]</para>
        /// 署名検証機能の有無に関わらず常にfalseを返します。
        /// </remarks>
        public override bool IsSignatureDevice()
        {
            // 本プログラマには署名管理機能が無い為、常にfalse
            return false;
        }

        /// <summary>
        /// 設定モードのブランクチェックの実行可否状態を状態を判定するメソッドです
        /// </summary>
        /// <returns>設定モードのブランクチェックの可能可(実行可：true / 実行不可：false)</returns>
        /// <remarks>
        /// <para>[備考]</para>
        /// 消去不可の場合はfalseを返します。
        /// </remarks>
        public override Boolean IsBlankDevice()
        {
            // Blank check uses the same ID-flag test as IsReadableDevice.
            if (this.idFlg == FunctionSupportState.NotSupport)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 設定モードのプログラミングコマンドの実行可否状態を状態を判定するメソッドです
        /// </summary>
        /// <returns>設定モードのプログラミングコマンドの実行可否状態</returns>
        /// <remarks>
        /// <para>[備考]</para>
        /// 不使用時はfalseを返します。
        /// </remarks>
        public override bool IsProgramDevice()
        {
            // 本プログラムではプログラマコマンド(0x90)無いため、常にfalse
            return false;
        }

        /// <summary>
        /// 設定モードのチェックサムの実行可否状態を状態を判定するメソッドです
        /// </summary>
        /// <returns>設定モードのチェックサムの実行可否状態</returns>
        /// <remarks>
        /// <para>[備考]</para>
        /// 不使用時はfalseを返します。
        /// </remarks>
        public override bool IsCheckSumDevice()
        {
            // Checksum ability uses the same ID-flag test as IsReadableDevice.
            if (this.idFlg == FunctionSupportState.NotSupport)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// セット時の設定モードのIDフラグ登録確認判定するメソッドです
        /// </summary>
        /// <returns>セット時の設定モードのIDフラグ登録確認(非対象:false / 対象:ture)</returns>
        /// <remarks>
        /// <para>ベリファイ、ブランクチェック、チェックサムの対応を行う際に真偽値を用いて処理の是非判定に使用します</para>
        /// <para>[返却値]</para>
        /// <para>trueの場合、対象となります。</para>
        /// <para>falseの場合、非対象となります。</para>
        /// </remarks>
        public bool IsIDFlg()
        {
            // Public form of the ID-flag test shared by the read, verify, blank-check and checksum
            // queries.
            if (this.idFlg == FunctionSupportState.NotSupport)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// スタンドアロンモードデータを取得するメソッドです。
        /// </summary>
        /// <returns>スタンドアロンモードデータ</returns>
        /// <remarks>
        /// <para>[返却値]</para>
        /// true  : 有効
        /// false : 無効
        /// </remarks>
        public override StandAloneModeType GetStandAloneMode()
        {
            // Returns the StandAloneModeType value held in sa through the Standalone property.
            return Standalone;
        }

        /// <summary>
        /// シグネチャ情報取得するメソッドです。
        /// </summary>
        /// <returns>シグネチャ情報</returns>
        public override SignatureRenesas GetSigneture()
        {
            // Returns the live signature object, not a copy, so changes made through it appear in
            // every signature-backed property and in ToByteArray.
            return signature;
        }

        /// <summary>
        /// 解析を行うメソッドです。
        /// </summary>
        /// <param name="settingData">設定モードファイル情報</param>
        /// <remarks>
        ///     settingData[44] は 詳細パラメータの追加ファイル１件分の情報なので
        ///     この説明の仕様は無し。
        ///     詳細パラメータの追加ファイルの末尾の次に
        ///     1 ... オプションバイト情報を保存するモードあり
        ///     0 ... オプションバイト情報を保存するモード無し
        /// </remarks>
        public override void AnalyzedData(byte[] settingData)
        {
            // On null the record keeps its constructor state: zeroed arrays, null names and scMode
            // true.
            if (settingData == null)
            {
                return;
            }

            // Each step reads fixed offsets, so the image must be long enough for every one of
            // them.
            analyzeSettingFileInformation(settingData);
            analyzeSignature(settingData);
            analyzeCommunicationMode(settingData);
            analyzeGrobalParameter(settingData);
            analyzeParameterBlockTable(settingData);
            // These three block and lock-bit steps have no try/catch, so a short image raises
            // BitConverter's or the array's own exception instead of the wrapped ArgumentException
            // the earlier steps produce.
            analyzeBlockAddr(settingData);
            analyzeLockBit(settingData);
            analyzeLockBitAddress(settingData);

            // Only a byte of exactly 0x01 turns SC mode on; any other value turns it off.
            this.scMode = (0x01 == settingData[SC_MODE_INDEX]);

            // The 32 SC bytes occupy offsets 0x3E01 to 0x3E20, so the image must hold at least
            // 0x3E21 bytes or Array.Copy throws.
            byte[] scByte = new byte[32];
            System.Array.Copy(settingData, 0x3E01, scByte, 0, scByte.Length);
            this.SetScByte(scByte);
        }

       /// <summary>
        /// 解析を行うメソッドです。
        /// </summary>
        /// <param name="paramData">パラメータ</param>
        /// <param name="settingName">設定モードファイル名</param>
        public override void AnalyzedDataFromParam(AbstractParameterFile paramData, string settingName)
        {
            // The as-cast gives null for any other parameter-file type; the first setter then
            // fails with a NullReferenceException, which is wrapped and rethrown as
            // ArgumentException.
            this.paramData = paramData as PRMFileStandardSerialR32;

            setSettingFileInformationFromParam(settingName);
            // The signature is set before the communication settings because
            // setCommunicationModeFromParam chooses data and user slots from the signature's
            // memory sizes, and setBlockAddrFromParam uses the SigNo chosen here.
            setSignatureFromParam();
            setCommunicationModeFromParam();
            setGrobalParameterFromParam();
            setParameterBlockTableFromParam();
            // This path leaves lockBitInfo and lockBitAddress as they were, which is all zeroes on
            // a freshly built record.
            setBlockAddrFromParam();

            // Records built from parameters are always saved with SC mode off.
            this.scMode = false;
        }
        
        /// <summary>
        /// 構造体データをバイナリ情報に変換するメソッドです。
        /// </summary>
        /// <returns>設定モードファイル情報</returns>
        public override byte[] ToByteArray()
        {
            // Bytes not written below stay zero, which also pads the names and gives the device
            // name its terminator.
            byte[] settingfileByte = new byte[SETTINGFILE_BINARY_SIZE];

            // Multi-byte fields are written low byte first by shifting, for example a version of
            // 0x0102 becomes the bytes 02 01.
            settingfileByte[INDEX_SFVer] = (byte)settingFileVersion;
            settingfileByte[INDEX_SFVer + 1] = (byte)(settingFileVersion >> 8);

            // These bytes hold the previous CRC only until the new CRC is written near the end of
            // this method.
            settingfileByte[INDEX_SCRC] = (byte)sCrc;
            settingfileByte[INDEX_SCRC + 1] = (byte)(sCrc >> 8);
            settingfileByte[INDEX_SCRC + 2] = (byte)(sCrc >> 16);
            settingfileByte[INDEX_SCRC + 3] = (byte)(sCrc >> 24);

            settingfileByte[INDEX_PNO] = (byte)pNo;
            settingfileByte[INDEX_PNO + 1] = (byte)(pNo >> 8);
            settingfileByte[INDEX_PNO + 2] = (byte)(pNo >> 16);
            settingfileByte[INDEX_PNO + 3] = (byte)(pNo >> 24);

            settingfileByte[INDEX_PVER] = (byte)pVer;
            settingfileByte[INDEX_PVER + 1] = (byte)(pVer >> 8);

            // ASCII turns each non-ASCII character into '?'; the bytes are copied at their own
            // length, so the encoded name must fit before the next field.
            byte[] bName = System.Text.Encoding.ASCII.GetBytes(pfName);
            Buffer.BlockCopy(bName, 0, settingfileByte, INDEX_PFNAME, bName.Length);

            System.Text.Encoding e = System.Text.Encoding.GetEncoding("Shift_JIS");
            // Shift_JIS can use two bytes per character, so the byte count can exceed the
            // character count; the reader stops at the first zero byte within SFNAME_LENGTH.
            bName = e.GetBytes(sfName);
            Buffer.BlockCopy(bName, 0, settingfileByte, INDEX_SFNAME, bName.Length);

            // Enum fields are written as single bytes and cast straight back on load.
            settingfileByte[INDEX_MODE] = (Byte)communicationMode;

            settingfileByte[INDEX_VST] = (Byte)vst;

            settingfileByte[INDEX_PAREA] = (Byte)pArea;
            settingfileByte[INDEX_DAREA] = (Byte)dArea;
            settingfileByte[INDEX_UAREA] = (Byte)uArea;

            settingfileByte[INDEX_LOCKB] = (Byte)lockB;
            settingfileByte[INDEX_ID_FLG] = (Byte)idFlg;

            settingfileByte[INDEX_VDD] = (Byte)vdd;

            settingfileByte[INDEX_VSTF] = (Byte)vstf;

            // The count byte is written as is.
            settingfileByte[INDEX_COUNT] = count;

            settingfileByte[INDEX_SA] = (Byte)sa;

            // The rate is written as four low-first bytes, for example 115200 (0x0001C200) becomes
            // 00 C2 01 00.
            settingfileByte[INDEX_BPS] = (Byte)bps;
            settingfileByte[INDEX_BPS + 1] = (Byte)(bps >> 8);
            settingfileByte[INDEX_BPS + 2] = (Byte)(bps >> 16);
            settingfileByte[INDEX_BPS + 3] = (Byte)(bps >> 24);
            settingfileByte[INDEX_CLK] = (Byte)clk;
            settingfileByte[INDEX_CLK + 1] = (Byte)(clk >> 8);
            settingfileByte[INDEX_MULNUM] = mulNum;
            settingfileByte[INDEX_MUL1] = mul1;
            settingfileByte[INDEX_MUL2] = mul2;
            settingfileByte[INDEX_WSIZE] = (Byte)wSize;
            settingfileByte[INDEX_WSIZE + 1] = (Byte)(wSize >> 8);
            settingfileByte[INDEX_VDDMIN] = vddMin;

            // The reset pulse and delay times are written as four low-first bytes each; the
            // parameter path sets all four to zero.
            settingfileByte[INDEX_RTIME] = (Byte)resetTime;
            settingfileByte[INDEX_RTIME + 1] = (Byte)(resetTime >> 8);
            settingfileByte[INDEX_RTIME + 2] = (Byte)(resetTime >> 16);
            settingfileByte[INDEX_RTIME + 3] = (Byte)(resetTime >> 24);
            settingfileByte[INDEX_RTIMET] = (Byte)resetTimeT;
            settingfileByte[INDEX_RTIMET + 1] = (Byte)(resetTimeT >> 8);
            settingfileByte[INDEX_RTIMET + 2] = (Byte)(resetTimeT >> 16);
            settingfileByte[INDEX_RTIMET + 3] = (Byte)(resetTimeT >> 24);

            settingfileByte[INDEX_RDTIME] = (Byte)resetDelayTime;
            settingfileByte[INDEX_RDTIME + 1] = (Byte)(resetDelayTime >> 8);
            settingfileByte[INDEX_RDTIME + 2] = (Byte)(resetDelayTime >> 16);
            settingfileByte[INDEX_RDTIME + 3] = (Byte)(resetDelayTime >> 24);
            settingfileByte[INDEX_RDTIMET] = (Byte)resetDelayTimeT;
            settingfileByte[INDEX_RDTIMET + 1] = (Byte)(resetDelayTimeT >> 8);
            settingfileByte[INDEX_RDTIMET + 2] = (Byte)(resetDelayTimeT >> 16);
            settingfileByte[INDEX_RDTIMET + 3] = (Byte)(resetDelayTimeT >> 24);

            // Both ID arrays are copied at their full lengths, fixed at construction.
            Array.Copy(this.id, 0, settingfileByte, INDEX_ID, this.id.Length);
            Array.Copy(this.AllEraseId, 0, settingfileByte, INDEX_ALL_ERASE_ID, this.allEraseId.Length);

            // The option flags are stored as one byte, so only the low eight flag bits survive.
            settingfileByte[INDEX_CO] = (byte)cmdOpt;
            settingfileByte[INDEX_IDR] = (Byte)idr;

            // The name is encoded at its character count with no explicit terminator; the zeroed
            // buffer ends it when it is shorter than the field.
            System.Text.Encoding.ASCII.GetBytes(this.signature.DeviceName, 0, this.signature.DeviceName.Length, settingfileByte, INDEX_DeviceName);
            // BitConverter follows the machine's byte order; on little-endian hardware this
            // matches the shifted fields and the BitConverter reads in analyzeSignature.
            Array.Copy(BitConverter.GetBytes(this.signature.PMEMSIZE), 0, settingfileByte, INDEX_PMEMSIZE, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.PSADD), 0, settingfileByte, INDEX_PSADD, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.PEADD), 0, settingfileByte, INDEX_PEADD, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.PSUM), 0, settingfileByte, INDEX_PSUM, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.DMEMSIZE), 0, settingfileByte, INDEX_DMEMSIZE, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.DSADD), 0, settingfileByte, INDEX_DSADD, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.DEADD), 0, settingfileByte, INDEX_DEADD, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.DSUM), 0, settingfileByte, INDEX_DSUM, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.IDADD), 0, settingfileByte, INDEX_IDADD, 4);
            settingfileByte[INDEX_SIGNO] = this.signature.SigNo;
            // Each block number is cut to its low byte, matching the single-byte read on load.
            settingfileByte[INDEX_PSB] = (byte)this.signature.PSB;
            settingfileByte[INDEX_PEB] = (byte)this.signature.PEB;
            settingfileByte[INDEX_DSB] = (byte)this.signature.DSB;
            settingfileByte[INDEX_DEB] = (byte)this.signature.DEB;
            settingfileByte[INDEX_USB] = (byte)this.signature.USB;
            settingfileByte[INDEX_UEB] = (byte)this.signature.UEB;
            settingfileByte[INDEX_MOD] = (byte)this.signature.MOD;
            Array.Copy(BitConverter.GetBytes(this.signature.UMEMSIZE), 0, settingfileByte, INDEX_UMEMSIZE, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.USADD), 0, settingfileByte, INDEX_USADD, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.UEADD), 0, settingfileByte, INDEX_UEADD, 4);
            Array.Copy(BitConverter.GetBytes(this.signature.DevCode), 0, settingfileByte, INDEX_DEVCODE, 4);

            // 全消去パラメータブロックの各時間情報格納
            Sg2Time time = new Sg2Time();
            // Erase times are multiplied by 1000 before conversion; in an unchecked context values
            // above 4294967 wrap. Entry i lands at INDEX_TWM + i * 4, so entry 2 starts 8 bytes
            // in, and the same Sg2Time object is reused for each entry.
            for (int i = 0; i < this.parameterBlockTwm.Length; i++)
            {
                Sg2Time.GetSg2TimeValue(this.parameterBlockTwm[i] * 1000, time);

                Array.Copy(Sg2Time.ToByteArray(time), 0, settingfileByte, INDEX_TWM + i * 4, 4);
            }

            // 単位時間あたりの消去、書込、ベリファイのデータ情報格納
            for (int i = 0; i < this.parameterBlockTwu.Length; i++)
            {
                // Data-length values are converted without scaling, each filling 4 bytes at
                // INDEX_TWU + i * 4.
                Sg2Time.GetSg2TimeValue(this.parameterBlockTwu[i], time);

                Array.Copy(Sg2Time.ToByteArray(time), 0, settingfileByte, INDEX_TWU + i * 4, 4);
            }
           
            // Block addresses are written from the blockAddr field, which must hold at least
            // NUMBER_OF_BLOCK_ADDRESS (256) entries or the loop throws.
            byte[] strBAddr;
            // Entry i fills offsets 0x200 + 4i to 0x203 + 4i, so entry 1 uses 0x204 to 0x207 and
            // entry 255 uses 0x5FC to 0x5FF.
            for (int i = 0; i < NUMBER_OF_BLOCK_ADDRESS; i++)
            {
                strBAddr = BitConverter.GetBytes(this.blockAddr[i]);
                settingfileByte[INDEX_BLOCK_ADDRESS + i * 4] = strBAddr[0];
                settingfileByte[INDEX_BLOCK_ADDRESS + i * 4 + 1] = strBAddr[1];
                settingfileByte[INDEX_BLOCK_ADDRESS + i * 4 + 2] = strBAddr[2];
                settingfileByte[INDEX_BLOCK_ADDRESS + i * 4 + 3] = strBAddr[3];
            }

            // The 256 lock-bit bytes fill 0x600 to 0x6FF unchanged.
            Array.Copy(this.lockBitInfo, 0, settingfileByte, INDEX_LOCKBIT_INFO, NUMBER_OF_LOCKBIT_INFO);

            // The bound is 256, the same as the lockBitAddress length set in the constructor;
            // entry 255 is written at 0xBFC to 0xBFF.
            for (int i = 0; i < NUMBER_OF_BLOCK_ADDRESS; i++)
            {
                strBAddr = BitConverter.GetBytes(this.lockBitAddress[i]);
                settingfileByte[INDEX_LOCKBIT_INFO_ADDRESS + i * 4] = strBAddr[0];
                settingfileByte[INDEX_LOCKBIT_INFO_ADDRESS + i * 4 + 1] = strBAddr[1];
                settingfileByte[INDEX_LOCKBIT_INFO_ADDRESS + i * 4 + 2] = strBAddr[2];
                settingfileByte[INDEX_LOCKBIT_INFO_ADDRESS + i * 4 + 3] = strBAddr[3];
            }

            // The CRC leaves out the CRC slot and is computed before the SC mode byte and SC bytes
            // are written, so a reader must reproduce that same state to check it.
            this.SCrc = CrcCalculation.CalculateFileCrc(settingfileByte);
            // The new CRC goes into the same four low-first bytes, replacing the previous value
            // written earlier in this method.
            settingfileByte[INDEX_SCRC] = (byte)sCrc;
            settingfileByte[INDEX_SCRC + 1] = (byte)(sCrc >> 8);
            settingfileByte[INDEX_SCRC + 2] = (byte)(sCrc >> 16);
            settingfileByte[INDEX_SCRC + 3] = (byte)(sCrc >> 24);

            // The SC flag is written as exactly 0x01 or 0x00, which AnalyzedData reads back by
            // comparing with 0x01.
            if (this.scMode)
            {
                settingfileByte[SC_MODE_INDEX] = 0x01;
            }
            else
            {
                settingfileByte[SC_MODE_INDEX] = 0x00;
            }
           
            // GetScByte must return at least 32 bytes, which fill 0x3E01 to 0x3E20.
            Array.Copy(this.GetScByte(), 0, settingfileByte, 0x3E01, 32);

            return settingfileByte;
        }

        /// <summary>
        /// 設定ファイル情報解析を行うメソッドです。
        /// </summary>
        /// <param name="settingData">設定モードファイル情報</param>
        private void analyzeSettingFileInformation(byte[] settingData)
        {
            try
            {
                // The CRC is read back as stored and not checked here.
                this.settingFileVersion = BitConverter.ToUInt16(settingData, INDEX_SFVer);
                this.sCrc = BitConverter.ToUInt32(settingData, INDEX_SCRC);
                // Number, version and name come from the parameter file, not from the image.
                this.pNo = paramData.PNo;
                this.pVer = paramData.PVer;
                this.pfName = paramData.PFName;

                List<byte> sfnameLst = new List<byte>();
                // Bytes are collected up to the first zero; a name that fills all SFNAME_LENGTH
                // bytes has no terminator and is taken whole.
                for (int i = 0; i < SFNAME_LENGTH; i++)
                {
                    if (settingData[INDEX_SFNAME + i] == 0x00)
                    {
                        break;
                    }
                    sfnameLst.Add(settingData[INDEX_SFNAME + i]);
                }
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
                // Decoded with the same Shift_JIS encoding ToByteArray uses, so a name without a
                // terminator still round-trips.
                this.sfName = enc.GetString(sfnameLst.ToArray());
            }
            catch (Exception exp)
            {
                // The test compares exact types, so only a plain Exception or SystemException is
                // rethrown as is; derived ones such as IndexOutOfRangeException or
                // NullReferenceException are wrapped in ArgumentException with the original kept
                // as inner exception.
                if ((exp.GetType() == typeof(System.Exception)) ||
                     (exp.GetType() == typeof(System.SystemException)))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", exp);
            }
        }

        /// <summary>
        /// 通信モード情報解析を行うメソッドです。
        /// </summary>
        /// <param name="paramData">設定モードファイル情報</param>
        private void analyzeCommunicationMode(byte[] paramData)
        {
            try
            {
                // Each byte is cast to its enum without a range check, so unknown values pass
                // through unchanged.
                this.communicationMode = (FlowType)paramData[INDEX_MODE];
                this.vst = (FunctionSupportState)paramData[INDEX_VST];
                this.pArea = (HexFileSaveSlotNo)paramData[INDEX_PAREA];
                this.dArea = (HexFileSaveSlotNo)paramData[INDEX_DAREA];
                this.uArea = (HexFileSaveSlotNo)paramData[INDEX_UAREA];

                // "this." is needed because the method parameter has the same name; the lock and
                // ID flags come from the parameter file, not from the bytes at INDEX_LOCKB and
                // INDEX_ID_FLG.
                this.lockB = this.paramData.LockB;
                this.idFlg = this.paramData.ID;
            }
            catch (Exception exp)
            {
                if ((exp.GetType() == typeof(System.Exception)) ||
                     (exp.GetType() == typeof(System.SystemException)))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", exp);
            }
        }

        /// <summary>
        /// グローバルパラメータ解析を行うメソッドです。
        /// </summary>
        /// <param name="paramData">設定モードファイル情報</param>
        private void analyzeGrobalParameter(byte[] paramData)
        {
            try
            {
                // These one-byte fields are cast or copied with no range check.
                this.vdd = (VolTageType)paramData[INDEX_VDD];
                this.vstf = (FunctionSupportState)paramData[INDEX_VSTF];
                this.count = paramData[INDEX_COUNT];
                this.sa = (StandAloneModeType)paramData[INDEX_SA];
                // BitConverter reads in machine byte order, which matches the low-first writes in
                // ToByteArray on little-endian hardware.
                this.bps = BitConverter.ToUInt32(paramData, INDEX_BPS);
                this.clk = BitConverter.ToUInt16(paramData, INDEX_CLK);
                this.mulNum = paramData[INDEX_MULNUM];
                this.mul1 = paramData[INDEX_MUL1];
                this.mul2 = paramData[INDEX_MUL2];
                this.wSize = BitConverter.ToUInt16(paramData, INDEX_WSIZE);
                this.vddMin = paramData[INDEX_VDDMIN];

                this.resetTime = BitConverter.ToUInt32(paramData, INDEX_RTIME);
                this.resetTimeT = BitConverter.ToUInt32(paramData, INDEX_RTIMET);
                this.resetDelayTime = BitConverter.ToUInt32(paramData, INDEX_RDTIME);
                this.resetDelayTimeT = BitConverter.ToUInt32(paramData, INDEX_RDTIMET);

                // Copies exactly the lengths of the constructor-sized arrays; too few source bytes
                // make Array.Copy throw, and the exception is wrapped.
                Array.Copy(paramData, INDEX_ID, this.id, 0, this.id.Length);
                Array.Copy(paramData, INDEX_ALL_ERASE_ID, this.allEraseId, 0, this.allEraseId.Length);

                // The option and retry bytes are cast to their flag and enum types unchecked.
                this.cmdOpt = (CommandOptionsType)paramData[INDEX_CO];
                this.idr = (IDRetryType)paramData[INDEX_IDR];
            }
            catch (Exception exp)
            {
                if ((exp.GetType() == typeof(System.Exception)) ||
                     (exp.GetType() == typeof(System.SystemException)))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", exp);
            }
        }

        /// <summary>
        /// パラメータ情報解析を行うメソッドです。
        /// </summary>
        /// <param name="byteData">設定モードファイル情報</param>
        private void analyzeSignature(byte[] byteData)
        {
            try
            {
                // パラメータファイル情報 1 データ解析
                byte[] byNameCnt = new byte[32];
                // A 32-byte window at INDEX_SIGNATURE_BASE is searched for the name's zero
                // terminator.
                System.Buffer.BlockCopy(byteData, INDEX_SIGNATURE_BASE, byNameCnt, 0, byNameCnt.Length);
                int idx = Array.FindIndex(byNameCnt, n => n == 0x00);
                // A terminator at index 5 gives a 5-character name; a zero first byte (index 0) or
                // no zero in the window (index -1) gives an empty name.
                if (idx > 0 && idx < 32)
                {
                    // The length found in the window is applied to the bytes at INDEX_DeviceName.
                    this.signature.DeviceName = System.Text.Encoding.ASCII.GetString(byteData, INDEX_DeviceName, idx);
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
                // These go through properties that forward to the signature; each block number is
                // one byte widened to UInt16.
                this.SigNo = byteData[INDEX_SIGNO];
                this.PSB = byteData[INDEX_PSB];
                this.PEB = byteData[INDEX_PEB];
                this.DSB = byteData[INDEX_DSB];
                this.DEB = byteData[INDEX_DEB];
                this.USB = byteData[INDEX_USB];
                this.UEB = byteData[INDEX_UEB];
                // The area type is cast unchecked; GetOperationModeString treats only Chip
                // specially.
                this.MOD = (OperationAreaType)byteData[INDEX_MOD];
                this.signature.UMEMSIZE = BitConverter.ToUInt32(byteData, INDEX_UMEMSIZE);
                this.signature.USADD = BitConverter.ToUInt32(byteData, INDEX_USADD);
                this.signature.UEADD = BitConverter.ToUInt32(byteData, INDEX_UEADD);
                this.signature.DevCode = BitConverter.ToUInt32(byteData, INDEX_DEVCODE);
            }
            catch (Exception exp)
            {
                if ((exp.GetType() == typeof(System.Exception)) ||
                     (exp.GetType() == typeof(System.SystemException)))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", exp);
            }
        }

        /// <summary>
        /// パラメータブロック情報解析を行うメソッドです。
        /// </summary>
        /// <param name="paramData">設定モードファイル情報</param>
        private void analyzeParameterBlockTable(byte[] paramData)
        {
            try
            {
                // The byte argument is not used: both tables are copied from the parameter file,
                // which must hold at least the counted entries or Array.Copy throws and the error
                // is wrapped.
                Array.Copy(this.paramData.ParameterBlockTwm, 0, this.parameterBlockTwm, 0, PARAMETERBLOCK_TWM_COUNT);
                Array.Copy(this.paramData.ParameterBlockTwu, 0, this.parameterBlockTwu, 0, PARAMETERBLOCK_TWU_COUNT);
            }
            catch (Exception exp)
            {
                if ((exp.GetType() == typeof(System.Exception)) ||
                     (exp.GetType() == typeof(System.SystemException)))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", exp);
            }
        }

        /// <summary>
        /// ブロックアドレス解析を行うメソッドです。
        /// </summary>
        /// <param name="settingData">設定モードファイル情報</param>
        private void analyzeBlockAddr(byte[] settingData)
        {
            // Entry i is read from 0x200 + 4i, for example entry 3 from 0x20C; a short image
            // throws from BitConverter unwrapped.
            for (int i = 0; i < NUMBER_OF_BLOCK_ADDRESS; i++)
            {
                this.blockAddr[i] = BitConverter.ToUInt32(settingData, INDEX_BLOCK_ADDRESS + i * 4);
            }
        }

        /// <summary>
        /// リードプロテクト情報解析を行うメソッドです。
        /// </summary>
        /// <param name="settingData">設定モードファイル情報</param>
        private void analyzeLockBit(byte[] settingData)
        {
            for (int i = 0; i < NUMBER_OF_LOCKBIT_INFO; i++)
            {
                // Bytes 0x600 to 0x6FF are copied one by one.
                this.lockBitInfo[i] = settingData[INDEX_LOCKBIT_INFO + i];
            }
        }

        /// <summary>
        /// リードプロテクト情報解析を行うメソッドです。
        /// </summary>
        /// <param name="settingData">設定モードファイル情報</param>
        private void analyzeLockBitAddress(byte[] settingData)
        {
            for (int i = 0; i < NUMBER_OF_LOCKBIT_INFO_ADDRESS; i++)
            {
                // Entries are read from 0x800 + 4i, the last from 0xBFC.
                this.lockBitAddress[i] = BitConverter.ToUInt32(settingData, INDEX_LOCKBIT_INFO_ADDRESS + i * 4);
            }
        }

        #region パラメータファイルからの設定モードファイル情報更新メソッド

        /// <summary>
        /// 設定ファイル情報更新処理を行うメソッドです。
        /// </summary>
        /// <param name="settingName">設定モードファイル名</param>
        private void setSettingFileInformationFromParam(string settingName)
        {
            try
            {
                // A new record takes the current format version; its CRC stays zero until
                // ToByteArray computes one.
                this.settingFileVersion = SETFile.SFVer;
                this.sCrc = 0x00000000;
                this.pNo = paramData.PNo;
                this.pVer = paramData.PVer;
                this.pfName = paramData.PFName;
                // The name is stored as given and is encoded only when ToByteArray runs.
                this.sfName = settingName;
            }
            catch (Exception exp)
            {
                if ((exp.GetType() == typeof(System.Exception)) ||
                     (exp.GetType() == typeof(System.SystemException)))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", exp);
            }
        }

        /// <summary>
        /// パラメータファイルの通信モード情報を更新処理を行うメソッドです。
        /// </summary>
        private void setCommunicationModeFromParam()
        {
            try
            {
                // The default communication mode number is cast to FlowType unchecked.
                this.communicationMode = (FlowType)paramData.ComDef;
                this.vst = paramData.VST;
                // Program data always goes to the first slot.
                this.pArea = HexFileSaveSlotNo.Slot1;

                // DataMemorySize reads the signature, so setSignatureFromParam must already have
                // run; a size of zero leaves the data slot at None.
                if (this.DataMemorySize > 0)
                {
                    this.dArea = HexFileSaveSlotNo.Slot1;
                }
                else
                {
                    this.dArea = HexFileSaveSlotNo.None;
                }

                // User-area slot follows the same rule: Slot1 only when the user size is above
                // zero.
                if (this.UserMemorySize > 0)
                {
                    this.uArea = HexFileSaveSlotNo.Slot1;
                }
                else
                {
                    this.uArea = HexFileSaveSlotNo.None;
                }

                // Same parameter-file flags the byte path uses, so both paths agree on lock and ID
                // support.
                this.lockB = paramData.LockB;
                this.idFlg = paramData.ID;
            }
            catch (Exception exp)
            {
                if ((exp.GetType() == typeof(System.Exception)) ||
                     (exp.GetType() == typeof(System.SystemException)))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", exp);
            }
        }

        /// <summary>
        /// グローバルパラメータを更新処理を行うメソッドです。
        /// </summary>
        private void setGrobalParameterFromParam()
        {
            try
            {
                // Only a VST-capable device whose default voltage value is exactly 80 gets vstf
                // Support; for example a default of 50 gives NotSupport.
                this.vdd = (VolTageType)paramData.VddDef;
                if (paramData.VST == FunctionSupportState.Support)
                {
                    if (paramData.VddDef == 80)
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

                // Count 0 keeps IsLog false for a record built from parameters.
                this.count = 0x00;
                // Standalone mode defaults to EPV.
                this.sa = StandAloneModeType.EPV;
                this.bps = paramData.BpsDef;
                this.clk = paramData.ClkDef;
                this.mulNum = paramData.MulNum;
                this.mul1 = paramData.Mul1Def;
                this.mul2 = paramData.Mul2Def;
                this.wSize = paramData.WSize;
                this.vddMin = paramData.VddMin;

                // All four reset timing values start at zero on this path.
                this.resetTime = 0x00000000;
                this.resetTimeT = 0x00000000;
                this.resetDelayTime = 0x00000000;
                this.resetDelayTimeT = 0x00000000;

                // Every byte of the on-board ID is set to 0xFF.
                for (int i = 0; i < this.id.Length; i++)
                {
                    this.id[i] = 0xFF;
                }

                // Copied at this record's all-erase ID length, so the parameter file's array must
                // be at least that long.
                Array.Copy(paramData.AllEraseId, 0, this.allEraseId, 0, this.allEraseId.Length);

                // The options start empty, and only the ChecksumAfterProgram flag is then set.
                this.cmdOpt = 0x00;
                this.cmdOpt |= CommandOptionsType.ChecksumAfterProgram;

                // The retry setting starts at zero.
                this.idr = 0x00;
            }
            catch (Exception exp)
            {
                if ((exp.GetType() == typeof(System.Exception)) ||
                     (exp.GetType() == typeof(System.SystemException)))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", exp);
            }
        }

        /// <summary>
        /// パラメータファイルのパラメータ情報を更新処理を行うメソッドです。
        /// </summary>
        private void setSignatureFromParam()
        {
            try
            {
                bool findFlag = false;

                // The first entry with a nonzero program size wins; its index becomes SigNo, which
                // setBlockAddrFromParam uses to pick the block table.
                for (int i = 0; i < paramData.Signature.Length; i++)
                {
                    if (paramData.Signature[i].PMEMSIZE > 0)
                    {
                        signature.Copy(paramData.Signature[i]);
                        // Set after the copy, so the index of the chosen entry overrides any SigNo
                        // copied with it.
                        this.SigNo = (byte)i;

                        if (paramData.Signature[i].DMEMSIZE > 0)
                        {
                            // Both data block numbers are shifted by the same byte-wrapped
                            // difference, which keeps the span; for example DSB 12 against a
                            // source DSB of 10 gives a difference of 2, so DSB becomes 10 and DEB
                            // 20 becomes 18.
                            byte bkDiff = (byte)(DSB - paramData.Signature[i].DSB);
                            DSB = (byte)(DSB - bkDiff);
                            DEB = (byte)(DEB - bkDiff);
                        }

                        findFlag = true;
                        break;
                    }
                }

                // An empty signature array, or one with no entry whose program size is above zero,
                // raises ApplicationException, which the catch below rethrows as
                // ArgumentException.
                if (!findFlag)
                {
                    throw new ApplicationException("not found sinature");
                }

            }
            catch (Exception exp)
            {
                if ((exp.GetType() == typeof(System.Exception)) ||
                     (exp.GetType() == typeof(System.SystemException)))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", exp);
            }
        }

        /// <summary>
        /// パラメータブロック情報更新処理を行うメソッドです。
        /// </summary>
        private void setParameterBlockTableFromParam()
        {
            try
            {
                // Same copy as analyzeParameterBlockTable, with the same counts and the same
                // source.
                Array.Copy(paramData.ParameterBlockTwm, 0, this.parameterBlockTwm, 0, PARAMETERBLOCK_TWM_COUNT);
                Array.Copy(paramData.ParameterBlockTwu, 0, this.parameterBlockTwu, 0, PARAMETERBLOCK_TWU_COUNT);
            }
            catch (Exception exp)
            {
                if ((exp.GetType() == typeof(System.Exception)) ||
                     (exp.GetType() == typeof(System.SystemException)))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", exp);
            }
        }

        /// <summary>
        /// ブロックアドレス更新処理を行うメソッドです。
        /// </summary>
        private void setBlockAddrFromParam()
        {
            // The table is chosen by the BATN of the signature entry at SigNo, the entry selected
            // in setSignatureFromParam; the returned array becomes the field itself.
            this.blockAddr = paramData.GetEBlockAddr(paramData.Signature[this.signature.SigNo].BATN);
        }

        #endregion
    }
}
