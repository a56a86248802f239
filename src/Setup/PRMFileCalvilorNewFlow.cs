/*
 * Parses a fixed-layout binary parameter file into typed fields and tables. The constructor hands
 * the byte array to AnalyzedData, which keeps the array and then runs ten section parsers in turn.
 * Each parser reads fixed offsets given by the static index fields at the end of the class, and
 * the results are exposed through properties; IsCheckDeviceCanUse and GetDeviceName look up
 * entries in the parsed signature table. Every parser wraps its reads in the same catch, so a
 * short or null array surfaces as an ArgumentException with the low-level error inside. The
 * sections follow one another from the header at offset 0 to the wait table, whose last read ends
 * at byte 13855, so a complete file holds at least 13856 bytes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Soldevan.StickWriter.Setup
{
    /// <summary>
    /// パラメーターファイルの解析処理ｸﾗｽ
    /// </summary>
    class PRMFileCalvilorNewFlow : AbstractParameterFile
    {
        /// <summary>
        /// マルチ書込み用配列の要素数
        /// </summary>
        public const int GLOBAL_PARAMS_MULTI_COUNT = 8;
        /// <summary>
        /// 仮のファイルバージョン
        /// </summary>
        protected short parameterFileVersion = 0;
        /// <summary>
        /// ファイルチェックサム
        /// </summary>
        protected uint pCrc;
        /// <summary>
        /// プロダクトIDパラメーター番号
        /// </summary>
        protected uint pNo;
        /// <summary>
        /// プロダクトIDパラメーターバージョン
        /// </summary>
        protected ushort pVer;
        /// <summary>
        /// プロダクト名
        /// </summary>
        protected string pfName;
        /// <summary>
        /// フローモード選択
        /// </summary>
        protected FlowType flow;
        /// <summary>
        /// R：リセットコントロールの設定
        /// </summary>
        protected RType typeR;
        /// <summary>
        /// SI：信号の変換設定
        /// </summary>
        protected SiType typeSi;
        /// <summary>
        /// B：ボーレートの設定
        /// </summary>
        protected BType typeB;
        /// <summary>
        /// E：IDコード照合処理への移行
        /// </summary>
        protected EType typeE;
        /// <summary>
        /// SE：セキュリティフラグ設定処理
        /// </summary>
        protected SeType typeSe;
        /// <summary>
        /// RD：RD方式の指定
        /// </summary>
        protected RdType typeRd;
        /// <summary>
        /// マルチ書込み用配列
        /// </summary>
        protected byte[] multi;
        /// <summary>
        /// 動作周波数上限値
        /// </summary>
        protected uint clkMax;
        /// <summary>
        /// 動作周波数X1上限値    
        /// </summary>
        protected uint clkx1Max;
        /// <summary>
        /// 動作周波数X1下限値
        /// </summary>
        protected uint clkx1Min;
        /// <summary>
        /// 外部電源電圧上限値
        /// </summary>
        protected byte vddMax;
        /// <summary>
        /// コマンドオプション
        /// </summary>
        protected CommandOptionsType codef;
        /// <summary>
        /// セキュリティフラグ初期値
        /// </summary>
        protected SecurityFlagSettingCalvilorNewFlow sfDef;
        /// <summary>
        /// 外部電源電圧下限値
        /// </summary>
        protected byte vddMin;
        /// <summary>
        /// ボーレート上限値
        /// </summary>
        protected uint sckMax;
        /// <summary>
        /// ボーレート下限値
        /// </summary>
        protected uint sckMin;
        /// <summary>
        /// 通信速度上限値
        /// </summary>
        protected uint bpsMax;
        /// <summary>
        /// 通信速度下限値
        /// </summary>
        protected uint bpsMin;
        /// <summary>
        ///  動作周波数X1初期値
        /// </summary>
        protected uint clkx1Def;
        /// <summary>
        /// ボーレート初期値
        /// </summary>
        protected uint sckDef;
        /// <summary>
        /// 通信速度初期値
        /// </summary>
        protected uint bpsDef;
        /// <summary>
        /// 外部電源電圧初期値
        /// </summary>
        protected VolTageType vddDef;
        /// <summary>
        /// 通信モード初期値
        /// </summary>
        protected ushort comDef;
        /// <summary>
        /// オプションバイト
        /// </summary>
        protected uint[] optionByteDef;
        /// <summary>
        /// オプションバイト設定有効フラグ
        /// </summary>
        protected byte[] optionByteSet;
        /// <summary>
        /// 通信モード設定パラメーター
        /// </summary>
        protected CommunicationMode[] communicationModeSetting;
        /// <summary>
        /// デバイスシグネチャー設定
        /// </summary>
        protected SignatureNewFlow[] signatureSetting;
        /// <summary>
        /// プログラムメモリーブロックテーブル
        /// </summary>
        protected uint[] progMemoryBlock;
        /// <summary>
        /// データメモリーブロックテーブル
        /// </summary>
        protected uint[] dataMemoryBlock;
        /// <summary>
        /// パラメーターブロックテーブル
        /// </summary>
        protected uint[,] parameterBlock;
        /// <summary>
        /// k値テーブル（通常モード）
        /// </summary>
        protected byte[] kTableNormal;
        /// <summary>
        /// k値テーブル（広電圧モード）
        /// </summary>
        protected byte[] kTableWideVoltage;
        /// <summary>
        /// パラメーターファイルのバイト配列
        /// </summary>
        protected byte[] g_paramData;

        /// <summary>
        /// Filled by AnalyzeWaitTable with the eight bytes at offsets 13584 to 13591; it stays null
        /// until that step has run.
        /// </summary>
        private byte[] targetClockIndex = null;
        /// <summary>
        /// Filled by AnalyzeWaitTable as 16 rows of four uint values each: TDR, program wait,
        /// verify wait and command-check wait.
        /// </summary>
        private UInt32[,] waitTable = null;

        #region パラメーターファイルの設定のプロパティを定義
        /// <summary>
        /// 仮のファイルバージョン
        /// </summary>
        public virtual short PFVer
        {
            get { return this.parameterFileVersion; }
            set { this.parameterFileVersion = value;} 
        }
        /// <summary>
        /// ファイルチェックサム
        /// </summary>
        public virtual uint PCrc
        {
            get { return this.pCrc; }
            set { this.pCrc = value;} 
        }
        /// <summary>
        /// プロダクトIDパラメーター番号
        /// </summary>
        public virtual uint PNo
        {
            get { return this.pNo; }
            set { this.pNo = value;} 
        }
        /// <summary>
        /// プロダクトIDパラメーターバージョン
        /// </summary>
        public virtual ushort PVer
        {
            get { return this.pVer; }
            set { this.pVer = value; }
        }
        /// <summary>
        /// プロダクト名
        /// </summary>
        public virtual string PfName
        {
            get { return this.pfName; }
            set { this.pfName = value;} 
        }
        /// <summary>
        /// フローモード選択
        /// </summary>
        public virtual FlowType Flow
        {
            // Holds whatever byte was at offset 48, cast to FlowType; a value that matches no enum
            // member is kept as a raw number without error.
            get { return this.flow; }
            set { this.flow = value;} 
                }
        /// <summary>
        /// R：リセットコントロールの設定
        /// </summary>
        public virtual RType TypeR
        {
            get { return this.typeR; }
            set { this.typeR = value;} 
        }
        /// <summary>
        /// SI：信号の変換設定
        /// </summary>
        public virtual SiType TypeSi
        {
            get { return this.typeSi; }
            set { this.typeSi = value;} 
        }
        /// <summary>
        /// B：ボーレートの設定
        /// </summary>
        public virtual BType TypeB
        {
            get { return this.typeB; }
            set { this.typeB = value;} 
        }
        /// <summary>
        /// E：IDコード照合処理への移行
        /// </summary>
        public virtual EType TypeE
        {
            get { return this.typeE; }
            set { this.typeE = value;} 
        }
        /// <summary>
        /// SE：セキュリティフラグ設定処理
        /// </summary>
        public virtual SeType TypeSe
        {
            get { return this.typeSe; }
            set { this.typeSe = value;} 
        }
        /// <summary>
        /// RD：RD方式の指定
        /// </summary>
        public virtual RdType TypeRd
        {
            get { return this.typeRd; }
            set { this.typeRd = value;} 
        }
        /// <summary>
        /// C：フラッシング書込み機能選択
        /// </summary>
        public virtual CalvilorNewFlow.CalvilorFlowF.TypeRl78ProtocolC TypeC
        {
            // Auto-property with no backing field; AnalyzeFlowParameter sets it from the byte at
            // offset 55, the last of the eight flow selectors.
            get;
            set;
        }
        /// <summary>
        /// マルチ書込み用配列
        /// </summary>
        public virtual byte[] Multi
        {
            // Returns the array itself, not a copy, so a caller that changes its elements changes
            // this object's state.
            get { return this.multi; }
            set { this.multi = value;} 
        }
        /// <summary>
        /// 動作周波数上限値
        /// </summary>
        public virtual uint ClkMax
        {
            get { return this.clkMax; }
            set { this.clkMax = value;} 
        }
        /// <summary>
        /// 動作周波数X1上限値    
        /// </summary>
        public virtual uint Clkx1Max
        {
            get { return this.clkx1Max; }
            set { this.clkx1Max = value;} 
        }
        /// <summary>
        /// 動作周波数X1下限値
        /// </summary>
        public virtual uint Clkx1Min
        {
            get { return this.clkx1Min; }
            set { this.clkx1Min = value;} 
        }
        /// <summary>
        /// 外部電源電圧上限値
        /// </summary>
        public virtual byte VddMax
        {
            get { return this.vddMax; }
            set { this.vddMax = value;} 
        }
        /// <summary>
        /// コマンドオプション
        /// </summary>
        public virtual CommandOptionsType Codef
        {
            get { return this.codef; }
            set { this.codef = value; }
        }
        /// <summary>
        /// セキュリティフラグ初期値
        /// </summary>
        public virtual SecurityFlagSettingCalvilorNewFlow SfDef
        {
            get { return this.sfDef; }
            set { this.sfDef = value;} 
        }
        /// <summary>
        /// 外部電源電圧下限値
        /// </summary>
        public virtual byte VddMin
        {
            // VddMin and VddMax are single bytes, read from offsets 95 and 92.
            get { return this.vddMin; }
            set { this.vddMin = value;} 
        }
        /// <summary>
        /// ボーレート上限値
        /// </summary>
        public virtual uint SckMax
        {
            get { return this.sckMax; }
            set { this.sckMax = value;} 
        }
        /// <summary>
        /// ボーレート下限値
        /// </summary>
        public virtual uint SckMin
        {
            get { return this.sckMin; }
            set { this.sckMin = value;} 
        }
        /// <summary>
        /// 通信速度上限値
        /// </summary>
        public virtual uint BpsMax
        {
            get { return this.bpsMax; }
            set { this.bpsMax = value;} 
        }
        /// <summary>
        /// 通信速度下限値
        /// </summary>
        public virtual uint BpsMin
        {
            get { return this.bpsMin; }
            set { this.bpsMin = value;} 
        }
        /// <summary>
        ///  動作周波数X1初期値
        /// </summary>
        public virtual uint Clkx1Def
        {
            get { return this.clkx1Def; }
            set { this.clkx1Def = value;} 
        }
        /// <summary>
        /// ボーレート初期値
        /// </summary>
        public virtual uint SckDef
        {
            get { return this.sckDef; }
            set { this.sckDef = value;} 
        }
        /// <summary>
        /// 通信速度初期値
        /// </summary>
        public virtual uint BpsDef
        {
            get { return this.bpsDef; }
            set { this.bpsDef = value;} 
        }
        /// <summary>
        /// 外部電源電圧初期値
        /// </summary>
        public virtual VolTageType VddDef
        {
            // Cast from the single byte at offset 124, with no check against the defined enum
            // members.
            get { return this.vddDef; }
            set { this.vddDef = value; }
        }
        /// <summary>
        /// 通信モード初期値
        /// </summary>
        public virtual ushort ComDef
        {
            // Widened from the single byte at offset 125, so after parsing it only ever holds 0 to
            // 255.
            get { return this.comDef; }
            set { this.comDef = value;} 
        }
        /// <summary>
        /// オプションバイト
        /// </summary>
        public virtual uint[] OptionByteDef
        {
            // Read-only from outside; AnalyzeOptionByte replaces the whole nine-element array on
            // each parse, and callers receive the live array.
            get { return this.optionByteDef; }
        }
        /// <summary>
        /// オプションバイト設定有効フラグ
        /// </summary>
        public virtual byte[] OptionByteSet
        {
            // Entry i pairs with OptionByteDef[i]; both are filled in the same loop pass.
            get { return this.optionByteSet; }
        }
        /// <summary>
        /// 通信モード設定パラメーター
        /// </summary>
        public virtual CommunicationMode[] CommunicationModeSetting
        {
            get { return this.communicationModeSetting; }
            set { this.communicationModeSetting = value;} 
        }
        /// <summary>
        /// デバイスシグネチャー設定
        /// </summary>
        public virtual SignatureNewFlow[] SignatureSetting
        {
            get { return this.signatureSetting; }
            set { this.signatureSetting = value; }
        }
        /// <summary>
        /// プログラムメモリーブロックテーブル
        /// </summary>
        public virtual uint[] ProgMemoryBlock
        {
            get { return this.progMemoryBlock; }
        }
        /// <summary>
        /// データメモリーブロックテーブル
        /// </summary>
        public virtual uint[] DataMemoryBlock
        {
            get { return this.dataMemoryBlock; }
        }
        /// <summary>
        /// パラメーターブロックテーブル
        /// </summary>
        public virtual uint[,] PrmBlock
        {
            // Indexed [block, entry]: four blocks of 100 uint values each, read from offsets 11696
            // to 13295.
            get { return this.parameterBlock; }
        }
        /// <summary>
        /// k値テーブル（通常モード）
        /// </summary>
        public virtual byte[] KValueNormal
        {
            // The 130 bytes copied as-is from offset 13296.
            get { return this.kTableNormal; }
        }
        /// <summary>
        /// k値テーブル（広電圧モード）
        /// </summary>
        public virtual byte[] KValueWideVoltage
        {
            get { return this.kTableWideVoltage; }
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ (PRMファイルからPRMObjを作成)
        /// </summary>
        internal PRMFileCalvilorNewFlow(byte[] paramData)
        {
            // All parsing happens inside the constructor, so any parse failure escapes from
            // construction. AnalyzedData calls virtual parsers, which means an override in a
            // derived class runs before that class's own constructor body.
            this.AnalyzedData(paramData);
        }

        #endregion

        #region デバイスの使用可否を調べる
        /// <summary>
        /// デバイスの使用可否を調べる
        /// </summary>
        /// <param name="sigNo">デバイスシグネチャーのインデックス</param>
        /// <returns>true：使用可</returns>
        public bool IsCheckDeviceCanUse(byte sigNo)
        {
            // A signature entry counts as usable when its PBLOCK is above zero; PBLOCK is the
            // uint16 at offset 36 of its 96-byte record, so an all-zero record gives false. sigNo
            // must be below 32, or the array access throws IndexOutOfRangeException.
            if(0 < this.SignatureSetting[sigNo].PBLOCK) return true;
 
            return false;
        }
        #endregion

        #region デバイスの名前を調べる
        /// <summary>
        /// デバイスの名前を返す
        /// </summary>
        /// <param name="sigNo">デバイスシグネチャーのインデックス</param>
        /// <returns>デバイスの名前</returns>
        public string GetDeviceName(byte sigNo)
        {
            // Returns the name decoded by AnalyzeSignatureSetting. It is at most 25 characters
            // long, and it is an empty string when the name field starts with a zero byte.
            return signatureSetting[sigNo].DEVNAME;
        }
        #endregion

        #region 解析処理
        /// <summary>
        /// 解析処理
        /// </summary>
        public void AnalyzedData(byte[] paramData)
        {
            // The array reference is stored, not copied, so GetByteArray returns the very instance
            // the caller passed in, and later changes by either side are shared.
            g_paramData = paramData;
            // Each parser reads only its own fixed offsets and none uses another's result. If one
            // parser throws, the fields set by earlier steps stay assigned, but the exception
            // propagates to the caller.
            this.AnalyzeParameterInformation(paramData);
            this.AnalyzeFlowParameter(paramData);
            this.AnalyzeGlobalParameter(paramData);
            this.AnalyzeOptionByte(paramData);
            this.AnalyzeCommunicationDataParameter(paramData);
            this.AnalyzeSignatureSetting(paramData);
            this.AnalyzeMemoryBlockTable(paramData);
            this.AnalyzeParameterBlock(paramData);
            this.AnalyzeKTable(paramData);
            // The wait table is the deepest section, with reads reaching byte 13855, so an array
            // too short for any section fails no later than here.
            this.AnalyzeWaitTable(paramData);
        }
        #endregion

        /// <summary>
        /// パラメーターファイルのバイト配列を返す
        /// </summary>
        public byte[] GetByteArray()
        {
            // Returns the array last passed to AnalyzedData, by reference.
            return g_paramData;
        }

        #region パラメーターファイルの解析処理
        /// <summary>
        /// パラメーター情報の解析処理
        /// </summary>
        protected virtual void AnalyzeParameterInformation(byte[] paramData)
        {
            // Header layout: int16 version at 0, uint32 checksum at 2, uint32 product number at 6,
            // uint16 product version at 10, and a name field of up to 32 bytes at 16.
            try
            {
                // 仮のファイルバージョン
                this.parameterFileVersion = BitConverter.ToInt16(paramData, INDEX_PFVer);
                // ファイルチェックサム
                this.pCrc = BitConverter.ToUInt32(paramData, INDEX_PCRC);
                // プロダクトIDパラメーター番号
                this.pNo = BitConverter.ToUInt32(paramData, INDEX_PNO);
                // プロダクトIDパラメーターバージョン
                this.pVer = BitConverter.ToUInt16(paramData, INDEX_PVER);
                // プロダクト名
                List<byte> byteList = new List<byte>();
                // Stops at the first zero byte or after 32 bytes, whichever comes first, so a name
                // that fills the whole field needs no terminator.
                for (int i = 0; i < PFNAME_LENGTH; i++)
                {
                    if (paramData[INDEX_PFNAME + i] == 0) break;
                    byteList.Add(paramData[INDEX_PFNAME + i]);
                }
                // ASCII decoding turns any byte above 0x7F into '?'; an empty list gives an empty
                // string.
                this.pfName = Encoding.ASCII.GetString(byteList.ToArray());
            }
            catch (Exception e)
            {
                // Only exceptions whose exact type is Exception or SystemException pass through
                // unchanged. Every derived type is wrapped, including the ArgumentException or
                // IndexOutOfRangeException from a short array and the ArgumentNullException from a
                // null one.
                if (typeof(Exception) == e.GetType() || typeof(SystemException) == e.GetType()) throw;
                // The wrapper names the parameter "settingData" and keeps the original error as
                // InnerException, which is where the real cause of a bad file shows up.
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }
        /// <summary>
        /// フローモードパラメータの解析処理
        /// </summary>
        protected virtual void AnalyzeFlowParameter(byte[] paramData)
        {
            // The eight flow bytes lie back to back at offsets 48 to 55 and are cast straight to
            // their enum types; bytes with no matching member are stored unchanged.
            try
            {
                // フローモード選択
                this.flow = (FlowType)paramData[INDEX_FLOW];
                // R：リセットコントロールの設定
                this.typeR = (RType)paramData[INDEX_TYPER];
                // SI：信号の変換設定
                this.typeSi = (SiType)paramData[INDEX_TYPESI];
                // B：ボーレートの設定
                this.typeB = (BType)paramData[INDEX_TYPEB];
                // E：IDコード照合処理への移行
                this.typeE = (EType)paramData[INDEX_TYPEE];
                // SE：セキュリティフラグ設定処理
                this.TypeSe = (SeType)paramData[INDEX_TYPESE];
                // RD：RD方式の指定
                this.typeRd = (RdType)paramData[INDEX_TYPERD];
                // C：フラッシング書込み機能選択
                this.TypeC = (CalvilorNewFlow.CalvilorFlowF.TypeRl78ProtocolC)paramData[INDEX_TYPER_C];
            }
            catch (Exception e)
            {
                // Same filter as the header parser: reading past the end of a short array ends up
                // as an ArgumentException with the index error inside.
                if (typeof(Exception) == e.GetType() || typeof(SystemException) == e.GetType()) throw;
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }
        /// <summary>
        /// セキュリティフラグ値の変換処理
        /// </summary>
        /// <param name="value">変換前の値</param>
        /// <returns>変換後の値</returns>
        protected virtual SecurityFlagSettingCalvilorNewFlow ConvertSecurityFlagSettingTypeToSecurityFlagSEttingCalvilorNewFlow(SecurityFlagSettingType value)
        {
            // Starts from an empty flag set and copies each of the five known bits across by name,
            // so the two enums may use different bit positions. Any input bit that matches none of
            // the five is dropped, and an input of zero yields zero.
            SecurityFlagSettingCalvilorNewFlow returnValue = (SecurityFlagSettingCalvilorNewFlow)0;
            // フラッシュチップ消去禁止
            if ((value & SecurityFlagSettingType.ChipEraseDisable) == SecurityFlagSettingType.ChipEraseDisable)
                returnValue |= SecurityFlagSettingCalvilorNewFlow.ChipEraseDisable;
            // フラッシュブロック消去禁止
            if ((value & SecurityFlagSettingType.BlockEraseDisabled) == SecurityFlagSettingType.BlockEraseDisabled)
                returnValue |= SecurityFlagSettingCalvilorNewFlow.BlockEraseDisabled;
            // フラッシュ書込み禁止
            if ((value & SecurityFlagSettingType.ProgramDisabled) == SecurityFlagSettingType.ProgramDisabled)
                returnValue |= SecurityFlagSettingCalvilorNewFlow.ProgramDisabled;
            // フラッシュ読出し禁止
            if ((value & SecurityFlagSettingType.ReadDisabled) == SecurityFlagSettingType.ReadDisabled)
                returnValue |= SecurityFlagSettingCalvilorNewFlow.ReadDisabled;
            // ブートブロック消去禁止
            if ((value & SecurityFlagSettingType.BootBlockDisabled) == SecurityFlagSettingType.BootBlockDisabled)
                returnValue |= SecurityFlagSettingCalvilorNewFlow.BootBlockDisabled;
            // For example, an input with ChipEraseDisable and ReadDisabled set returns exactly
            // those two members of SecurityFlagSettingCalvilorNewFlow.
            return returnValue;
        }
        /// <summary>
        /// グローバルパラメータの解析処理
        /// </summary>
        protected virtual void AnalyzeGlobalParameter(byte[] paramData)
        {
            // The global section spans offsets 64 to 125. Multi-byte values are read with
            // BitConverter, which uses the host's byte order (little-endian on typical Windows
            // machines).
            try
            {
                // マルチ書込み用配列
                this.multi = new byte[8];
                // Copies a fixed 8 bytes, the same count as GLOBAL_PARAMS_MULTI_COUNT; bytes 72 to
                // 79, between this array and ClkMax at 80, are not read.
                Buffer.BlockCopy(paramData, INDEX_MULTI, this.multi, 0, 8);
                // 動作周波数上限値
                this.clkMax = BitConverter.ToUInt32(paramData, INDEX_CLKMAX);
                // 動作周波数X1上限値    
                this.clkx1Max = BitConverter.ToUInt32(paramData, INDEX_CLKX1MAX);
                // 動作周波数X1下限値
                this.clkx1Min = BitConverter.ToUInt32(paramData, INDEX_CLKX1MIN);
                // 外部電源電圧上限値
                this.vddMax = paramData[INDEX_VDDMAX];
                // コマンドオプション
                this.codef = (CommandOptionsType)paramData[INDEX_CODEF];
                // セキュリティフラグ初期値
                this.sfDef = ConvertSecurityFlagSettingTypeToSecurityFlagSEttingCalvilorNewFlow((SecurityFlagSettingType)paramData[SECURITY_FLAG_START_ADDRESS]);
                // 外部電源電圧下限値
                this.vddMin = paramData[INDEX_VDDMIN];
                // ボーレート上限値
                this.sckMax = BitConverter.ToUInt32(paramData, INDEX_SCKMAX);
                // ボーレート下限値
                this.sckMin = BitConverter.ToUInt32(paramData, INDEX_SCKMIN);
                // 通信速度上限値
                this.bpsMax = BitConverter.ToUInt32(paramData, INDEX_BPSMAX);
                // 通信速度下限値
                this.bpsMin = BitConverter.ToUInt32(paramData, INDEX_BPSMIN);
                // 動作周波数X1初期値
                this.clkx1Def = BitConverter.ToUInt32(paramData, INDEX_CLKX1DEF);
                // ボーレート初期値
                this.sckDef = BitConverter.ToUInt32(paramData, INDEX_SCKDEF);
                // 通信速度初期値
                this.bpsDef = BitConverter.ToUInt32(paramData, INDEX_BPSDEF);
                // 外部電源電圧初期値
                this.vddDef = (VolTageType)paramData[INDEX_VDDDEF];
                // 通信モード初期値
                this.comDef = paramData[INDEX_COMDEF];
            }
            catch (Exception e)
            {
                // A too-short array fails at the first offset past its end, and the error reaches
                // the caller wrapped in ArgumentException.
                if (typeof(Exception) == e.GetType() || typeof(SystemException) == e.GetType()) throw;
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }
        /// <summary>
        /// オプションバイト情報の解析処理
        /// </summary>
        protected virtual void AnalyzeOptionByte(byte[] paramData)
        {
            // Reads nine uint32 values from offsets 128 to 163, then nine one-byte enable flags
            // from 164 to 172. Entry i of each comes from the same loop pass; for example, i = 2
            // reads the value at 136 and the flag at 166.
            try
            {
                // オプションバイト
                this.optionByteDef = new UInt32[OPTION_BYTE_BLOCKNUM];
                // オプションバイト設定有効フラグ
                this.optionByteSet = new byte[OPTION_BYTE_BLOCKNUM];
                // 9個のブロック分解析する
                for (int i = 0; i < OPTION_BYTE_BLOCKNUM; i++)
                {
                    // オプションバイト
                    this.optionByteDef[i] = BitConverter.ToUInt32(paramData, INDEX_OPTION_BYTEDEF + OPTION_BYTE_BLOCKLEN * i);
                    // オプションバイト設定有効フラグ
                    this.optionByteSet[i] = paramData[INDEX_OPTION_BYTESET + i];
                }
            }
            catch (Exception e)
            {
                if (typeof(Exception) == e.GetType() || typeof(SystemException) == e.GetType()) throw;
                throw new ArgumentException("Analytical failure", "settingData", e);

            }
        }

        /// <summary>
        /// 通信モード設定パラメーターの解析処理
        /// </summary>
        protected virtual void AnalyzeCommunicationDataParameter(byte[] paramData)
        {
            // Each of the eight communication records is 32 bytes long and starts at 176 + 32·i.
            // Record 3 starts at 272, and the last record ends at 431, just before the signature
            // section.
            try
            {
                // 通信モード設定パラメーター
                this.communicationModeSetting = new CommunicationMode[COMMUNICATIONMODE_COUNT];
                // COMMUNICATIONMODE_COUNT 分だけ解析する
                for (int i = 0; i < COMMUNICATIONMODE_COUNT; i++)
                {
                    // 解析開始位置
                    int analyzeIndex = INDEX_PARAMETERFILE_COMMUNICATIONMODE_PARAMETER + COMMUNICATIONMODE_SIZE * i;
                    // RL78通信モード（0ｘ00:１線式通信モード、or 0xf1:SMB通信モード）
                    this.communicationModeSetting[i].FLMD = paramData[analyzeIndex + INDEX_FLMD];
                    // 通信モードの番号
                    this.communicationModeSetting[i].CMOD = paramData[analyzeIndex + INDEX_CMOD];
                    // 通信の拡張指定
                    this.communicationModeSetting[i].CFLG = (CustomFlagType)paramData[analyzeIndex + INDEX_CFLG];
                    // PCLBUZで使用する通信クロックの分解能：ns単位
                    this.communicationModeSetting[i].CCLK = BitConverter.ToUInt32(paramData, analyzeIndex + INDEX_CCLK);
                    // ダイアログに表示する文字列
                    List<byte> byteList = new List<byte>();
                    // The display text is at most 24 bytes, starting at offset 8 within the
                    // record, and it ends early at the first zero byte.
                    for (int j = 0; j < CSTRING_LENGTH; j++)
                    {
                        if (paramData[analyzeIndex + INDEX_CSTRING + j] == 0) break;
                        byteList.Add(paramData[analyzeIndex + INDEX_CSTRING + j]);
                    }
                    this.communicationModeSetting[i].CSTRING = Encoding.ASCII.GetString(byteList.ToArray());
                }
            }
            catch (Exception e)
            {
                // Wraps failures the same way as the other parsers, so a bad record offset shows
                // up as an ArgumentException.
                if (typeof(Exception) == e.GetType() || typeof(SystemException) == e.GetType()) throw;
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }
        /// <summary>
        /// デバイスシグネチャー設定の解析処理
        /// </summary>
        protected virtual void AnalyzeSignatureSetting(byte[] paramData)
        {
            // Thirty-two signature records of 96 bytes each begin at 432, so record i starts at
            // 432 + 96·i. Record 31 starts at 3408, and the table ends at 3503, right before the
            // program memory block table.
            try
            {
                // デバイスシグネチャー設定
                this.signatureSetting = new SignatureNewFlow[PARAMS_SIGNATURE_COUNT];
                // PARAMS_SIGNATURE_COUNT 分だけ解析する
                for (int i = 0; i < PARAMS_SIGNATURE_COUNT; i++)
                {
                    // 解析開始位置
                    int analyzeIndex = INDEX_PARAMETERFILE_SIGNATURE_BASE + SIGNATURE_PARAMETER_SIZE * i;
                    // デバイスシグネチャー
                    this.signatureSetting[i].SIG = new byte[SIGNATURE_LENGTH];
                    Buffer.BlockCopy(paramData, analyzeIndex + INDEX_SIGNATURE, this.signatureSetting[i].SIG, 0, 24);
                    // プログラムメモリー先頭ブロック番号
                    this.signatureSetting[i].PMEMBO = BitConverter.ToUInt16(paramData, analyzeIndex + INDEX_PMEMBO);
                    // プログラムメモリーサイズ
                    this.signatureSetting[i].PMEMSIZE = BitConverter.ToUInt32(paramData, analyzeIndex + INDEX_PMEMSIZE);
                    // フラッシュメモリーの総ブロック数
                    this.signatureSetting[i].PBLOCK = BitConverter.ToUInt16(paramData, analyzeIndex + INDEX_PBLOCK);
                    // パラメーターのブロック番号
                    this.signatureSetting[i].PRMB = paramData[analyzeIndex + INDEX_PRMBLOCK];
                    // デバイス名
                    List<byte> byteList = new List<byte>();
                    // The device name is up to 25 bytes from offset 39 within the record, so it
                    // can run to offset 63, just before DFWV1 at 64; a zero byte ends it early.
                    for (int j = 0; j < DEVICENAME_LENGTH; j++)
                    {
                        if (paramData[analyzeIndex + INDEX_DEVICENAME + j] == 0) break;
                        byteList.Add(paramData[analyzeIndex + INDEX_DEVICENAME + j]);
                    }
                    // A record whose name field starts with zero gets an empty string, which
                    // GetDeviceName then returns as-is.
                    this.signatureSetting[i].DEVNAME = Encoding.ASCII.GetString(byteList.ToArray());
                    // 書込み回数値による分岐値１
                    this.signatureSetting[i].DFWV1 = BitConverter.ToUInt32(paramData, analyzeIndex + INDEX_DFWV1);
                    // 書込み回数値による分岐値２
                    this.signatureSetting[i].DFWV2 = BitConverter.ToUInt32(paramData, analyzeIndex + INDEX_DFWV2);
                    // 書込み回数値による分岐値３
                    this.signatureSetting[i].DFWV3 = BitConverter.ToUInt32(paramData, analyzeIndex + INDEX_DFWV3);
                    // 書込み回数値による分岐値４
                    this.signatureSetting[i].DFWV4 = BitConverter.ToUInt32(paramData, analyzeIndex + INDEX_DFWV4);
                    // データメモリーサイズ
                    this.signatureSetting[i].DMEMSIZE = BitConverter.ToUInt32(paramData, analyzeIndex + INDEX_DMEMSIZE);
                    // データメモリーの総ブロック数
                    this.signatureSetting[i].DBLOCK = BitConverter.ToUInt16(paramData, analyzeIndex + INDEX_DBLOCK);
                    // データメモリー先頭ブロック番号
                    this.signatureSetting[i].DMEMBO = BitConverter.ToUInt16(paramData, analyzeIndex + INDEX_DMEMBO);
                }
            }
            catch (Exception e)
            {
                // Any failure inside one of the 32 records aborts the whole table, leaving
                // signatureSetting holding the array allocated above with only the earlier records
                // filled.
                if (typeof(Exception) == e.GetType() || typeof(SystemException) == e.GetType()) throw;
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }
        /// <summary>
        /// メモリーブロックテーブルの解析処理
        /// </summary>
        protected virtual void AnalyzeMemoryBlockTable(byte[] paramData)
        {
            // Each table holds 1024 uint32 entries (4096 bytes): program blocks start at 3504 and
            // data blocks at 7600. Entry i is read at base + 4·i, so program entry 10 is at 3544
            // and data entry 10 at 7640.
            try
            {
                // プログラムメモリーブロックテーブル
                this.progMemoryBlock = new UInt32[MEMORYBLOCK_COUNT];
                // データメモリーブロックテーブル
                this.dataMemoryBlock = new UInt32[MEMORYBLOCK_COUNT];
                // MEMORYBLOCK_COUNT 分だけ解析する
                for (int i = 0; i < MEMORYBLOCK_COUNT; i++)
                {
                    // プログラムメモリーブロックテーブル
                    this.progMemoryBlock[i] = BitConverter.ToUInt32(paramData, INDEX_PARAMETERFILE_PMEMORYBLOCKTABLE_PARAMETER + 4 * i);
                    // データメモリーブロックテーブル
                    this.dataMemoryBlock[i] = BitConverter.ToUInt32(paramData, INDEX_PARAMETERFILE_DMEMORYBLOCKTABLE_PARAMETER + 4 * i);
                }
            }
            catch (Exception e)
            {
                if (typeof(Exception) == e.GetType() || typeof(SystemException) == e.GetType()) throw;
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }
        /// <summary>
        /// パラメータブロックテーブルの解析処理
        /// </summary>
        protected virtual void AnalyzeParameterBlock(byte[] paramData)
        {
            // The four blocks fill offsets 11696 to 13295, ending exactly where the normal-mode k
            // table begins.
            try
            {
                // パラメーターブロックテーブル
                this.parameterBlock = new uint[PARAMETER_BLOCK_COUNT, PARAMETERBLOCKTABLE_PARAMETER_COUNT];
                // PARAMETER_BLOCK_COUNT 分だけ解析する
                for (int i = 0; i < PARAMETER_BLOCK_COUNT; i++)
                {
                    // PARAMETERBLOCKTABLE_PARAMETER_COUNT 分だけ解析する
                    for (int j = 0; j < PARAMETERBLOCKTABLE_PARAMETER_COUNT; j++)
                    {
                        // パラメーターブロックテーブル
                        int analyzeIndex = i * PARAMETERBLOCKTABLE_PARAMETER_COUNT * 4 + INDEX_PARAMETERFILE_PARAMETERBLOCKTABLE_PARAMETER + 4 * j;
                        // Block i covers 400 bytes (100 entries of 4 bytes) starting at 11696 +
                        // 400·i, and entry j sits 4·j further on. For i = 1 and j = 2, the offset
                        // is 11696 + 400 + 8 = 12104.
                        this.parameterBlock[i, j] = BitConverter.ToUInt32(paramData, analyzeIndex);

                    }
                }
            }
            catch (Exception e)
            {
                if (typeof(Exception) == e.GetType() || typeof(SystemException) == e.GetType()) throw;
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// K値テーブルの解析処理
        /// </summary>
        protected virtual void AnalyzeKTable(byte[] paramData)
        {
            // Both k tables are 130 raw bytes: normal mode at 13296 to 13425, and wide-voltage
            // mode at 13440 to 13569. The 14 bytes between them, 13426 to 13439, are not read.
            try
            {
                // k値テーブル（通常モード）
                this.kTableNormal = new byte[KTABLE_PARAMETER_COUNT];
                // k値テーブル（広電圧モード）
                this.kTableWideVoltage = new byte[KTABLE_PARAMETER_COUNT];
                // k値テーブル（通常モード）
                Buffer.BlockCopy(paramData, INDEX_NORMALMODE_K_VALUE, this.kTableNormal, 0, KTABLE_PARAMETER_COUNT);
                // k値テーブル（広電圧モード）
                Buffer.BlockCopy(paramData, INDEX_WIDEVOLTAGEMODE_K_VALUE, this.kTableWideVoltage, 0, KTABLE_PARAMETER_COUNT);
            }
            catch (Exception e)
            {
                if (typeof(Exception) == e.GetType() || typeof(SystemException) == e.GetType()) throw;
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }

        /// <summary>
        /// ウェイトテーブルの解析処理
        /// </summary>
        protected virtual void AnalyzeWaitTable(byte[] paramData)
        {
            // The clock index list and the wait rows are read independently of each other; neither
            // is used to index into the other here.
            try
            {
                // 動作周波数テーブル
                this.targetClockIndex = new byte[WAIT_TABLE_CLOCK_INDEX_COUNT];
                Buffer.BlockCopy(paramData, INDEX_TARGET_CLOCK, this.targetClockIndex, 0, WAIT_TABLE_CLOCK_INDEX_COUNT);
                // ウェイトテーブル
                this.waitTable = new uint[WAIT_TABLE_TABLE_COUNT, WAIT_TABLE_PARAMETER_COUNT];
                // Rows are 16 bytes apart, and each row holds its four uint32 fields at 13600,
                // 13604, 13608 and 13612 plus the row offset.
                int waitTableStartAddress = 0;
                for (int i = 0; i < WAIT_TABLE_TABLE_COUNT; i++)
                {
                    // The row offset is 16·i. For row 5 it is 80, so TDR is read at 13680 and the
                    // command-check wait at 13692; row 15 ends at byte 13855, the furthest read of
                    // the whole parse.
                    waitTableStartAddress = i * 16;
                    // TDR
                    this.waitTable[i, 0] = BitConverter.ToUInt32(paramData, WAIT_TABLE_TDR_START_ADDRESS + waitTableStartAddress);
                    // プログラム時間ウェイト
                    this.waitTable[i, 1] = BitConverter.ToUInt32(paramData, WAIT_TABLE_PROGRAM_WAIT_START_ADDRESS + waitTableStartAddress);
                    // ベリファイ時間ウェイト
                    this.waitTable[i, 2] = BitConverter.ToUInt32(paramData, WAIT_TABLE_VERIFY_WAIT_START_ADDRESS + waitTableStartAddress);
                    // コマンドチェック完了ウェイト
                    this.waitTable[i, 3] = BitConverter.ToUInt32(paramData, WAIT_TABLE_COMMAND_WAIT_START_ADDRESS + waitTableStartAddress);
                }
            }
            catch (Exception e)
            {
                // As with the other sections, an array that ends before byte 13856 makes this step
                // throw an ArgumentException wrapping the read error.
                if (typeof(Exception) == e.GetType() || typeof(SystemException) == e.GetType()) throw;
                throw new ArgumentException("Analytical failure", "settingData", e);
            }
        }
        #endregion
        public bool IsCrcError
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }
        /// <summary>
        /// Returns the live array from AnalyzeWaitTable, not a copy.
        /// </summary>
        public byte[] IsTargetClockIndex
        {
            get { return this.targetClockIndex; }
        }
        /// <summary>
        /// Indexed [row, field], with row 0 to 15 and field 0 = TDR, 1 = program wait, 2 = verify
        /// wait, 3 = command-check wait, as filled by AnalyzeWaitTable.
        /// </summary>
        public UInt32[,] IsWaitTable
        {
            get { return this.waitTable; }
        }
        /// <summary>
        /// 一覧に使う用の
        /// 製造対会社種別を取得
        /// </summary>
        public EnumType.ManufactureType GetManufactureType()
        {
            // Returns Calvilor no matter what the parsed file contains.
            return EnumType.ManufactureType.Calvilor;
        }
        /// <summary>
        /// Header offsets: the name field starts at 16 and runs 32 bytes to 47, so the flow section
        /// starts at 48. Bytes 12 to 15, after the two-byte product version, are not read.
        /// </summary>
        protected static readonly int INDEX_PFVer = 0;
        protected static readonly int INDEX_PCRC = 2;
        protected static readonly int INDEX_PNO = 6;
        protected static readonly int INDEX_PVER = 10;
        protected static readonly int INDEX_PFNAME = 16;
        protected static readonly int PFNAME_LENGTH = 32;

        /// <summary>
        /// Flow section: eight single-byte selectors at 48 to 55, in the order flow, R, SI, B, E,
        /// SE, RD, C.
        /// </summary>
        protected static readonly int INDEX_PARAMETERFILE_FLOW_BASE = 48;
        protected static readonly int INDEX_FLOW = INDEX_PARAMETERFILE_FLOW_BASE;
        protected static readonly int INDEX_TYPER = INDEX_PARAMETERFILE_FLOW_BASE + 1;
        protected static readonly int INDEX_TYPESI = INDEX_PARAMETERFILE_FLOW_BASE + 2;
        protected static readonly int INDEX_TYPEB = INDEX_PARAMETERFILE_FLOW_BASE + 3;
        protected static readonly int INDEX_TYPEE = INDEX_PARAMETERFILE_FLOW_BASE + 4;
        protected static readonly int INDEX_TYPESE = INDEX_PARAMETERFILE_FLOW_BASE + 5;
        protected static readonly int INDEX_TYPERD = INDEX_PARAMETERFILE_FLOW_BASE + 6;
        protected static readonly int INDEX_TYPER_C = INDEX_PARAMETERFILE_FLOW_BASE + 7;

        /// <summary>
        /// Global offsets count from 64. The four-byte fields sit at +16 to +24 and +32 to +56, and
        /// single bytes sit at +28, +29, +31, +60 and +61.
        /// </summary>
        protected static readonly int INDEX_PARAMETERFILE_GLOBAL_BASE = 64;
        protected static readonly int INDEX_MULTI = INDEX_PARAMETERFILE_GLOBAL_BASE;
        protected static readonly int INDEX_CLKMAX = INDEX_PARAMETERFILE_GLOBAL_BASE + 16;
        protected static readonly int INDEX_CLKX1MAX = INDEX_PARAMETERFILE_GLOBAL_BASE + 20;
        protected static readonly int INDEX_CLKX1MIN = INDEX_PARAMETERFILE_GLOBAL_BASE + 24;
        protected static readonly int INDEX_VDDMAX = INDEX_PARAMETERFILE_GLOBAL_BASE + 28;
        protected static readonly int INDEX_CODEF = INDEX_PARAMETERFILE_GLOBAL_BASE + 29;
        /// <summary>
        /// Given as an absolute offset rather than from the global base; 94 equals 64 + 30, the
        /// byte between CODEF at +29 and VDDMIN at +31.
        /// </summary>
        protected static readonly int SECURITY_FLAG_START_ADDRESS = 94;
        protected static readonly int INDEX_VDDMIN = INDEX_PARAMETERFILE_GLOBAL_BASE + 31;
        protected static readonly int INDEX_SCKMAX = INDEX_PARAMETERFILE_GLOBAL_BASE + 32;
        protected static readonly int INDEX_SCKMIN = INDEX_PARAMETERFILE_GLOBAL_BASE + 36;
        protected static readonly int INDEX_BPSMAX = INDEX_PARAMETERFILE_GLOBAL_BASE + 40;
        protected static readonly int INDEX_BPSMIN = INDEX_PARAMETERFILE_GLOBAL_BASE + 44;
        protected static readonly int INDEX_CLKX1DEF = INDEX_PARAMETERFILE_GLOBAL_BASE + 48;
        protected static readonly int INDEX_SCKDEF = INDEX_PARAMETERFILE_GLOBAL_BASE + 52;
        protected static readonly int INDEX_BPSDEF = INDEX_PARAMETERFILE_GLOBAL_BASE + 56;
        protected static readonly int INDEX_VDDDEF = INDEX_PARAMETERFILE_GLOBAL_BASE + 60;
        /// <summary>
        /// COMDEF is a single byte read into comDef by the global parameter parser.
        /// </summary>
        protected static readonly int INDEX_COMDEF = INDEX_PARAMETERFILE_GLOBAL_BASE + 61;

        /// <summary>
        /// 36 equals 9 blocks × 4 bytes, the same distance written as the literal +36 in
        /// INDEX_OPTION_BYTESET.
        /// </summary>
        protected static readonly int OPTION_BYTE_LENGTH = 36;
        protected static readonly int OPTION_BYTE_BLOCKNUM = 9;
        protected static readonly int OPTION_BYTE_BLOCKLEN = 4;
        protected static readonly int INDEX_PARAMETERFILE_OPTION_BASE = 128;
        protected static readonly int INDEX_OPTION_BYTEDEF = INDEX_PARAMETERFILE_OPTION_BASE;
        protected static readonly int INDEX_OPTION_BYTESET = INDEX_PARAMETERFILE_OPTION_BASE + 36;

        /// <summary>
        /// Field offsets FLMD to CSTRING are relative to each 32-byte record. Byte 3 is not read,
        /// and CSTRING's 24 bytes from offset 8 fill the record to its end at 31.
        /// </summary>
        protected static readonly int COMMUNICATIONMODE_COUNT = 8;
        protected static readonly int COMMUNICATIONMODE_SIZE = 32;
        protected static readonly int INDEX_PARAMETERFILE_COMMUNICATIONMODE_PARAMETER = 176;
        protected static readonly int INDEX_FLMD = 0;
        protected static readonly int INDEX_CMOD = 1;
        protected static readonly int INDEX_CFLG = 2;
        protected static readonly int INDEX_CCLK = 4;
        protected static readonly int INDEX_CSTRING = 8;
        protected static readonly int CSTRING_LENGTH = 24;

        /// <summary>
        /// Record layout within 96 bytes: SIG at 0, PMEMBO at 30, PMEMSIZE at 32, PBLOCK at 36,
        /// PRMBLOCK at 38, the name at 39 to 63, four DFWV values at 64 to 79, DMEMSIZE at 80,
        /// DBLOCK at 84 and DMEMBO at 86. Bytes 88 to 95 are not read.
        /// </summary>
        protected static readonly int PARAMS_SIGNATURE_COUNT = 32;
        protected static readonly int SIGNATURE_LENGTH = 30;
        protected static readonly int SIGNATURE_PARAMETER_SIZE = 96;
        protected static readonly int INDEX_PARAMETERFILE_SIGNATURE_BASE = 432;
        protected static readonly int INDEX_SIGNATURE = 0;
        protected static readonly int INDEX_PMEMBO = 30;
        protected static readonly int INDEX_PMEMSIZE = 32;
        protected static readonly int INDEX_PBLOCK = 36;
        protected static readonly int INDEX_PRMBLOCK = 38;
        protected static readonly int INDEX_DEVICENAME = 39;
        protected static readonly int DEVICENAME_LENGTH = 25;
        protected static readonly int INDEX_DFWV1 = 64;
        protected static readonly int INDEX_DFWV2 = 68;
        protected static readonly int INDEX_DFWV3 = 72;
        protected static readonly int INDEX_DFWV4 = 76;
        protected static readonly int INDEX_DMEMSIZE = 80;
        protected static readonly int INDEX_DBLOCK = 84;
        protected static readonly int INDEX_DMEMBO = 86;

        /// <summary>
        /// 3504 = 432 + 32 × 96, the end of the signature table, and 7600 = 3504 + 1024 × 4, so the
        /// two block tables sit back to back.
        /// </summary>
        protected static readonly int MEMORYBLOCK_COUNT = 1024;
        protected static readonly int INDEX_PARAMETERFILE_PMEMORYBLOCKTABLE_PARAMETER = 3504;
        protected static readonly int INDEX_PARAMETERFILE_DMEMORYBLOCKTABLE_PARAMETER = 7600;

        /// <summary>
        /// 11696 = 7600 + 4096, directly after the data memory block table.
        /// </summary>
        protected static readonly int INDEX_PARAMETERFILE_PARAMETERBLOCKTABLE_PARAMETER = 11696;
        protected static readonly int PARAMETERBLOCKTABLE_PARAMETER_COUNT = 100;
        protected static readonly int PARAMETER_BLOCK_COUNT = 4;

        /// <summary>
        /// 13440 is 144 bytes after 13296, leaving 14 bytes unread after the 130-byte normal table.
        /// </summary>
        protected static readonly int INDEX_NORMALMODE_K_VALUE = 13296;
        protected static readonly int INDEX_WIDEVOLTAGEMODE_K_VALUE = 13440;
        protected static readonly int KTABLE_PARAMETER_COUNT = 130;

        /// <summary>
        /// The eight clock bytes end at 13591, and the wait table starts at 13600.
        /// </summary>
        private static readonly int INDEX_TARGET_CLOCK = 13584;
        private static readonly int WAIT_TABLE_CLOCK_INDEX_COUNT = 8;
        
        /// <summary>
        /// The 16-byte row stride is written in AnalyzeWaitTable as a literal rather than kept
        /// here; it equals WAIT_TABLE_PARAMETER_COUNT × 4.
        /// </summary>
        private static readonly int WAIT_TABLE_PARAMETER_COUNT = 4;
        private static readonly int WAIT_TABLE_TABLE_COUNT = 16;
        private static readonly int WAIT_TABLE_TDR_START_ADDRESS = 13600;
        private static readonly int WAIT_TABLE_PROGRAM_WAIT_START_ADDRESS = 13604;
        private static readonly int WAIT_TABLE_VERIFY_WAIT_START_ADDRESS = 13608;
        private static readonly int WAIT_TABLE_COMMAND_WAIT_START_ADDRESS = 13612;
    }
}
