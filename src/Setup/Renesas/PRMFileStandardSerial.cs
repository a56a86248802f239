namespace Soldevan.StickWriter.Setup.Renesas
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Soldevan.StickWriter.Setup.EnumType;

    /// <summary>
    /// 機種構成情報の解析クラス（R8C標準シリアル）
    /// </summary>
    internal class PRMFileStandardSerial : PRMFileRenesas
    {
        /// <summary>
        /// Start-address table begins at byte 6432: four areas of 256 uint entries, 4 bytes each,
        /// so 4 * 256 * 4 = 4096 bytes, ending at 10528.
        /// </summary>
        protected static readonly int INDEX_START_ADDRESS = 6432;
        /// <summary>
        /// End-address table begins at byte 10528, exactly 4096 bytes after the start table, so the
        /// two tables are contiguous and the data must be at least 10528 + 4096 = 14624 bytes long.
        /// </summary>
        protected static readonly int INDEX_END_ADDRESS = 10528;
        /// <summary>
        /// Entries per area in both block address tables; the byte stride between areas is this
        /// times 4.
        /// </summary>
        protected static readonly int NUMBER_OF_BLOCK_ADDRESS = 256;
        /// <summary>
        /// Number of areas (first index of sBlockAddr and eBlockAddr); GetSBlockAddr and
        /// GetEBlockAddr accept only 0 to this minus 1.
        /// </summary>
        protected static readonly int NUMBER_OF_ADDRESS = 4;

        /// <summary>
        /// PFVer値の取得、設定を行います。
        /// </summary>
        /// <value>PFVer値</value>
        public override ushort PFVer
        {
            set
            {
                this.pFVer = value;
            }

            get
            {
                return this.pFVer;
            }
        }

        /// <summary>
        /// PCRC値の取得、設定を行います。
        /// </summary>
        /// <value>PCRC値</value>
        public override uint PCRC
        {
            set
            {
                this.pCrc = value;
            }

            get
            {
                return this.pCrc;
            }
        }

        /// <summary>
        /// PNO値の取得、設定を行います。
        /// </summary>
        /// <value>PNO値</value>
        public override uint PNo
        {
            set
            {
                this.pNo = value;
            }

            get
            {
                return this.pNo;
            }
        }

        /// <summary>
        /// PVER値の取得、設定を行います。
        /// </summary>
        /// <value>PVER値</value>
        public override ushort PVer
        {
            set
            {
                this.pVer = value;
            }

            get
            {
                return this.pVer;
            }
        }

        /// <summary>
        /// PFName値の取得、設定を行います。
        /// </summary>
        /// <value>PFName値</value>
        public override string PFName
        {
            set
            {
                this.pfName = value;
            }

            get
            {
                return this.pfName;
            }
        }

        /// <summary>
        /// MODE値の取得、設定を行います。
        /// </summary>
        /// <value>MODE値</value>
        public override FunctionSupportState[] Mode
        {
            // Mode has no backing store to replace; the array is filled only by
            // analyzeCommunicationDataParameter, so assignments are ignored.
            set
            {
                // nothing to do.
            }

            get
            {
                return this.mode;
            }
        }

        /// <summary>
        /// VST値の取得、設定を行います。
        /// </summary>
        /// <value>VST値</value>
        public override FunctionSupportState VST
        {
            set
            {
                this.vst = value;
            }

            get
            {
                return this.vst;
            }
        }

        /// <summary>
        /// ModeG値の取得、設定を行います。
        /// </summary>
        /// <value>ModeG値</value>
        public override FunctionSupportState ModeG
        {
            set
            {
                this.modeG = value;
            }

            get
            {
                return this.modeG;
            }
        }

        /// <summary>
        /// LockB値の取得、設定を行います。
        /// </summary>
        /// <value>LockB値</value>
        public override FunctionSupportState LockB
        {
            set
            {
                this.lockB = value;
            }

            get
            {
                return this.lockB;
            }
        }

        /// <summary>
        /// ID値の取得、設定を行います。
        /// </summary>
        /// <value>ID値</value>
        public override FunctionSupportState ID
        {
            set
            {
                this.id = value;
            }

            get
            {
                return this.id;
            }
        }

        /// <summary>
        /// VddMax値の取得、設定を行います。
        /// </summary>
        /// <value>VddMax値</value>
        public override byte VddMax
        {
            set
            {
                this.vddMax = value;
            }

            get
            {
                return this.vddMax;
            }
        }

        /// <summary>
        /// VddMin値の取得、設定を行います。
        /// </summary>
        /// <value>VddMin値</value>
        public override byte VddMin
        {
            set
            {
                this.vddMin = value;
            }

            get
            {
                return this.vddMin;
            }
        }

        /// <summary>
        /// VddDef値の取得、設定を行います。
        /// </summary>
        /// <value>VddDef値</value>
        public override byte VddDef
        {
            set
            {
                this.vddDef = value;
            }

            get
            {
                return this.vddDef;
            }
        }

        /// <summary>
        /// ComDef値の取得、設定を行います。
        /// </summary>
        /// <value>ComDef値</value>
        public override byte ComDef
        {
            set
            {
                this.comDef = value;
            }

            get
            {
                return this.comDef;
            }
        }

        /// <summary>
        /// BpsDef値の取得、設定を行います。
        /// </summary>
        /// <value>BpsDef値</value>
        public override uint BpsDef
        {
            set
            {
                this.bpsDef = value;
            }

            get
            {
                return this.bpsDef;
            }
        }

        /// <summary>
        /// ClkDef値の取得、設定を行います。
        /// </summary>
        /// <value>ClkDef値</value>
        public override ushort ClkDef
        {
            set
            {
                this.clkDef = value;
            }

            get
            {
                return this.clkDef;
            }
        }

        /// <summary>
        /// MulNum値の取得、設定を行います。
        /// </summary>
        /// <value>MulNum値</value>
        public override byte MulNum
        {
            set
            {
                this.mulNum = value;
            }

            get
            {
                return this.mulNum;
            }
        }

        /// <summary>
        /// Mul1Def値の取得を行います。
        /// </summary>
        /// <value>Mul1Def値</value>
        public override byte Mul1Def
        {
            get
            {
                return this.mul1Def;
            }
        }

        /// <summary>
        /// Mul2Def値の取得を行います。
        /// </summary>
        /// <value>Mul2Def値</value>
        public override byte Mul2Def
        {
            get
            {
                return this.mul2Def;
            }
        }

        /// <summary>
        /// WSize値の取得を行います。
        /// </summary>
        /// <value>WSize値</value>
        public override ushort WSize
        {
            get
            {
                return this.wSize;
            }
        }

        /// <summary>
        /// CclkMin値の取得を行います。
        /// </summary>
        /// <value>CclkMin値</value>
        public override ushort CclkMin
        {
            get
            {
                return this.cclkMin;
            }
        }

        /// <summary>
        /// CclkMax値の取得を行います。
        /// </summary>
        /// <value>CclkMax値</value>
        public override ushort CclkMax
        {
            get
            {
                return this.cclkMax;
            }
        }

        /// <summary>
        /// PclkMin値の取得を行います。
        /// </summary>
        /// <value>PclkMin値</value>
        public override ushort PclkMin
        {
            get
            {
                return this.pclkMin;
            }
        }

        /// <summary>
        /// PclkMax値の取得を行います。
        /// </summary>
        /// <value>PclkMax値</value>
        public override ushort PclkMax
        {
            get
            {
                return this.pclkMax;
            }
        }

        /// <summary>
        /// SclkDef値の取得を行います。
        /// </summary>
        /// <value>SclkDef値</value>
        public override uint SclkDef
        {
            get
            {
                return this.sclkDef;
            }
        }

        /// <summary>
        /// Mul1配列の取得を行います。
        /// </summary>
        /// <value>Mul1配列</value>
        public override byte[] Mul1
        {
            get
            {
                return this.mul1x;
            }
        }

        /// <summary>
        /// Mul2配列の取得を行います。
        /// </summary>
        /// <value>Mul2配列</value>
        public override byte[] Mul2
        {
            get
            {
                return this.mul2x;
            }
        }

        /// <summary>
        /// ALLEID値の取得、設定を行います。
        /// </summary>
        /// <value>ALLEID値</value>
        public override byte[] AllEraseId
        {
            set
            {
                this.alleId = value;
            }

            get
            {
                return this.alleId;
            }
        }

        /// <summary>
        /// 署名情報の取得を行います。
        /// </summary>
        /// <value>署名情報</value>
        public override SignatureRenesas[] Signature
        {
            get
            {
                return this.signature;
            }
        }

        /// <summary>
        /// TWM配列の取得を行います。
        /// </summary>
        /// <value>TWM配列</value>
        public override uint[] ParameterBlockTwm
        {
            get
            {
                return this.twm;
            }
        }

        /// <summary>
        /// TWU配列の取得を行います。
        /// </summary>
        /// <value>TWU配列</value>
        public override uint[] ParameterBlockTwu
        {
            get
            {
                return this.twu;
            }
        }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        private PRMFileStandardSerial()
        {
        }

        /// <summary>
        /// 解析クラスのコンストラクタ
        /// </summary>
        /// <param name="parameterData">setting.dat、paramsr.bin、または詳細機種対応PRMファイルからのデータ配列（256Byte未満の場合、ArgumentException）</param>
        public PRMFileStandardSerial(byte[] parameterData)
        {
            // Every array is allocated before AnalyzedData runs because the analyzers only fill
            // elements and never create the arrays, so their sizes decide how much is read.
            this.mode = new FunctionSupportState[PRMFileRenesas.COMMUNICATIONMODE_COUNT];
            // Eight entries each; analyzeGlobalParameter reads as many bytes as mul1x has for both
            // lists, so mul2x must be at least as long.
            this.mul1x = new byte[8];
            this.mul2x = new byte[8];
            this.signature = new SignatureRenesas[PRMFileRenesas.NUMBER_OF_SIGNATURE_SETTING];
            this.twm = new uint[PRMFileRenesas.PARAMETER_BLOCK_TWM_COUNT];
            this.twu = new uint[PRMFileRenesas.PARAMETER_BLOCK_TWU_COUNT];
            this.sBlockAddr = new uint[NUMBER_OF_ADDRESS, NUMBER_OF_BLOCK_ADDRESS];
            this.eBlockAddr = new uint[NUMBER_OF_ADDRESS, NUMBER_OF_BLOCK_ADDRESS];
            // Its length sets how many all-erase ID bytes are copied from the global block.
            this.alleId = new byte[PRMFileRenesas.ALLEID_LENGTH];
            // Reads the data at once, so a buffer that is too short throws here and no object is
            // returned.
            this.AnalyzedData(parameterData);
        }

        /// <summary>
        /// パラメータデータの解析を行います。
        /// </summary>
        /// <param name="parameterData">setting.dat、paramsr.bin、または詳細機種対応PRMファイルからのデータ配列（256Byte未満の場合、ArgumentException）</param>
        public override void AnalyzedData(byte[] parameterData)
        {
            // The base class parses first; the steps below then fill this class's fields, and a
            // step throws without running the ones after it.
            base.AnalyzedData(parameterData);
            this.analyzeParameterInformation(parameterData);
            this.analyzeCommunicationDataParameter(parameterData);
            this.analyzeGlobalParameter(parameterData);
            this.analyzeSignatureSetting(parameterData);
            this.analyzeParameterBlockSetting(parameterData);
            // Runs outside any try block, so a buffer shorter than the address tables throws
            // ArgumentException from BitConverter directly, not the wrapped "Analytical failure".
            this.analyzeParameterBlockAddressInformation(parameterData);
        }

        /// <summary>
        /// 指定した識別子のパラメーターブロックの開始アドレスを取得します。
        /// </summary>
        /// <param name="index">識別子</param>
        /// <returns>指定した識別子のパラメーターブロックの開始アドレス</returns>
        internal override uint[] GetSBlockAddr(int index)
        {
            // Returns a new copy of one row, so callers cannot change the stored table.
            uint[] RetSBlockAddr = new uint[NUMBER_OF_BLOCK_ADDRESS];

            // An index out of range returns 256 zeros instead of throwing.
            if (index < 0 || index >= NUMBER_OF_ADDRESS)
            {
                return RetSBlockAddr;
            }

            for (int m = 0; m < NUMBER_OF_BLOCK_ADDRESS; m++)
            {
                RetSBlockAddr[m] = sBlockAddr[index, m];
            }

            return RetSBlockAddr;
        }

        /// <summary>
        /// 指定した識別子のパラメーターブロックの終了アドレスを取得します。
        /// </summary>
        /// <param name="index">識別子</param>
        /// <returns>指定した識別子のパラメーターブロックの終了アドレス</returns>
        internal override uint[] GetEBlockAddr(int index)
        {
            // Same copy and range rules as GetSBlockAddr, applied to the end-address table.
            uint[] RetEBlockAddr = new uint[NUMBER_OF_BLOCK_ADDRESS];

            if (index < 0 || index >= NUMBER_OF_ADDRESS)
            {
                return RetEBlockAddr;
            }

            for (int m = 0; m < NUMBER_OF_BLOCK_ADDRESS; m++)
            {
                RetEBlockAddr[m] = eBlockAddr[index, m];
            }

            return RetEBlockAddr;
        }

        /// <summary>
        /// 製造メーカーの取得を行います。
        /// </summary>
        /// <returns>製造メーカー</returns>
        public override ManufactureType GetManufactureType()
        {
            // Fixed for this class; it does not depend on the parsed data.
            return ManufactureType.RenesasR8C;
        }

        /// <summary>
        /// 機種構成情報のPFVer、PCRC、PNO、PVER、PFNameを解析
        /// </summary>
        /// <param name="paramData">setting.dat、paramsr.bin、または詳細機種対応PRMファイルからのデータ配列（256Byte未満の場合、ArgumentException）</param>
        private void analyzeParameterInformation(byte[] paramData)
        {
            try
            {
                // パラメータバージョン
                this.pFVer = BitConverter.ToUInt16(paramData, PRMFileRenesas.INDEX_PFVer);

                // チェックサム
                this.pCrc = BitConverter.ToUInt32(paramData, PRMFileRenesas.INDEX_PCRC);

                // パラメータNo
                this.pNo = BitConverter.ToUInt32(paramData, PRMFileRenesas.INDEX_PNO);

                // パラメータファイルバージョン
                this.pVer = BitConverter.ToUInt16(paramData, PRMFileRenesas.INDEX_PVER);

                // パラメータファイル名
                List<byte> pFileName = new List<byte>();
                // The name is stored NUL-terminated; reading stops at the first zero or after
                // PFNAME_LENGTH bytes, whichever comes first. A zero in the first byte gives an
                // empty string.
                for (int m = 0; m < PRMFileRenesas.PFNAME_LENGTH; m++)
                {
                    if (paramData[PRMFileRenesas.INDEX_PFNAME + m] == 0)
                    {
                        break;
                    }

                    pFileName.Add(paramData[PRMFileRenesas.INDEX_PFNAME + m]);
                }

                // ASCII decoding turns bytes above 0x7F into '?'.
                this.pfName = Encoding.ASCII.GetString(pFileName.ToArray());
            }
            catch (Exception ex)
            {
                // Plain Exception and SystemException are rethrown unchanged; any other type, such
                // as ArgumentException or IndexOutOfRangeException from a short buffer, is wrapped
                // as ArgumentException with the original as its inner exception.
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", ex);
            }
        }

        /// <summary>
        /// 機種構成情報の通信データ設定を解析
        /// </summary>
        /// <param name="paramData">setting.dat、paramsr.bin、または詳細機種対応PRMファイルからのデータ配列（256Byte未満の場合、ArgumentException）</param>
        private void analyzeCommunicationDataParameter(byte[] paramData)
        {
            try
            {
                // 通信データ設定
                for (int m = 0; m < PRMFileRenesas.COMMUNICATIONMODE_COUNT; m++)
                {
                    // Raw bytes are cast to the enum without range checking, so a value that is
                    // not a defined member is kept as it is.
                    this.mode[m] = (FunctionSupportState)paramData[PRMFileRenesas.INDEX_COMMUNICATION_MODE + m];
                }

                // VST対象デバイス
                this.vst = (FunctionSupportState)paramData[PRMFileRenesas.INDEX_VST];

                // モード転送
                this.modeG = (FunctionSupportState)paramData[PRMFileRenesas.INDEX_MODEG];

                // プロテクト
                this.lockB = (FunctionSupportState)paramData[PRMFileRenesas.INDEX_LOCKB];

                // ID照合
                this.id = (FunctionSupportState)paramData[PRMFileRenesas.INDEX_ID_FLG];
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", ex);
            }
        }

        /// <summary>
        /// 機種構成情報のグローバルパラメータを解析
        /// </summary>
        /// <param name="paramData">setting.dat、paramsr.bin、または詳細機種対応PRMファイルからのデータ配列（256Byte未満の場合、ArgumentException）</param>
        private void analyzeGlobalParameter(byte[] paramData)
        {
            try
            {
                // 最大動作電圧
                this.vddMax = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE];

                // 最小動作電圧
                this.vddMin = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_VDDMIN];

                // 初期追加電圧
                this.vddDef = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_VDDDEF];

                // 初期通信モード
                this.comDef = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_COMDEF];

                // 初期転送レート
                this.bpsDef = BitConverter.ToUInt32(paramData, PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_BPSDEF);

                // 初期クロック乗数
                this.clkDef = BitConverter.ToUInt16(paramData, PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_CLKDEF);

                // 周辺クロック有効数
                this.mulNum = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_MULNUM];

                // 初期周辺クロック乗数DMS
                this.mul1Def = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_MUL1DEF];

                // 初期周辺クロック乗数DCS
                this.mul2Def = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_MUL2DEF];

                // ワークサイズ（Byte）
                this.wSize = BitConverter.ToUInt16(paramData, PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_W_SIZE);

                // 最小CPUクロック（MHz、小数点*10倍値）
                this.cclkMin = BitConverter.ToUInt16(paramData, PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_CCLK_MIN);

                // 最大CPUクロック（MHz、小数点*10倍値）
                this.cclkMax = BitConverter.ToUInt16(paramData, PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_CCLK_MAX);

                // 最小周辺クロック（MHz、小数点*10倍値）
                this.pclkMin = BitConverter.ToUInt16(paramData, PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_PCLK_MIN);

                // 最大周辺クロック（MHz、小数点*10倍値）
                this.pclkMax = BitConverter.ToUInt16(paramData, PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_PCLK_MAX);

                // SSCG設定
                this.sclkDef = BitConverter.ToUInt32(paramData, PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_SCLK_DEF);

                // 周辺クロックDMS値リスト
                for (int i = 0; i < this.mul1x.Length; i++)
                {
                    // Both lists share one loop and mul1x's length; they sit at separate offsets
                    // INDEX_MUL1X and INDEX_MUL2X in the global block.
                    this.mul1x[i] = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_MUL1X + i];
                    this.mul2x[i] = paramData[PRMFileRenesas.INDEX_GLOBAL_BASE + PRMFileRenesas.INDEX_MUL2X + i];
                }

                // 一括消去ID
                System.Array.Copy(paramData, PRMFileRenesas.INDEX_GLOBAL_BASE + 48, this.alleId, 0, this.alleId.Length);
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", ex);
            }
        }

        /// <summary>
        /// 機種構成情報の署名情報を解析
        /// </summary>
        /// <param name="paramData">setting.dat、paramsr.bin、または詳細機種対応PRMファイルからのデータ配列（256Byte未満の場合、ArgumentException）</param>
        private void analyzeSignatureSetting(byte[] paramData)
        {
            try
            {
                int idx;
                for (int m = 0; m < PRMFileRenesas.NUMBER_OF_SIGNATURE_SETTING; m++)
                {
                    // A new object is created for each slot, so parsing again replaces the earlier
                    // signatures instead of changing them in place.
                    this.signature[m] = new SignatureRenesas();

                    // Each signature record has a fixed size, so record m starts at the base plus
                    // m * SIGNATURE_SETTING_SIZE; for example, with size S, record 2 starts at the
                    // base plus 2S. The field offsets below are relative to that start.
                    idx = PRMFileRenesas.INDEX_SIGNATURE_BASE + (m * PRMFileRenesas.SIGNATURE_SETTING_SIZE);
                    List<byte> deviceName = new List<byte>();
                    for (int i = 0; i < PRMFileRenesas.DEVNAME_LENGTH; i++)
                    {
                        // The device name follows the same NUL-terminated rule as the parameter
                        // file name, limited to DEVNAME_LENGTH bytes.
                        if (paramData[idx + PRMFileRenesas.INDEX_DEVICENAME + i] == 0)
                        {
                            break;
                        }

                        deviceName.Add(paramData[idx + PRMFileRenesas.INDEX_DEVICENAME + i]);
                    }

                    this.signature[m].DeviceName = Encoding.ASCII.GetString(deviceName.ToArray());

                    // P領域サイズ
                    this.signature[m].PMEMSIZE = BitConverter.ToUInt32(paramData, idx + PRMFileRenesas.INDEX_PMEMSIZE);

                    // P領域開始アドレス
                    this.signature[m].PSADD = BitConverter.ToUInt32(paramData, idx + PRMFileRenesas.INDEX_PSADD);

                    // P領域終了アドレス
                    this.signature[m].PEADD = BitConverter.ToUInt32(paramData, idx + PRMFileRenesas.INDEX_PEADD);

                    // P領域サムコード
                    this.signature[m].PSUM = BitConverter.ToUInt32(paramData, idx + PRMFileRenesas.INDEX_PSUM);

                    // D領域サイズ
                    this.signature[m].DMEMSIZE = BitConverter.ToUInt32(paramData, idx + PRMFileRenesas.INDEX_DMEMSIZE);

                    // D領域開始アドレス
                    this.signature[m].DSADD = BitConverter.ToUInt32(paramData, idx + PRMFileRenesas.INDEX_DSADD);

                    // D領域終了アドレス
                    this.signature[m].DEADD = BitConverter.ToUInt32(paramData, idx + PRMFileRenesas.INDEX_DEADD);

                    // D領域サムコード
                    this.signature[m].DSUM = BitConverter.ToUInt32(paramData, idx + PRMFileRenesas.INDEX_DSUM);

                    // U領域サイズ
                    this.signature[m].UMEMSIZE = BitConverter.ToUInt32(paramData, idx + PRMFileRenesas.INDEX_UMEMSIZE);

                    // U領域開始アドレス
                    this.signature[m].USADD = BitConverter.ToUInt32(paramData, idx + PRMFileRenesas.INDEX_USADD);

                    // U領域終了アドレス
                    this.signature[m].UEADD = BitConverter.ToUInt32(paramData, idx + PRMFileRenesas.INDEX_UEADD);

                    // ID領域開始アドレス
                    this.signature[m].IDADD = BitConverter.ToUInt32(paramData, idx + PRMFileRenesas.INDEX_IDADD);

                    // P領域開始ブロック番号
                    this.signature[m].PSB = paramData[idx + PRMFileRenesas.INDEX_PSB];

                    // P領域終了ブロック番号
                    this.signature[m].PEB = paramData[idx + PRMFileRenesas.INDEX_PEB];

                    // D領域開始ブロック番号
                    this.signature[m].DSB = paramData[idx + PRMFileRenesas.INDEX_DSB];

                    // D領域終了ブロック番号
                    this.signature[m].DEB = paramData[idx + PRMFileRenesas.INDEX_DEB];

                    // U領域開始ブロック番号
                    this.signature[m].USB = paramData[idx + PRMFileRenesas.INDEX_USB];

                    // U領域終了ブロック番号
                    this.signature[m].UEB = paramData[idx + PRMFileRenesas.INDEX_UEB];

                    // パラメータブロック数
                    this.signature[m].BATN = paramData[idx + PRMFileRenesas.INDEX_BATN];

                    // デバイスコード
                    this.signature[m].DevCode = BitConverter.ToUInt32(paramData, idx + PRMFileRenesas.INDEX_DEVCODE);
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", ex);
            }
        }

        /// <summary>
        /// 機種構成情報のパラメータブロック設定を解析
        /// </summary>
        /// <param name="paramData">setting.dat、paramsr.bin、または詳細機種対応PRMファイルからのデータ配列（256Byte未満の場合、ArgumentException）</param>
        private void analyzeParameterBlockSetting(byte[] paramData)
        {
            try
            {
                // TWM値のリスト
                for (int m = 0; m < PRMFileRenesas.PARAMETER_BLOCK_TWM_COUNT; m++)
                {
                    // TWM entries are consecutive little-endian uints starting at
                    // INDEX_PARAMETER_BLOCK; entry m is at that offset plus 4m.
                    this.twm[m] = BitConverter.ToUInt32(paramData, PRMFileRenesas.INDEX_PARAMETER_BLOCK + (4 * m));
                }

                // TWU値のリスト
                for (int m = 0; m < PRMFileRenesas.PARAMETER_BLOCK_TWU_COUNT; m++)
                {
                    // The TWU list begins INDEX_TWU bytes into the same parameter block, with the
                    // same 4-byte stride.
                    this.twu[m] = BitConverter.ToUInt32(paramData, PRMFileRenesas.INDEX_PARAMETER_BLOCK + PRMFileRenesas.INDEX_TWU + (4 * m));
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }

                throw new ArgumentException("Analytical failure", "settingData", ex);
            }
        }

        /// <summary>
        /// 機種構成情報のアドレス情報を解析。
        /// </summary>
        /// <param name="parameterData">setting.dat、paramsr.bin、または詳細機種対応PRMファイルからの機種構成情報</param>
        private void analyzeParameterBlockAddressInformation(byte[] parameterData)
        {
            for (int AreaNo = 0; AreaNo < NUMBER_OF_ADDRESS; AreaNo++)
            {
                for (int m = 0; m < NUMBER_OF_BLOCK_ADDRESS; m++)
                {
                    // Entry (area, m) is at 6432 + area*1024 + m*4; for example, area 1, m 2 reads
                    // at 6432 + 1024 + 8 = 7464.
                    this.sBlockAddr[AreaNo, m] = BitConverter.ToUInt32(parameterData, (int)INDEX_START_ADDRESS + (AreaNo * NUMBER_OF_BLOCK_ADDRESS * 4) + (m * 4));
                    // The end table uses the same layout from 10528, so area 1, m 2 reads at
                    // 11560.
                    this.eBlockAddr[AreaNo, m] = BitConverter.ToUInt32(parameterData, (int)INDEX_END_ADDRESS + (AreaNo * NUMBER_OF_BLOCK_ADDRESS * 4) + (m * 4));
                }
            }
        }
    }
}
