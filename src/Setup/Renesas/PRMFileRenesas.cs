/*
 * Sets out the common shape of a Renesas parameter file: abstract accessors for header values,
 * device signatures and block address tables, plus layout constants for offsets, counts and
 * lengths. The base class itself only keeps the raw image handed to AnalyzedData and answers
 * simple questions from the signature array. OperationModeRenesas reads Signature and the
 * GetSBlockAddr/GetEBlockAddr tables through this type to build its block lists.
 */
using System;

using Soldevan.StickWriter.ComponentModel;
using Soldevan.StickWriter.Setup.EnumType;

namespace Soldevan.StickWriter.Setup.Renesas
{
	///<summary>
	///パラメータファイルリネサスクラスの抽象クラスの定義
	///この書き込み内容を修正する場合はベースプログラムにて必ず修正してください。
	///</summary>
	internal abstract class PRMFileRenesas : AbstractParameterFile
	{
		/// <summary>
		/// Header values. Concrete parameter files implement these, and the protected fields
		/// further down can back them.
		/// </summary>
		public abstract ushort PFVer { get; set; }
		public abstract uint PCRC { get; set; }
		public abstract uint PNo { get; set; }
		public abstract ushort PVer { get; set; }
		public abstract string PFName { get; set; }
		public abstract FunctionSupportState[] Mode { get; set; }
		public abstract FunctionSupportState VST { get; set; }
		public abstract FunctionSupportState LockB { get; set; }
        public abstract FunctionSupportState ID { get; set; }
        public abstract FunctionSupportState ModeG { get; set; }
		public abstract byte VddMax { get; set; }
		public abstract byte VddMin { get; set; }
		public abstract byte VddDef { get; set; }
		public abstract byte ComDef { get; set; }
		public abstract uint BpsDef { get; set; }
		public abstract ushort ClkDef { get; set; }
		public abstract byte MulNum { get; set; }
		public abstract byte Mul1Def { get; }
		public abstract byte Mul2Def { get; }
		public abstract ushort WSize { get; }
		public abstract ushort CclkMin { get; }
		public abstract ushort CclkMax { get; }
		public abstract ushort PclkMin { get; }
		public abstract ushort PclkMax { get; }
		public abstract uint SclkDef { get; }
		public abstract byte[] Mul1 { get; }
		public abstract byte[] Mul2 { get; }
		public abstract byte[] AllEraseId { get; set; }
		/// <summary>
		/// Indexed by signature number. OperationModeRenesas picks an entry by the setting file's
		/// SigNo or the chosen device number, then reads its PSB/PEB, DSB/DEB, USB/UEB and BATN.
		/// </summary>
		public abstract SignatureRenesas[] Signature { get; }
		public abstract uint[] ParameterBlockTwm { get; }
		public abstract uint[] ParameterBlockTwu { get; }

        /// <summary>
        /// Return the start and end address arrays for the table chosen by a signature's BATN.
        /// Callers index these arrays by absolute block number.
        /// </summary>
        internal abstract uint[] GetSBlockAddr( int index );
        internal abstract uint[] GetEBlockAddr( int index );

        /// <summary>
        /// A const, unlike the static readonly offsets below, so it can appear where C# requires a
        /// compile-time constant.
        /// </summary>
        public const int INDEX_ALL_ERASE_ID = (int)(48);
        protected static readonly byte ALL_ERASE_ID_RX24U = (byte)(0x03);
        
        protected static readonly int INDEX_PFVer = 0;
        protected static readonly int INDEX_PCRC = 2;
        protected static readonly int INDEX_PNO = 6;
        protected static readonly int INDEX_PVER = 10;
        /// <summary>
        /// The name field starts at 16 and runs PFNAME_LENGTH (32) to 48, where
        /// INDEX_COMMUNICATION_MODE begins.
        /// </summary>
        public static readonly int INDEX_PFNAME = 16;
        public static int PFNAME_LENGTH = 32;
        /// <summary>
        /// 48 plus COMMUNICATIONMODE_COUNT 4 reaches 52, the value of INDEX_VST.
        /// </summary>
        protected static readonly int INDEX_COMMUNICATION_MODE = 48;
        public static readonly int COMMUNICATIONMODE_COUNT = 4;
        protected static readonly int INDEX_VST = 52;
        protected static readonly int INDEX_MODEG = 56; // onlu rx100
        protected static readonly int INDEX_LOCKB = 57;
        protected static readonly int INDEX_ID_FLG = 58;

        protected static readonly int INDEX_GLOBAL_BASE = 64;
        protected static readonly int INDEX_VDDMIN = 1;
        protected static readonly int INDEX_VDDDEF = 2;
        protected static readonly int INDEX_COMDEF = 3;
        protected static readonly int INDEX_BPSDEF = 4;
        protected static readonly int INDEX_CLKDEF = 8;
        protected static readonly int INDEX_MULNUM = 10;
        protected static readonly int INDEX_MUL1DEF = 11;
        protected static readonly int INDEX_MUL2DEF = 12;
        protected static readonly int INDEX_W_SIZE = 13;
        protected static readonly int INDEX_CCLK_MIN = 16;
        protected static readonly int INDEX_CCLK_MAX = 18;
        protected static readonly int INDEX_PCLK_MIN = 20;
        protected static readonly int INDEX_PCLK_MAX = 22;
        protected static readonly int INDEX_SCLK_DEF = 24;
        /// <summary>
        /// MUL1X starts at 32 and its 8 entries end at 40, where MUL2X starts; MUL2X's 8 entries
        /// end at 48.
        /// </summary>
        protected static readonly int INDEX_MUL1X = 32;
        protected static readonly int MUL1X_COUNT = 8;
        protected static readonly int INDEX_MUL2X = 40;
        protected static readonly int MUL2X_COUNT = 8;
        protected static readonly int ALLEID_LENGTH = 7;
        /// <summary>
        /// 64 signature records of 96 each, starting at 128, end at 128 + 64 × 96 = 6272, which is
        /// the value of INDEX_PARAMETER_BLOCK.
        /// </summary>
        protected static readonly int INDEX_SIGNATURE_BASE = 128;

        /// <summary>
        /// These offsets all fall below SIGNATURE_SETTING_SIZE 96, the size of one signature
        /// record.
        /// </summary>
        protected static readonly int INDEX_DEVICENAME = 0;
        protected static readonly int INDEX_PMEMSIZE = 32;
        protected static readonly int INDEX_PSADD = 36;
        protected static readonly int INDEX_PEADD = 40;
        protected static readonly int INDEX_PSUM = 44;
        protected static readonly int INDEX_DMEMSIZE = 48;
        protected static readonly int INDEX_DSADD = 52;
        protected static readonly int INDEX_DEADD = 56;
        protected static readonly int INDEX_DSUM = 60;
        protected static readonly int INDEX_UMEMSIZE = 80;
        protected static readonly int INDEX_USADD = 84;
        protected static readonly int INDEX_UEADD = 88;
        protected static readonly int INDEX_DEVCODE = 92;
        protected static readonly int INDEX_IDADD = 64;
        protected static readonly int INDEX_PSB = 68;
        /// <summary>
        /// The RX24U variants space PSB, PEB, DSB and DEB two apart (68, 70, 72, 74), where the
        /// plain offsets are one apart (68 to 71). They also move USB, UEB and BATN to 76, 77 and
        /// 78.
        /// </summary>
        protected static readonly int INDEX_PSB_RX24U = 68;
        protected static readonly int INDEX_PEB = 69;
        protected static readonly int INDEX_PEB_RX24U = 70;
        protected static readonly int INDEX_DSB = 70;
        protected static readonly int INDEX_DSB_RX24U = 72;
        protected static readonly int INDEX_DEB = 71;
        protected static readonly int INDEX_DEB_RX24U = 74;
        protected static readonly int INDEX_USB = 72;
        protected static readonly int INDEX_USB_RX24U = 76;
        protected static readonly int INDEX_UEB = 73;
        protected static readonly int INDEX_UEB_RX24U = 77;
        protected static readonly int INDEX_BATN = 74;
        protected static readonly int INDEX_BATN_RX24U = 78;
        protected static readonly int INDEX_TMS = 76;
        protected static readonly int INDEX_TME = 77;
        protected static readonly int NUMBER_OF_SIGNATURE_SETTING = 64;
        protected static readonly int SIGNATURE_SETTING_SIZE = 96;
        public static int DEVNAME_LENGTH = 32;

		protected static readonly int INDEX_PARAMETER_BLOCK = 6272;
		protected static readonly int PARAMETER_BLOCK_TWM_COUNT = 6;
		protected static readonly int INDEX_TWU = 64;
		protected static readonly int PARAMETER_BLOCK_TWU_COUNT = 3;

		protected ushort pFVer;
		protected uint pCrc;
		protected uint pNo;
		protected ushort pVer;
		protected string pfName;
        protected FunctionSupportState[] mode;
		protected FunctionSupportState vst;
        protected FunctionSupportState modeG;
		protected FunctionSupportState lockB;
        protected FunctionSupportState id;
		protected byte vddMax;
		protected byte vddMin;
		protected byte vddDef;
		protected byte comDef;
		protected uint bpsDef;
		protected ushort clkDef;
		protected byte mulNum;
		protected byte mul1Def;
		protected byte mul2Def;
		protected ushort wSize;
		protected ushort cclkMin;
		protected ushort cclkMax;
		protected ushort pclkMin;
		protected ushort pclkMax;
		protected uint sclkDef;
		protected byte[] mul1x;
		protected byte[] mul2x;
		protected byte[] alleId;
		protected SignatureRenesas[] signature;
		protected uint[] twm;
		protected uint[] twu;
        protected uint[,] sBlockAddr; 
        protected uint[,] eBlockAddr; 
        /// <summary>
        /// Holds the raw image stored by AnalyzedData; it is null until then.
        /// </summary>
        private byte[] paramData = null;

        // デフォルトコンストラクタ
        protected PRMFileRenesas(byte[] parameterData)
        {
        }

        protected PRMFileRenesas()
        {
        }

        ///<summary>
        ///PRMFileRenesas:AnalyzedData
        ///</summary>
        /// <param name="parameterData">パラメータMot/Binファイルデータ</param>
        public virtual void AnalyzedData( byte[] parameterData )
        {
            // Keeps the reference only; overrides may parse more. GetByteArray returns this same
            // array, so any change to it shows through.
            this.paramData = parameterData;
        }

        ///<summary>
        ///PRMFileRenesas:GetDeviceName
        ///セッティングファイルクラスのデバイス名取得メソッド
        ///</summary>
        /// <param name="sigNo"></param>
        /// <returns></returns>
        public string GetDeviceName( byte sigNo )
        {
            // A sigNo beyond the signature array throws IndexOutOfRangeException.
            return this.signature[sigNo].DeviceName;
        }

        ///<summary>
        ///PRMFileRenesas:IsCrcError
        ///プロパティ:CRCチェック結果のゲッター
        ///</summary>
        public bool IsCrcError
        {
            get { throw new Exception( "The method or operation is not implemented." ); }
        }

        ///<summary>
        ///PRMFileRenesas:GetByteArray
        ///プロパティ:byte型配列セットのゲッター
        ///</summary>
        /// <returns></returns>
        public byte[] GetByteArray()
        {
            // Returns the stored array itself, or null before AnalyzedData has run.
            return this.paramData;
        }

        ///<summary>
        ///PRMFileRenesas:IsCheckDeviceCanUse
        ///指定したデバイスが書き込み可能かをチェックするメソッド
        ///未対応デバイスが含まれる場合はfalseを返す
        ///</summary>
        /// <param name="sigNo"></param>
        /// <returns></returns>
        public bool IsCheckDeviceCanUse( byte sigNo )
        {
            // A device counts as usable only when its PMEMSIZE is above zero, so a zero-size entry
            // is reported as unusable.
            if ( this.Signature[sigNo].PMEMSIZE > 0 )
            {
                return true;
            }
            return false;
        }

        ///<summary>
        ///PRMFileRenesas:GetManufactureType
        ///プロパティ:マニュファクチャタイプ取得プロパティ
        ///XMLにはInt入力して下さい。
        ///</summary>
        /// <returns></returns>
        public virtual ManufactureType GetManufactureType()
        {
            // This is the result for any parameter file class that doesn't override the method.
            return ManufactureType.RenesasGenericBoot;
        }
		
	}
}
