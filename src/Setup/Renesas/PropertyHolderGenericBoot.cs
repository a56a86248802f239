/*
 * Holds the GenericBoot setup that a property grid shows, and moves it between the grid and a
 * setting file. SetPropertyData takes a parameter file and a setting file. referenceSettingFile
 * then runs ten initializers in a fixed order. They fill the backing fields and use the base class
 * to hide, show or lock grid rows by property name. The clock, peripheral-rate and speed setters
 * raise a private event that recomputes the error margin, which the grid shows read-only.
 * checkPropertyGBInput checks the clocks, the margin and the block ranges. ToByteArray writes
 * every field back into the setting file and then serializes it. One instance is shared through
 * Instance.
 */
namespace Soldevan.StickWriter.Setup.Renesas
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using Soldevan.StickWriter.HexFileManagement;
    using Soldevan.StickWriter.Messaging;
    using Soldevan.StickWriter.OrgException;

    /// <summary>
    /// GenericBoot用のプロパティホルダー。
    /// </summary>
    internal class PropertyHolderGenericBoot : PropertyHolder
    {
        /// <summary>
        /// GetUartItemCollection offers each entry as an "N bps" choice, in table order.
        /// CommunicationType falls back to entry 0 when the setting file's mode is not GenericBoot,
        /// which gives "9600 bps".
        /// </summary>
        public static readonly int[] genericModeStringTable = { 9600, 115200, 615385, 571429, 533333, 500000, 470588, 444444, 421053, 400000, 380952, 363636, 347826, 333333, 320000, 307692, 296296, 285714, 275862, 266667, 258065, 250000, 242424, 235294, 228571, 222222, 216216, 210526, 205128 };
        /// <summary>
        /// Number of ID entries setGlobalParameter copies into settingFile.Id for each half. The
        /// high half fills bytes 0–7 and the low half fills bytes 8–15, so Id must hold at least 16
        /// bytes.
        /// </summary>
        private static readonly int ID_DISP_LENGTH = 8;
        /// <summary>
        /// Scale between the setting file's Clk and the SupplyClock text.
        /// initializeSupplyOscillator multiplies by it, so Clk 1200 becomes "12000000".
        /// setGlobalParameter divides back with integer division. GetErrorMargin also requires a
        /// clock above this value, and the clock checks scale the parameter file's limits by it.
        /// </summary>
        private static readonly int SPY_OSC_CONV = 10000;
        /// <summary>
        /// Bound used by cheakErrorMargin: any margin whose absolute value is 4 or more fails the
        /// check.
        /// </summary>
        private static readonly int ERROR_MARGIN_MAX = 4;

        #region メンバー変数の宣言

        // 選択したユーザーの設定ファイル名。
        private string settingFileName;

        // 接続デバイスに合わせて読み込まれたプロテクト情報ファイル名。
        private string parameterFileName;

        // デバイスの機種名。
        private string targetDevice;

        /// <summary>
        /// Selected supply voltage. Its setter re-evaluates whether the TargetVoltageRange row is
        /// shown, and setGlobalParameter uses it to derive the setting file's Vstf.
        /// </summary>
        private VolTageType volTageType;

        // オプション含むControlPanel→TargetDevice間の電圧条件入力可否フラグ。
        private YesNoType targetVoltageRange;

        // オプション含むControlPanel→SpeedSetting→CPUClockパラメータ。
        private string supplyClock;

        // オプション含むControlPanel→SpeedSetting→CPUClock拡張パラメータ。
        private string multipleRateCpu;

        // オプション含むControlPanel→SpeedSetting→周辺Clockパラメータ。
        private string multipleRatePeripheral;

        // 通信モード。
        private string communicationType;

        // 通信速度。
        public string speed;

        // エラー率
        // エラー率の表示形式をControlPanelと統一させる為、stringで定義。
        private string errorMargin;

        // オプション含むOperationMode→OperationAreaパラメータ。
        private OperationAreaType operationAreaType;

        /// <summary>
        /// Hex file slot for the program flash area. setCommunicationModeSetting copies it as is to
        /// settingFile.ProgramArea.
        /// </summary>
        private HexFileSaveSlotNo hexFileProgramFlash;

        // OperationMode→ProgramFlashBlockNoパラメータ。
        // Comboboxは、クラス変数でもつ方が好ましい為実装。
        // パラメータへの書き込み処理が必要。
        private OperationModeRenesas operationModeParameterArea;

        /// <summary>
        /// Hex file slot for the data flash area, copied to settingFile.DataArea on save.
        /// </summary>
        private HexFileSaveSlotNo hexFileDataFlash;

        /// <summary>
        /// Data-area block selection. setSignatureSetting adds its StartBlockNo and EndBlockNo to
        /// the signature's DSB to index the block address tables.
        /// </summary>
        private OperationModeRenesas operationModeDataArea;

        /// <summary>
        /// Hex file slot for the user area, copied to settingFile.UserArea on save.
        /// </summary>
        private HexFileSaveSlotNo hexFileUserFlash;

        /// <summary>
        /// User-area block selection. Its block numbers are offsets added to the signature's USB in
        /// setSignatureSetting.
        /// </summary>
        private OperationModeRenesas operationModeUserArea;

        // IDコード 上位
        private SecurityIDGenericBoot securityIDHigh;

        // IDコード 下位
        private SecurityIDGenericBoot securityIDLow;

        // IDリトライ
        private IDRetryType securityIDRetry;

        // プロテクトロック
        private LockBitRenesas lockBitBlock;

        // Blank check before erase
        private EnableStateMode blankCheckBeforeErase;

        // Read verify after program
        private EnableStateMode readVerifyAfterProgram;

        // Lock bit flag set after program
        private EnableStateMode lockBitFlagSetAfterProgram;

        // Sum check after program
        private EnableStateMode checksumAfterProgram;

        /// <summary>
        /// Standalone operation mode, written to settingFile.Standalone.
        /// GetStandardAloneModeCollection supplies the choices the grid offers.
        /// </summary>
        private StandAloneModeType standAloneModeType;

        // Number of logged records
        private EnableStateMode logRecord;

        // Reset time (custom)
        private string customResetTime;

        // Wait time (custom)
        private string customWaitTime;

        // PropertyHolderのシングルトンインスタンス。
        private static PropertyHolderGenericBoot instance;

        /// <summary>
        /// protectパラメーターファイル
        /// </summary>        
        public PRMFileGenericBoot parameterFile;

        /// <summary>
        /// setting file
        /// </summary>        
        public SETFileGenericBoot settingFile;

        // 現在選択しているシグネチャ番号
        private int nowSigNo;

        /// <summary>
        /// The list is built from the parameter file's Mul1 on first read and kept afterwards. A
        /// later SetPropertyData clears it, so the next read rebuilds it.
        /// </summary>
        private List<int> multipleRateCpuList;

        /// <summary>
        /// Lazy cache for MultipleRatePeripheralCollection. It works like multipleRateCpuList but
        /// is built from Mul2, and SetPropertyData clears it as well.
        /// </summary>
        private List<int> multipleRatePeripheralList;
        #endregion

        #region プロパティの宣言

        // 選択したユーザーの設定ファイル名。
        [Category("Device")]
        [ComponentModel.CategoryOrder(1)]
        [ComponentModel.PropertyOrder(1)]
        public string SettingFileName
        {
            get
            {
                return this.settingFileName;
            }
            set
            {
                this.settingFileName = value;
            }
        }

        // 接続デバイスに合わせて読み込まれたプロテクト情報ファイル名。
        [Category("Device")]
        [ComponentModel.CategoryOrder(1)]
        [ComponentModel.PropertyOrder(2)]
        [ReadOnly(true)]
        public string ParameterFileName
        {
            get
            {
                return this.parameterFileName;
            }
            set
            {
                this.parameterFileName = value;
            }
        }

        // デバイスの機種名。
        [Category("Device")]
        [ComponentModel.CategoryOrder(1)]
        [ComponentModel.PropertyOrder(3)]
        [TypeConverter(typeof(TargetDeviceRenesasConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public string TargetDevice
        {
            get
            {
                return this.targetDevice;
            }
            // RefreshProperties.All makes the grid re-read every row after this change. The setter
            // resolves the name to a signature index and points the three operation modes,
            // NowSigNo and the lock-bit table at that index. It reads parameterFile, settingFile
            // and the three operation-mode objects, so SetPropertyData must have run first.
            set
            {
                this.targetDevice = value;

                // GetTargetDeviceNo returns 0 when no signature matches, so an unknown name falls
                // back to the first signature.
                int index = this.GetTargetDeviceNo(); //デバイス名に対応させる番号を取得。

                this.operationModeParameterArea.SelectedTargetDeviceNo = index;
                this.operationModeDataArea.SelectedTargetDeviceNo = index;
                this.operationModeUserArea.SelectedTargetDeviceNo = index;
                this.NowSigNo = index;
                // A new byte array is all zeros and has the setting file's length. Switching the
                // device therefore clears every lock bit instead of carrying over the saved
                // selection, unlike initializeLockBit.
                byte[] lockBitInfo = new byte[this.settingFile.LockBitInfo.Length];
                // Block start addresses come from the signature's BATN table. The signature's PSB
                // and PEB give the block range passed to the lock-bit object.
                uint[] blockAddr = this.parameterFile.GetSBlockAddr(this.parameterFile.Signature[this.NowSigNo].BATN);
                int blockParamBegin = this.parameterFile.Signature[this.NowSigNo].PSB;
                int blockParamEnd = this.parameterFile.Signature[this.NowSigNo].PEB;
                // The first call builds the lock-bit object. Later calls update it through
                // chgLockBitBlock, so the reference the grid holds in lockBitBlock stays the same.
                if (null == this.lockBitBlock)
                {
                    this.lockBitBlock = new LockBitRenesas(lockBitInfo, blockAddr, blockParamBegin, blockParamEnd);
                }
                else
                {
                    this.lockBitBlock.chgLockBitBlock(lockBitInfo, blockAddr, blockParamBegin, blockParamEnd);
                }
            }
        }

        // Supplyパラメータ。
        [Category("VolTageType")]
        [ComponentModel.CategoryOrder(2)]
        [ComponentModel.PropertyOrder(1)]
        [TypeConverter(typeof(VolTageTypeConverter))]
        [RefreshProperties(RefreshProperties.Repaint)]
        public VolTageType VolTageType
        {
            get
            {
                return this.volTageType;
            }
            // The field is stored before changeVoltageType runs because that method reads
            // VolTageType to decide the TargetVoltageRange row.
            set
            {
                this.volTageType = value;
                this.changeVoltageType();
            }
        }

        // オプション含むControlPanel→TargetDevice間の電圧条件入力可否フラグ。
        [Category("VolTageType")]
        [ComponentModel.CategoryOrder(2)]
        [ComponentModel.PropertyOrder(2)]
        [TypeConverter(typeof(YesNoTypeConverter))]
        [DefaultValue(YesNoType.No)]
        public YesNoType TargetVoltageRange
        {
            get
            {
                return this.targetVoltageRange;
            }
            set
            {
                this.targetVoltageRange = value;
            }
        }

        // オプション含むControlPanel→SpeedSetting→CPUClockパラメータ。
        [Category("SupplyOscllatorProperty")]
        [ComponentModel.CategoryOrder(3)]
        [ComponentModel.PropertyOrder(1)]
        [RefreshProperties(RefreshProperties.All)]
        public string SupplyClock
        {
            // A null clock reads as empty text. GetErrorMargin's parse then fails and it returns
            // "0.0" instead of throwing.
            get
            {
                if (this.supplyClock == null)
                {
                    return "";
                }

                return this.supplyClock;
            }

            set
            {
                this.supplyClock = value;

                // The first run of any of the three rate setters attaches the handler. The event
                // is non-null from then on, so the invoke below always has a target and the
                // handler is never attached twice.
                if (this.OnCommunicationErrorMarginChanged == null)
                {
                    this.OnCommunicationErrorMarginChanged +=
                        this.PropertyHolderGenericBoot_OnCommunicationErrorMarginChanged;
                }

                // The error margin is recomputed right away from the new clock, so the read-only
                // ErrorMargin row is current when the grid repaints.
                this.OnCommunicationErrorMarginChanged(this, new EventArgs());
            }
        }

        // オプション含むControlPanel→SpeedSetting→CPUClock拡張パラメータ。
        [Category("SupplyOscllatorProperty")]
        [ComponentModel.CategoryOrder(3)]
        [ComponentModel.PropertyOrder(2)]
        [TypeConverter(typeof(MultipleRateCpuConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public string MultipleRateCpu
        {
            get
            {
                // A null rate reads as "0", so type converters and parsers always receive numeric
                // text.
                if (this.multipleRateCpu == null)
                {
                    return "0";
                }

                return this.multipleRateCpu;
            }

            set
            {
                this.multipleRateCpu = value;
            }
        }

        // オプション含むControlPanel→SpeedSetting→周辺Clockパラメータ。
        [Category("SupplyOscllatorProperty")]
        [ComponentModel.CategoryOrder(3)]
        [ComponentModel.PropertyOrder(3)]
        [TypeConverter(typeof(MultipleRatePeripheralConverter))]
        public string MultipleRatePeripheral
        {
            get
            {
                if (this.multipleRatePeripheral == null)
                {
                    return "0";
                }

                return this.multipleRatePeripheral;
            }

            set
            {
                this.multipleRatePeripheral = value;

                // Same lazy wiring as SupplyClock, because the peripheral rate is one of
                // GetErrorMargin's factors. checkPeripheralClock reads the field, not this getter,
                // so a null field fails that check even though the getter shows "0".
                if (this.OnCommunicationErrorMarginChanged == null)
                {
                    this.OnCommunicationErrorMarginChanged +=
                        this.PropertyHolderGenericBoot_OnCommunicationErrorMarginChanged;
                }

                this.OnCommunicationErrorMarginChanged(this, new EventArgs());
            }
        }

        // 通信モード。
        [Category("CommunicationType")]
        [ComponentModel.CategoryOrder(4)]
        [ComponentModel.PropertyOrder(1)]
        [TypeConverter(typeof(CommunicationTypeConverter))]
        public string CommunicationType
        {
            get
            {
                return this.communicationType;
            }

            set
            {
                // The speed field is set directly, bypassing the Speed setter, so the error-margin
                // event does not fire here. After ToByteArray has run, settingFile.Mode is
                // GenericBoot, so this always takes the baudrate branch from then on.
                this.communicationType = value;
                if (this.settingFile.Mode == FlowType.GenericBoot)
                {
                    this.speed = this.GetSpeedStringFromSettingFile();
                }
                else
                {
                    this.speed = string.Format(null, "{0,0:D} bps", genericModeStringTable[0]);
                }
            }
        }

        // 通信速度。
        [Category("CommunicationType")]
        [ComponentModel.CategoryOrder(4)]
        [ComponentModel.PropertyOrder(2)]
        [TypeConverter(typeof(SpeedTypeConverter))]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string Speed
        {
            get
            {
                return this.speed;
            }

            set
            {
                // The text must keep the "N bps" form with a space. GetErrorMargin and
                // setGlobalParameter both cut the number at the first space.
                this.speed = value;

                if (this.OnCommunicationErrorMarginChanged == null)
                {
                    this.OnCommunicationErrorMarginChanged +=
                        this.PropertyHolderGenericBoot_OnCommunicationErrorMarginChanged;
                }

                this.OnCommunicationErrorMarginChanged(this, new EventArgs());
            }
        }

        // エラー率
        [Category("CommunicationType")]
        [ComponentModel.CategoryOrder(4)]
        [ComponentModel.PropertyOrder(3)]
        [ReadOnly(true)]
        public string ErrorMargin
        {
            // Holds the text from GetErrorMargin, such as "0.16 %", or "0.0" when no margin could
            // be computed. cheakErrorMargin parses the part before the space.
            get
            {
                return this.errorMargin;
            }

            set
            {
                this.errorMargin = value;
            }
        }

        /// <summary>
        /// オプション含むOperationMode→OperationAreaパラメータ。
        /// </summary>
        [Category("OperationMode")]
        [ComponentModel.CategoryOrder(5)]
        [ComponentModel.PropertyOrder(1)]
        [TypeConverter(typeof(OperationAreaConverter))]
        [RefreshProperties(RefreshProperties.Repaint)]
        public OperationAreaType Mod
        {
            get
            {
                return this.operationAreaType;
            }

            set
            {
                // The area type is pushed to all three operation-mode objects so the program, data
                // and user block selections stay in step.
                this.operationAreaType = value;

                this.operationModeParameterArea.OperationArea = value;
                this.operationModeDataArea.OperationArea = value;
                this.operationModeUserArea.OperationArea = value;

                // ブロック消去とサム計算は同時に実行できない為、
                // OperationAreaがBlockに切り替わったときは、
                // チェックサムをDisableに強制的に設定する。
                if (value == OperationAreaType.Block)
                {
                    // The value is set through the property to Disable before the row is locked.
                    // Switching back to Chip only unlocks the row and leaves the value at Disable.
                    this.ChecksumAfterProgram = EnableStateMode.Disable;
                    this.SetReadOnlyProperty("ChecksumAfterProgram", true);
                }
                else
                {
                    this.SetReadOnlyProperty("ChecksumAfterProgram", false);
                }
            }
        }

        [Category("OperationMode")]
        [ComponentModel.CategoryOrder(5)]
        [ComponentModel.PropertyOrder(2)]
        [TypeConverter(typeof(HexFileSaveSlotNoConverter))]
        public HexFileSaveSlotNo HexFileProgramFlash
        {
            get
            {
                return this.hexFileProgramFlash;
            }

            set
            {
                this.hexFileProgramFlash = value;
            }
        }

        // OperationMode→ProgramFlashBlockNoパラメータ。
        [Category("OperationMode")]
        [ComponentModel.CategoryOrder(5)]
        [ComponentModel.PropertyOrder(3)]
        [TypeConverter(typeof(OperationModeRenesasTypeConverter))]
        public OperationModeRenesas OperationModeParameterArea
        {
            get
            {
                return this.operationModeParameterArea;
            }

            set
            {
                this.operationModeParameterArea = value;
            }
        }

        [Category("OperationMode")]
        [ComponentModel.CategoryOrder(5)]
        [ComponentModel.PropertyOrder(4)]
        [TypeConverter(typeof(HexFileSaveSlotNoConverter))]
        public HexFileSaveSlotNo HexFileDataFlash
        {
            get
            {
                return this.hexFileDataFlash;
            }

            set
            {
                this.hexFileDataFlash = value;
            }
        }

        [Category("OperationMode")]
        [ComponentModel.CategoryOrder(5)]
        [ComponentModel.PropertyOrder(5)]
        [TypeConverter(typeof(OperationModeRenesasTypeConverter))]
        public OperationModeRenesas OperationModeDataArea
        {
            get
            {
                return this.operationModeDataArea;
            }

            set
            {
                this.operationModeDataArea = value;
            }
        }

        [Category("OperationMode")]
        [ComponentModel.CategoryOrder(5)]
        [ComponentModel.PropertyOrder(6)]
        [TypeConverter(typeof(HexFileSaveSlotNoConverter))]
        public HexFileSaveSlotNo HexFileUserFlash
        {
            get
            {
                return this.hexFileUserFlash;
            }

            set
            {
                this.hexFileUserFlash = value;
            }
        }

        [Category("OperationMode")]
        [ComponentModel.CategoryOrder(5)]
        [ComponentModel.PropertyOrder(7)]
        [TypeConverter(typeof(OperationModeRenesasTypeConverter))]
        public OperationModeRenesas OperationModeUserArea
        {
            get
            {
                return this.operationModeUserArea;
            }

            set
            {
                this.operationModeUserArea = value;
            }
        }

        // IDコード上位の設定。
        [Category("SecuritySettings")]
        [ComponentModel.CategoryOrder(6)]
        [ComponentModel.PropertyOrder(1)]
        [TypeConverter(typeof(SecurityIDGenericBootConverter))]
        public SecurityIDGenericBoot SecurityIDHigh
        {
            get
            {
                return this.securityIDHigh;
            }

            set
            {
                this.securityIDHigh = value;
            }
        }

        // IDコード下位の設定。
        [Category("SecuritySettings")]
        [ComponentModel.CategoryOrder(6)]
        [ComponentModel.PropertyOrder(2)]
        [TypeConverter(typeof(SecurityIDGenericBootConverter))]
        public SecurityIDGenericBoot SecurityIDLow
        {
            get
            {
                return this.securityIDLow;
            }

            set
            {
                this.securityIDLow = value;
            }
        }

        // IDリトライの設定。
        [Category("SecuritySettings")]
        [ComponentModel.CategoryOrder(6)]
        [ComponentModel.PropertyOrder(3)]
        [TypeConverter(typeof(IDRetryTypeConverter))]
        [DefaultValue(IDRetryType.RetryOff)]
        public IDRetryType SecurityIDRetry
        {
            get
            {
                return this.securityIDRetry;
            }

            set
            {
                this.securityIDRetry = value;
            }
        }

        // ロックビットの設定。
        [Category("LockBitBlock")]
        [ComponentModel.CategoryOrder(7)]
        [ComponentModel.PropertyOrder(1)]
        [TypeConverter(typeof(LockBitRenesasConverter))]
        public LockBitRenesas LockBitBlock
        {
            get
            {
                return this.lockBitBlock;
            }

            set
            {
                this.lockBitBlock = value;
            }
        }

        // Blank check before eraseパラメータ。
        [Category("CommandOptions")]
        [ComponentModel.CategoryOrder(8)]
        [ComponentModel.PropertyOrder(1)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode BlankCheckBeforeErase
        {
            get
            {
                return this.blankCheckBeforeErase;
            }

            set
            {
                this.blankCheckBeforeErase = value;
            }
        }

        // Read verify after programパラメータ。
        [Category("CommandOptions")]
        [ComponentModel.CategoryOrder(8)]
        [ComponentModel.PropertyOrder(2)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode ReadVerifyAfterProgram
        {
            get
            {
                return this.readVerifyAfterProgram;
            }

            set
            {
                this.readVerifyAfterProgram = value;
            }
        }

        // Lock bit flag set after programパラメータ。
        [Category("CommandOptions")]
        [ComponentModel.CategoryOrder(8)]
        [ComponentModel.PropertyOrder(3)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode LockBitFlagSetAfterProgram
        {
            get
            {
                return this.lockBitFlagSetAfterProgram;
            }

            set
            {
                this.lockBitFlagSetAfterProgram = value;
            }
        }

        // Sum check after programパラメータ。
        [Category("CommandOptions")]
        [ComponentModel.CategoryOrder(8)]
        [ComponentModel.PropertyOrder(4)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode ChecksumAfterProgram
        {
            get
            {
                return this.checksumAfterProgram;
            }

            set
            {
                this.checksumAfterProgram = value;
            }
        }

        // StandAloneModeTypeパラメータ。
        [Category("StandAloneModeType")]
        [ComponentModel.CategoryOrder(9)]
        [ComponentModel.PropertyOrder(1)]
        [TypeConverter(typeof(StandAloneModeTypeConverter))]
        public StandAloneModeType StandAloneModeType
        {
            get
            {
                return this.standAloneModeType;
            }

            set
            {
                this.standAloneModeType = value;
            }
        }

        // Number of logged recordsパラメータ。
        [Category("StandAloneModeType")]
        [ComponentModel.CategoryOrder(9)]
        [ComponentModel.PropertyOrder(2)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode LogRecord
        {
            get
            {
                return this.logRecord;
            }

            set
            {
                this.logRecord = value;
            }
        }

        // Reset time (custom)パラメータ。
        [Category("CustomWaitTime")]
        [ComponentModel.CategoryOrder(10)]
        [ComponentModel.PropertyOrder(1)]
        [TypeConverter(typeof(CustomResetTimeConverter))]
        public string CustomResetTime
        {
            get
            {
                return this.customResetTime;
            }

            set
            {
                this.customResetTime = value;
            }
        }

        // Wait time (custom)パラメータ。
        [Category("CustomWaitTime")]
        [ComponentModel.CategoryOrder(10)]
        [ComponentModel.PropertyOrder(2)]
        [TypeConverter(typeof(CustomWaitTimeConverter))]
        public string CustomWaitTime
        {
            get
            {
                return this.customWaitTime;
            }

            set
            {
                this.customWaitTime = value;
            }
        }

        /// <summary>
        /// PropertyHolderのシングルトンインスタンスを返すプロパティ。
        /// </summary>
        [Browsable(false)]
        public static PropertyHolderGenericBoot Instance
        {
            // The instance is created on first read and reused afterwards. It has no parameter or
            // setting file until SetPropertyData is called, and most members dereference those
            // files.
            get
            {
                if (null == instance)
                {
                    instance = new PropertyHolderGenericBoot();
                }

                return instance;
            }
        }
        /// <summary>
        ///  NECELチェック処理
        /// </summary>
        [Browsable(false)]
        public override Boolean IsPropertyCALVILOR
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// プロテクト情報を取得するプロパティ。
        /// </summary>
        [Browsable(false)]
        public override AbstractParameterFile PRMFile
        {
            // Returns the GenericBoot parameter file typed as the base class. It is null if
            // SetPropertyData received a different parameter file type.
            get
            {
                return this.parameterFile;
            }
        }

        /// <summary>
        /// ユーザーの設定ファイル情報を取得するプロパティ。
        /// </summary>
        [Browsable(false)]
        public override SETFile SETFile
        {
            get
            {
                return this.settingFile;
            }
        }

        /// <summary>
        ///  microタイプ識別コードを取得するプロパティ。
        /// </summary>
        [Browsable(false)]
        public int NowSigNo
        {
            get
            {
                return this.nowSigNo;
            }

            set
            {
                this.nowSigNo = value;
            }
        }

        /// <summary>
        ///  Mul1項目コレクションを取得するプロパティ。
        /// </summary>
        [Browsable(false)]
        public ReadOnlyCollection<int> MultipleRateCpuCollection
        {
            get
            {
                // Built once from the singleton's Mul1, keeping only nonzero bytes. For example,
                // Mul1 {0x01, 0x00, 0x04} gives {1, 4}. With no parameter file loaded the cast
                // yields null and the foreach throws.
                if (this.multipleRateCpuList == null)
                {
                    this.multipleRateCpuList = new List<int>();
                    PRMFileGenericBoot gbFile = (PRMFileGenericBoot)Instance.PRMFile;

                    foreach (byte b in gbFile.Mul1)
                    {
                        if ((b != ((byte)0)) && (((int)b & 0xff) > 0))
                        {
                            this.multipleRateCpuList.Add((int)b);
                        }
                    }
                }

                // Each read wraps the same cached list in a new read-only view, so callers cannot
                // change the cache.
                return new ReadOnlyCollection<int>(this.multipleRateCpuList);
            }
        }

        /// <summary>
        ///  Mul2項目コレクションを取得するプロパティ。
        /// </summary>
        [Browsable(false)]
        public ReadOnlyCollection<int> MultipleRatePeripheralCollection
        {
            get
            {
                // Same lazy build as MultipleRateCpuCollection, but from the parameter file's Mul2
                // bytes, keeping nonzero values only.
                if (this.multipleRatePeripheralList == null)
                {
                    this.multipleRatePeripheralList = new List<int>();
                    PRMFileGenericBoot gbFile = (PRMFileGenericBoot)Instance.PRMFile;

                    foreach (byte b in gbFile.Mul2)
                    {
                        if ((b != ((byte)0)) && (((int)b & 0xff) > 0))
                        {
                            this.multipleRatePeripheralList.Add((int)b);
                        }
                    }
                }

                return new ReadOnlyCollection<int>(this.multipleRatePeripheralList);
            }
        }
        #endregion

        #region イベントの宣言

        // ボーレート変更→エラー率変更イベント。
        private event EventHandler OnCommunicationErrorMarginChanged;
        #endregion

        #region ユーザー定義メソッド
        /// <summary>
        /// デバイスカテゴリ項目を設定データ内容で初期化。
        /// </summary>
        private void initializeDeviceCategoryFromSettingFile()
        {
            // Copies the file names and the signature index from the setting file. It assigns
            // fields, not properties, so the TargetDevice setter's lock-bit reset does not run
            // during a load. The device name is looked up at SigNo, so an out-of-range SigNo
            // throws here.
            try
            {
                this.settingFileName = this.settingFile.SfName;
                this.parameterFileName = this.settingFile.PfName;
                this.targetDevice = this.parameterFile.Signature[this.settingFile.SigNo].DeviceName;
                this.nowSigNo = this.settingFile.SigNo;
            }
            catch (Exception se)
            {
                // Exceptions whose exact type is Exception or SystemException are rethrown
                // unchanged. Any other type, including subclasses such as NullReferenceException
                // or IndexOutOfRangeException, is wrapped in InvalidOperationException with the
                // original as the inner exception. Every initializer repeats this pattern.
                if ((se.GetType() == typeof(Exception)) || (se.GetType() == typeof(SystemException)))
                {
                    throw;
                }

                throw new InvalidOperationException("Initialization failed.", se);
            }
        }

        /// <summary>
        /// SupplyVoltage項目を設定データ内容で初期化。
        /// </summary>
        private void initializeSupplyVoltage()
        {
            try
            {
                // The TargetVoltageRange row is shown only when the parameter file supports VST
                // and the voltage is OutputTarget, and its value then follows the setting file's
                // Vstf. In every other case the row is hidden and its value is left as it was.
                this.volTageType = this.settingFile.Vdd;

                // 拡張機能を保持している場合。
                if (this.parameterFile.VST == FunctionSupportState.Support)
                {
                    // VddがOutputTargetの場合。
                    if (this.VolTageType == VolTageType.OutputTarget)
                    {
                        // ControlPanel→TargetDevice間の電圧条件選択を可能にする。
                        this.SetBrowsableProperty("TargetVoltageRange", true);

                        // 3.3-5.5V選択可能の場合。
                        if (this.settingFile.Vstf == FunctionSupportState.Support)
                        {
                            // 3.3-5.5Vの選択をitemで表示したい。
                            this.TargetVoltageRange = YesNoType.Yes;
                        }

                        // 3.3-5.5V選択不可能の場合。
                        else
                        {
                            // 3.3-5.5Vの選択をitemで表示したい。
                            this.TargetVoltageRange = YesNoType.No;
                        }
                    }

                    // VddがOutput33VとOutput5Vの場合。
                    else
                    {
                        // ControlPanel→TargetDevice間の電圧条件選択を不可能にする。
                        this.SetBrowsableProperty("TargetVoltageRange", false);
                    }
                }

                // 拡張機能を保持しない場合。
                else
                {
                    // ControlPanel→TargetDevice間の電圧条件選択を不可能にする。
                    this.SetBrowsableProperty("TargetVoltageRange", false);
                }
            }
            catch (Exception se)
            {
                if ((se.GetType() == typeof(Exception)) || (se.GetType() == typeof(SystemException)))
                {
                    throw;
                }

                throw new InvalidOperationException("Initialization failed.", se);
            }
        }

        /// <summary>
        /// SupplyOscllatorProperty項目を設定データ内容で初期化。
        /// </summary>
        private void initializeSupplyOscillator()
        {
            try
            {
                string clk = null;

                // Clk is scaled by SPY_OSC_CONV into text. For example, Clk 1200 gives "12000000",
                // and setGlobalParameter divides by the same factor on save.
                clk = (this.settingFile.Clk * SPY_OSC_CONV).ToString();

                this.supplyClock = clk;
                this.multipleRateCpu = this.settingFile.Mul1.ToString();
                // The peripheral rate goes through its property, which fires the error-margin
                // event while speed still holds its previous value (null on first load, which
                // gives "0.0"). initializeCommunication recomputes the margin after setting speed,
                // so it must run after this method.
                this.MultipleRatePeripheral = this.settingFile.Mul2.ToString();
            }
            catch (Exception se)
            {
                if ((se.GetType() == typeof(Exception)) || (se.GetType() == typeof(SystemException)))
                {
                    throw;
                }

                throw new InvalidOperationException("Initialization failed.", se);
            }
        }

        /// <summary>
        /// communicationType, Speedを設定データ内容で初期化。
        /// </summary>
        private void initializeCommunication()
        {
            try
            {
                // Always the text "GenericBoot", whatever the setting file holds.
                this.communicationType = this.GetCommunicationTypeStringFromSettingFile();
                this.speed = this.GetSpeedStringFromSettingFile();
                // The margin is computed last because it reads the speed set above, together with
                // the clock and peripheral rate from initializeSupplyOscillator.
                this.errorMargin = this.GetErrorMargin();
            }
            catch (Exception se)
            {
                if ((se.GetType() == typeof(Exception)) || (se.GetType() == typeof(SystemException)))
                {
                    throw;
                }

                throw new InvalidOperationException("Initialization failed.", se);
            }
        }

        /// <summary>
        /// OperationModeを設定データ内容で初期化。
        /// </summary>
        private void initializeOperationMode()
        {
            try
            {
                // The field is assigned directly, so the Mod setter's checksum lock does not run
                // here; initializeCommandOption applies that rule later. The three operation-mode
                // objects are built from the same files and differ only in UseBlockType. Both
                // files are cast to the Renesas types.
                this.operationAreaType = this.settingFile.MOD;
                this.HexFileProgramFlash = this.settingFile.ProgramArea;
                this.OperationModeParameterArea =
                        new OperationModeRenesas(
                        (PRMFileRenesas)this.parameterFile,
                        (SETFileRenesas)this.settingFile,
                        UseBlockType.PROGRAM_TYPE);

                this.hexFileDataFlash = this.settingFile.DataArea;
                this.OperationModeDataArea =
                        new OperationModeRenesas(
                        (PRMFileRenesas)this.parameterFile,
                        (SETFileRenesas)this.settingFile,
                        UseBlockType.DATA_TYPE);

                this.hexFileUserFlash = this.settingFile.UserArea;
                this.OperationModeUserArea =
                        new OperationModeRenesas(
                        (PRMFileRenesas)this.parameterFile,
                        (SETFileRenesas)this.settingFile,
                        UseBlockType.USER_TYPE);

                // A signature with zero program memory size hides both program-flash rows;
                // otherwise both are shown. The data and user checks below follow the same rule
                // with DMEMSIZE and UMEMSIZE.
                if (this.parameterFile.Signature[this.nowSigNo].PMEMSIZE == 0)
                {
                    this.SetBrowsableProperty("HexFileProgramFlash", false);
                    this.SetBrowsableProperty("OperationModeParameterArea", false);
                }
                else
                {
                    this.SetBrowsableProperty("HexFileProgramFlash", true);
                    this.SetBrowsableProperty("OperationModeParameterArea", true);
                }

                if (this.parameterFile.Signature[this.nowSigNo].DMEMSIZE == 0)
                {
                    this.SetBrowsableProperty("HexFileDataFlash", false);
                    this.SetBrowsableProperty("OperationModeDataArea", false);
                }
                else
                {
                    this.SetBrowsableProperty("HexFileDataFlash", true);
                    this.SetBrowsableProperty("OperationModeDataArea", true);
                }

                if (this.parameterFile.Signature[this.nowSigNo].UMEMSIZE == 0)
                {
                    this.SetBrowsableProperty("HexFileUserFlash", false);
                    this.SetBrowsableProperty("OperationModeUserArea", false);
                }
                else
                {
                    this.SetBrowsableProperty("HexFileUserFlash", true);
                    this.SetBrowsableProperty("OperationModeUserArea", true);
                }
            }
            catch (Exception se)
            {
                if ((se.GetType() == typeof(Exception)) || (se.GetType() == typeof(SystemException)))
                {
                    throw;
                }

                // Exceptions of exactly ArgumentOutOfRangeException or IndexOutOfRangeException
                // become StickWriterGuiException "Setting File Failed" instead of the generic
                // wrap. Subclasses of these types still fall through to InvalidOperationException.
                if (se.GetType() == typeof(ArgumentOutOfRangeException) ||
                    se.GetType() == typeof(IndexOutOfRangeException))
                {
                    throw new StickWriterGuiException("Setting File Failed", se);
                }

                throw new InvalidOperationException("Initialization failed.", se);
            }
        }

        /// <summary>
        /// Security IDを設定データ内容で初期化。
        /// </summary>
        private void initializeIDCode()
        {
            try
            {
                // One 8-byte buffer takes the first ID_NUM bytes of settingFile.Id for the high
                // half. The next ID_NUM bytes then overwrite it from index 0 for the low half.
                // ID_NUM must not exceed 8, and Id must hold two such runs.
                byte[] initializedID = new byte[8];
                Array.Copy(this.settingFile.Id, 0, initializedID, 0, SecurityIDGenericBoot.ID_NUM);
                this.securityIDHigh = new SecurityIDGenericBoot(initializedID, SCIdType.SC_ID_HIGH);

                Array.Copy(this.settingFile.Id, SecurityIDGenericBoot.ID_NUM, initializedID, 0, SecurityIDGenericBoot.ID_NUM);
                this.securityIDLow = new SecurityIDGenericBoot(initializedID, SCIdType.SC_ID_LOW);
                this.securityIDRetry = this.settingFile.IDr;

                // ID code保持をサポート,
                // Security IDの設定も可。
                if (this.settingFile.IDFlg == FunctionSupportState.Support)
                {
                    // The ID rows and the retry row are shown only when the setting file's IDFlg
                    // is Support. The values above are loaded in either case.
                    this.SetBrowsableProperty("SecurityIDHigh", true);
                    this.SetBrowsableProperty("SecurityIDLow", true);
                    this.SetBrowsableProperty("SecurityIDRetry", true);
                }

                // ID code未保持の場合。
                else
                {
                    this.SetBrowsableProperty("SecurityIDHigh", false);
                    this.SetBrowsableProperty("SecurityIDLow", false);
                    this.SetBrowsableProperty("SecurityIDRetry", false);
                }
            }
            catch (Exception se)
            {
                if ((se.GetType() == typeof(Exception)) || (se.GetType() == typeof(SystemException)))
                {
                    throw;
                }

                throw new InvalidOperationException("Initialization failed.", se);
            }
        }

        /// <summary>
        /// Securityビットを設定データ内容で初期化。
        /// </summary>
        private void initializeLockBit()
        {
            try
            {
                // Unlike the TargetDevice setter, this uses the lock bits stored in the setting
                // file, so a load restores the saved selection. The same create-or-update rule
                // keeps the existing lock-bit object.
                byte[] lockBitInfo = this.settingFile.LockBitInfo;
                uint[] blockAddr = this.parameterFile.GetSBlockAddr(this.parameterFile.Signature[this.nowSigNo].BATN);
                int blockParamBegin = this.parameterFile.Signature[this.nowSigNo].PSB;
                int blockParamEnd = this.parameterFile.Signature[this.nowSigNo].PEB;
                if (null == this.lockBitBlock)
                {
                    this.lockBitBlock = new LockBitRenesas(lockBitInfo, blockAddr, blockParamBegin, blockParamEnd);
                }
                else
                {
                    this.lockBitBlock.chgLockBitBlock(lockBitInfo, blockAddr, blockParamBegin, blockParamEnd);
                }

                // On the new GenericBoot interface the lock-bit row is always hidden. Otherwise it
                // is shown only for devices the setting file reports as securable.
                if (this.parameterFile.IsNewGenericBootInterface())
                {
                    this.SetBrowsableProperty("LockBitBlock", false);
                }
                else
                {
                    this.SetBrowsableProperty("LockBitBlock", this.settingFile.IsSecurableDevice());
                }
            }
            catch (Exception se)
            {
                if ((se.GetType() == typeof(Exception)) || (se.GetType() == typeof(SystemException)))
                {
                    throw;
                }

                throw new InvalidOperationException("Initialization failed.", se);
            }
        }

        /// <summary>
        /// CommandOptionsを設定データ内容で初期化。
        /// </summary>
        private void initializeCommandOption()
        {
            try
            {
                // ID未搭載の場合。
                if (this.settingFile.IsIDFlg() == false)
                {
                    // ブランクチェックを使用不可。
                    this.SetBrowsableProperty("BlankCheckBeforeErase", false);
                    // Set through the property to Disable, so a hidden row cannot later contribute
                    // its flag when setGlobalParameter rebuilds Co.
                    this.BlankCheckBeforeErase = EnableStateMode.Disable;
                }

                // ID搭載の場合。
                else
                {
                    // ブランクチェックを使用可。
                    this.SetBrowsableProperty("BlankCheckBeforeErase", true);

                    // Each option is a bit test on the setting file's Co flags. For example, Co =
                    // BlankCheckBeforeErase | ReadVerifyAfterProgram enables both of those rows
                    // and leaves the rest Disable.
                    if ((this.settingFile.Co &
                            CommandOptionsType.BlankCheckBeforeErase) ==
                            CommandOptionsType.BlankCheckBeforeErase)
                    {
                        this.BlankCheckBeforeErase = EnableStateMode.Enable;
                    }
                    else
                    {
                        this.BlankCheckBeforeErase = EnableStateMode.Disable;
                    }
                }

                // ReadVerifyAfterProgramに関する処理。
                // 有効可否はオプションには依存しない。
                if ((this.settingFile.Co &
                            CommandOptionsType.ReadVerifyAfterProgram) ==
                            CommandOptionsType.ReadVerifyAfterProgram)
                {
                    // Read verify is always shown and follows its Co bit with no device condition.
                    this.ReadVerifyAfterProgram = EnableStateMode.Enable;
                }
                else
                {
                    this.ReadVerifyAfterProgram = EnableStateMode.Disable;
                }

                // セキュリティ非対応デバイスの場合。
                if (this.settingFile.IsSecurableDevice() == false)
                {
                    // プロテクトセットを使用不可。
                    this.SetBrowsableProperty("LockBitFlagSetAfterProgram", false);
                    // Non-securable devices hide this row and force it to Disable, so
                    // SecurityFlagSetAfterProgram is never written for them.
                    this.LockBitFlagSetAfterProgram = EnableStateMode.Disable;
                }

                // セキュリティ対応デバイスの場合。
                else
                {
                    // プロテクトセットを使用可。
                    this.SetBrowsableProperty("LockBitFlagSetAfterProgram", true);

                    if ((this.settingFile.Co &
                            CommandOptionsType.SecurityFlagSetAfterProgram) ==
                            CommandOptionsType.SecurityFlagSetAfterProgram)
                    {
                        this.LockBitFlagSetAfterProgram = EnableStateMode.Enable;
                    }
                    else
                    {
                        this.LockBitFlagSetAfterProgram = EnableStateMode.Disable;
                    }
                }

                // サム計算に関する項目。
                // ブロック消去との排他的な動作とし、
                // ブロック実行時はDisalbeに強制固定する。
                if (this.Mod == OperationAreaType.Chip)
                {
                    // Mod here reads operationAreaType, which initializeOperationMode sets, so
                    // that method must run first. In Chip mode the row is editable and follows its
                    // Co bit.
                    this.SetReadOnlyProperty("ChecksumAfterProgram", false);

                    if ((this.settingFile.Co &
                            CommandOptionsType.ChecksumAfterProgram) ==
                            CommandOptionsType.ChecksumAfterProgram)
                    {
                        this.ChecksumAfterProgram = EnableStateMode.Enable;
                    }
                    else
                    {
                        this.ChecksumAfterProgram = EnableStateMode.Disable;
                    }
                }

                // Block指定時。
                else
                {
                    // Block mode applies the same rule as the Mod setter: the checksum is forced
                    // to Disable and the row becomes read-only.
                    this.ChecksumAfterProgram = EnableStateMode.Disable;
                    this.SetReadOnlyProperty("ChecksumAfterProgram", true);
                }
            }
            catch (Exception se)
            {
                if ((se.GetType() == typeof(Exception)) || (se.GetType() == typeof(SystemException)))
                {
                    throw;
                }

                throw new InvalidOperationException("Initialization failed.", se);
            }
        }

        /// <summary>
        /// standAloneを設定データ内容で初期化。
        /// </summary>
        private void initializeStandAlone()
        {
            try
            {
                this.StandAloneModeType = this.settingFile.Standalone;
                // The stored count byte is cast to EnableStateMode unchanged, and
                // setGlobalParameter casts it back to a byte on save.
                this.LogRecord = (EnableStateMode)this.settingFile.Count;
            }
            catch (Exception se)
            {
                if ((se.GetType() == typeof(Exception)) || (se.GetType() == typeof(SystemException)))
                {
                    throw;
                }

                throw new InvalidOperationException("Initialization failed.", se);
            }
        }

        /// <summary>
        /// customResetTimeを設定データ内容で初期化。
        /// </summary>
        private void initializeCustumResetTime()
        {
            try
            {
                // Both times are kept as decimal text. checkCustomResetTime and
                // checkCustomWaitTime validate that text, and the save path parses it back with
                // uint.Parse.
                this.CustomResetTime = this.settingFile.RTime.ToString();
                this.CustomWaitTime = this.settingFile.RdTime.ToString();
            }
            catch (Exception se)
            {
                if ((se.GetType() == typeof(Exception)) || (se.GetType() == typeof(SystemException)))
                {
                    throw;
                }

                throw new InvalidOperationException("Initialization failed.", se);
            }
        }

        /// <summary>
        /// 書き込みブロックエンド型を取得。
        /// </summary>
        /// <param name="step">現在の実行状態<br/></param>
        /// <returns>ブロックエンド型コレクション<br/></returns>
        public override ReadOnlyCollection<string> GetBootBlockEndCollection(int step)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// SCKItem型を取得。
        /// </summary>
        /// <returns>SCKItem型コレクション<br/></returns>
        public override ReadOnlyCollection<string> GetSckItemCollection()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// standAlone型を取得。
        /// </summary>
        /// <returns>standAlone型コレクション</returns>
        public override ReadOnlyCollection<StandAloneModeType> GetStandardAloneModeCollection()
        {
            // When the setting file's IDFlg is Support, five modes are offered, including
            // VerifyOnly and BlankCheckOnly. Otherwise only EPV, EraseOnly and NoOperation are
            // offered.
            List<StandAloneModeType> standAloneCollection = new List<StandAloneModeType>();

            // ID code保持をサポート。
            if (this.settingFile.IDFlg == FunctionSupportState.Support)
            {
                standAloneCollection.Add(Soldevan.StickWriter.Setup.StandAloneModeType.EPV);
                standAloneCollection.Add(Soldevan.StickWriter.Setup.StandAloneModeType.VerifyOnly);
                standAloneCollection.Add(Soldevan.StickWriter.Setup.StandAloneModeType.EraseOnly);
                standAloneCollection.Add(Soldevan.StickWriter.Setup.StandAloneModeType.BlankCheckOnly);
                standAloneCollection.Add(Soldevan.StickWriter.Setup.StandAloneModeType.NoOperation);
            }

            // ID code未保持の場合。
            else
            {
                standAloneCollection.Add(Soldevan.StickWriter.Setup.StandAloneModeType.EPV);
                standAloneCollection.Add(Soldevan.StickWriter.Setup.StandAloneModeType.EraseOnly);
                standAloneCollection.Add(Soldevan.StickWriter.Setup.StandAloneModeType.NoOperation);
            }

            return new ReadOnlyCollection<StandAloneModeType>(standAloneCollection);
        }

        /// <summary>
        /// UART通信速度項目を取得。
        /// </summary>
        /// <returns>UART通信速度項目コレクション</returns>
        public override ReadOnlyCollection<string> GetUartItemCollection()
        {
            // Rebuilt on each call, one string per table entry, using the same format as
            // GetSpeedStringFromSettingFile so a loaded speed can match one of the items.
            List<string> uartItemCollection = new List<string>();

            foreach (int baudrate in genericModeStringTable)
            {
                uartItemCollection.Add(string.Format(null, "{0,0:D} bps", baudrate));
            }

            return new ReadOnlyCollection<string>(uartItemCollection);
        }

        /// <summary>
        /// 電圧項目を取得。
        /// </summary>
        /// <returns>Voltageコレクション</returns>
        public override ReadOnlyCollection<VolTageType> GetVoltageCollection()
        {
            // VddMax is compared with the underlying value of Output33V; when they are equal,
            // Output5V is left out. Besides building the list, the method reapplies the
            // TargetVoltageRange rule, so reading the choices can change that row's visibility and
            // value.
            List<VolTageType> voltageCollection = new List<VolTageType>();

            // 最大電圧が3.3Vの場合は5Vを選択肢から外す。
            if (this.parameterFile.VddMax == Convert.ToByte(VolTageType.Output33V))
            {
                voltageCollection.Add(Soldevan.StickWriter.Setup.VolTageType.OutputTarget);
                voltageCollection.Add(Soldevan.StickWriter.Setup.VolTageType.Output33V);
            }
            else
            {
                voltageCollection.Add(Soldevan.StickWriter.Setup.VolTageType.OutputTarget);
                voltageCollection.Add(Soldevan.StickWriter.Setup.VolTageType.Output33V);
                voltageCollection.Add(Soldevan.StickWriter.Setup.VolTageType.Output5V);
            }

            // 拡張機能を保持している場合。
            if (this.parameterFile.VST == FunctionSupportState.Support)
            {
                // VddがOutputTargetの場合。
                if (this.VolTageType == VolTageType.OutputTarget)
                {
                    // ControlPanel→TargetDevice間の電圧条件選択を可能にする。
                    this.SetBrowsableProperty("TargetVoltageRange", true);

                    // 3.3-5.5V選択可能の場合。
                    if (this.settingFile.Vstf == FunctionSupportState.Support)
                    {
                        // 3.3-5.5Vの選択をitemで表示したい。
                        this.TargetVoltageRange = YesNoType.Yes;
                    }

                    // 3.3-5.5V選択不可能の場合。
                    else
                    {
                        // 3.3-5.5Vの選択をitemで表示したい。
                        this.TargetVoltageRange = YesNoType.No;
                    }
                }

                // VddがOutput33VとOutput5Vの場合。
                else
                {
                    // ControlPanel→TargetDevice間の電圧条件選択を不可能にする。
                    this.SetBrowsableProperty("TargetVoltageRange", false);
                }
            }

            // 拡張機能を保持しない場合。
            else
            {
                // ControlPanel→TargetDevice間の電圧条件選択を不可能にする。
                this.SetBrowsableProperty("TargetVoltageRange", false);
            }

            return new ReadOnlyCollection<VolTageType>(voltageCollection);
        }

        /// <summary>
        /// microタイプ選択項目を取得。
        /// </summary>
        /// <returns>microタイプ選択項目識別コード</returns>
        public override byte GetNowSigNo()
        {
            // The cast keeps only the low eight bits of the index.
            return (byte)this.nowSigNo;
        }

        /// <summary>
        ///  設定ファイル, プロテクトファイルをprivate変数へ格納
        /// </summary> 
        /// <param name="prmFile">プロテクトファイルロジック</param>
        /// <param name="setFile">設定ファイルロジック</param>
        public override void SetPropertyData(AbstractParameterFile prmFile, SETFile setFile)
        {
            // The as-casts give null for files of other types. referenceSettingFile then fails in
            // its first initializer, which wraps the NullReferenceException in
            // InvalidOperationException.
            this.parameterFile = prmFile as PRMFileGenericBoot;
            this.settingFile = setFile as SETFileGenericBoot;
            // The cached rate lists are dropped so that the next read rebuilds them from the new
            // parameter file's Mul1 and Mul2.
            this.multipleRateCpuList = null;
            this.multipleRatePeripheralList = null;
            this.referenceSettingFile();
        }

        /// <summary>
        ///  カスタムリセット時間入力項目検査
        /// </summary>
        /// <returns>処理結果</returns>
        public override Boolean checkCustomResetTime()
        {
            // Accepts only text that parses as a uint from 0 to 4000 inclusive. "4000" passes,
            // while "4001", "-1", "" and null fail, because uint.TryParse rejects the last three.
            uint setUintValue;

            // 数値変換できるか確認。
            if (!uint.TryParse(this.CustomResetTime, out setUintValue))
            {
                return false;
            }

            // 4000を超えた場合。
            if (setUintValue > 4000)
            {
                return false;
            }
            else if (setUintValue < 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///  カスタムウェイト時間入力項目検査
        /// </summary>
        /// <returns>処理結果</returns>
        public override Boolean checkCustomWaitTime()
        {
            // Same rule as checkCustomResetTime, applied to the wait time: unsigned decimal text
            // no greater than 4000.
            uint setUintValue;

            // 数値変換できるか確認。
            if (!uint.TryParse(this.CustomWaitTime, out setUintValue))
            {
                return false;
            }

            // 4000を超えた場合。
            if (setUintValue > 4000)
            {
                return false;
            }
            else if (setUintValue < 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// チップに現在設定されているFlowパターン返す
        /// </summary>
        /// <returns>サポートしているFlowパターン</returns>
        public override FlowType GetFlowType()
        {
            // Always GenericBoot; this holder serves no other flow.
            return FlowType.GenericBoot;
        }

        /// <summary>
        /// 通信モード値を取得。
        /// </summary>
        /// <returns>通信モード値</returns>
        /// <remarks>
        /// Programmerに書き込む通信モード値を取得。
        /// </remarks>
        public string GetCommunicationTypeStringFromSettingFile()
        {
            // Ignores the setting file and returns the enum member's name.
            return FlowType.GenericBoot.ToString();
        }

        /// <summary>
        /// 通信速度値を取得。
        /// </summary>
        /// <returns>通信速度値</returns>
        /// <remarks>
        /// Programmerに書き込む通信速度値を取得。
        /// </remarks>
        public string GetSpeedStringFromSettingFile()
        {
            // The alignment of 0 adds no padding, so Baudrate 115200 gives "115200 bps", the form
            // that the speed parsers and the UART item list expect.
            return string.Format(null, "{0,0:D} bps", this.settingFile.Baudrate);
        }

        /// <summary>
        /// 設定ファイルの電圧条件値で処理分岐。
        /// </summary>
        private void changeVoltageType()
        {
            // Same visibility rule as initializeSupplyVoltage, applied after every VolTageType
            // change. Errors are wrapped with the same "Initialization failed." message even when
            // the change comes from the user.
            try
            {
                // 拡張機能を保持している場合。
                if (this.parameterFile.VST == FunctionSupportState.Support)
                {
                    // VddがOutputTargetの場合。
                    if (this.VolTageType == VolTageType.OutputTarget)
                    {
                        // ControlPanel→TargetDevice間の電圧条件選択を可能にする。
                        this.SetBrowsableProperty("TargetVoltageRange", true);

                        // 3.3-5.5V選択可能の場合。
                        if (this.settingFile.Vstf == FunctionSupportState.Support)
                        {
                            this.TargetVoltageRange = YesNoType.Yes;
                        }

                        // 3.3-5.5V選択不可能の場合。
                        else
                        {
                            this.TargetVoltageRange = YesNoType.No;
                        }
                    }

                    // VddがOutput33VとOutput5Vの場合。
                    else
                    {
                        // ControlPanel→TargetDevice間の電圧条件選択を不可能にする。
                        this.SetBrowsableProperty("TargetVoltageRange", false);
                    }
                }

                // 拡張機能を保持しない場合。
                else
                {
                    // ControlPanel→TargetDevice間の電圧条件選択を不可能にする。
                    this.SetBrowsableProperty("TargetVoltageRange", false);
                }
            }
            catch (Exception se)
            {
                if ((se.GetType() == typeof(Exception)) || (se.GetType() == typeof(SystemException)))
                {
                    throw;
                }

                throw new InvalidOperationException("Initialization failed.", se);
            }
        }

        /// <summary>
        /// エラー率を取得
        /// </summary>
        /// <returns>エラー率</returns>
        public string GetErrorMargin()
        {
            // Every early exit and any exception inside the try return "0.0". cheakErrorMargin
            // parses that as zero, so it passes the margin check.
            string result = "0.0";

            try
            {
                double dSupplyClock = 0;
                double dMultipleRatePeripheral = 0;
                double dErrorMargin = 0;
                double dSpeed = 0;

                if (!double.TryParse(this.SupplyClock, out dSupplyClock))
                {
                    return result;
                }

                // The clock must be above SPY_OSC_CONV, that is, greater than 10000.
                if (dSupplyClock <= SPY_OSC_CONV)
                {
                    return result;
                }

                if (!double.TryParse(this.MultipleRatePeripheral, out dMultipleRatePeripheral))
                {
                    return result;
                }

                if (dMultipleRatePeripheral <= 0)
                {
                    return result;
                }

                if (!string.IsNullOrEmpty(this.speed))
                {
                    // Takes the text before the first space. A speed with no space makes Substring
                    // throw, which the catch below turns into "0.0".
                    string speedValue = this.speed.Substring(0, this.speed.IndexOf(' '));
                    if (!double.TryParse(speedValue, out dSpeed))
                    {
                        return result;
                    }

                    if (dSpeed <= 0)
                    {
                        return result;
                    }

                    // Math.Pow(2, -1) is 0.5, so the divisor is 32 times the speed. Example: clock
                    // 20000000, rate 1, speed 9600 gives 20000000 / 307200 − 1 = 64.10, which
                    // rounds to 64.
                    double dRatio = Math.Round(
                        (dSupplyClock * dMultipleRatePeripheral /
                        (64 * dSpeed * Math.Pow(2, -(1)))) - 1, 0);
                    // If the ratio rounds to 0 or below, the divisor is halved to 16 times the
                    // speed and the ratio is tried again. If it is still 0 or below, no margin is
                    // given.
                    if (dRatio <= 0)
                    {
                        dRatio = Math.Round((dSupplyClock * dMultipleRatePeripheral /
                            (32 * dSpeed * Math.Pow(2, -(1)))) - 1, 0);
                        if (dRatio <= 0)
                        {
                            return result;
                        }

                        dErrorMargin = Math.Round(((dSupplyClock * dMultipleRatePeripheral /
                            (dSpeed * 32 * Math.Pow(2, -(1)) * (dRatio + 1))) - 1) * 100, 2);
                    }
                    else
                    {
                        // The margin is (clock × rate / (32 × speed × (ratio + 1)) − 1) × 100,
                        // rounded to two places. Continuing the example: 20000000 / (307200 × 65)
                        // = 1.0016, giving 0.16.
                        dErrorMargin = Math.Round(((dSupplyClock * dMultipleRatePeripheral /
                            (dSpeed * 64 * Math.Pow(2, -(1)) * (dRatio + 1))) - 1) * 100, 2);
                    }

                    // "F" formats two decimals in the current culture, and " %" is appended, so
                    // the example yields "0.16 %".
                    return dErrorMargin.ToString("F") + " %";
                }
                else
                {
                    return result;
                }
            }
            catch
            {
                return result;
            }
        }

        /// <summary>
        /// デバイス名に対応させる番号を取得する。
        /// 番号は、PRMFileのシグナチャのインデックス番号と対応させていますので、
        /// シグナチャと一致します。
        /// </summary>
        /// <returns>デバイス名に対応させる番号</returns>
        public int GetTargetDeviceNo()
        {
            // デバイス名に対応する値を初期化。
            int index = 0;

            // Linear scan of the signatures. NUL padding is trimmed from the parameter file's
            // names, and targetDevice is compared as is. The first match wins, and with no match
            // the result stays 0.
            for (int i = 0; i < this.parameterFile.Signature.Length; i++)
            {
                // デバイス名を比較。
                if (this.parameterFile.Signature[i].DeviceName.Trim('\0') == this.targetDevice)
                {
                    // 名前が一致したなら、デバイス名位対応させる番号を確定して処理を抜ける。
                    index = i;
                    break;
                }
            }

            return index;
        }

        /// <summary>
        ///  設定内容初期化
        /// </summary>
        private void referenceSettingFile()
        {
            // Order matters. The device step sets nowSigNo, which later steps index. The
            // oscillator step must precede the communication step, and the operation-mode step
            // must precede the command options. An exception stops the remaining steps, so later
            // groups keep their values from the previous load.
            this.initializeDeviceCategoryFromSettingFile();
            this.initializeSupplyVoltage();
            this.initializeSupplyOscillator();
            this.initializeCommunication();
            this.initializeOperationMode();
            this.initializeIDCode();
            this.initializeLockBit();
            this.initializeCommandOption();
            this.initializeStandAlone();
            this.initializeCustumResetTime();
        }

        /// <summary>
        /// 逓倍パラメータを表示文字列に変換。
        /// </summary>
        /// <param name="multiParameter">PRMFile読込データ</param>
        /// <param name="multiString">表示データ</param>
        /// <returns>処理結果</returns>
        public static bool GetMultiParameter(byte multiParameter, ref string multiString)
        {
            // Splits the byte into nibbles with a dot between them. 0x25 gives "2.5" and 0xAF
            // gives "10.15". A zero byte returns false and leaves multiString untouched.
            if ((multiParameter & 0xFF) != 0)
            {
                int dec = (multiParameter & 0xf0) >> 4;
                int fig = multiParameter & 0x0f;
                multiString = String.Format("{0:D1}.{1:D1}", dec, fig);
                return true;
            }

            return false;
        }

        /// <summary>
        /// OperationArea文字列を列挙値に変換。
        /// </summary>
        /// <param name="str">変換対象データ</param>
        /// <returns>処理結果</returns>
        /// <remarks>
        /// 引数に指定された文字列がOperationAreaTypeに該当する場合は列挙値を、<br/>
        /// 非該当の場合は引数の文字列をそのまま返す。<br/>
        /// </remarks>
        public object OperationAreaConvertTo(string str)
        {
            // Matches the enum names exactly and is case-sensitive. Other text comes back as the
            // same string, so callers must check the returned type.
            if (str == OperationAreaType.Chip.ToString())
            {
                return OperationAreaType.Chip;
            }
            else if (str == OperationAreaType.Block.ToString())
            {
                return OperationAreaType.Block;
            }

            return str;
        }

        /// <summary>
        /// 通信エラー率変更時イベント。
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">
        /// イベントデータを格納しているEventArgs。<br/>
        /// 関数内での設定はありません。
        /// </param>
        private void PropertyHolderGenericBoot_OnCommunicationErrorMarginChanged(object sender, EventArgs e)
        {
            // The handler reached from the rate and speed setters. It refreshes the stored margin
            // text that the ErrorMargin row and cheakErrorMargin read.
            this.errorMargin = this.GetErrorMargin();
        }

        /// <summary>
        /// 書込データSETFileクラスへ設定ファイル情報を設定。
        /// </summary>
        private void setSettingFileInfo()
        {
            // The version word is 0x0200 ORed with SFVer, and SCrc is reset to 0 here. The file
            // names come from the Device rows.
            this.settingFile.SettingFileVersion = (ushort)(0x0200 | SETFile.SFVer);
            this.settingFile.SCrc = 0;
            this.settingFile.PfName = this.parameterFileName;
            this.settingFile.SfName = this.settingFileName;
        }

        /// <summary>
        /// 書込データSETFileクラスへCommunicationModeSetting情報を設定。
        /// </summary>
        private void setCommunicationModeSetting()
        {
            // The mode is fixed to GenericBoot, and the three hex file slots are copied unchanged.
            this.settingFile.Mode = FlowType.GenericBoot;
            this.settingFile.ProgramArea = this.hexFileProgramFlash;
            this.settingFile.DataArea = this.hexFileDataFlash;
            this.settingFile.UserArea = this.hexFileUserFlash;
        }

        /// <summary>
        /// 書込データSETFileクラスへGlobalParameter情報を設定。
        /// </summary>
        private void setGlobalParameter()
        {
            // If the setting file's Vst is Support, Output5V gives Vstf Support, Output33V gives
            // NotSupport, and any other voltage follows TargetVoltageRange. If Vst is not Support,
            // Vstf is always NotSupport.
            this.settingFile.Vdd = this.volTageType;

            if (this.settingFile.Vst == FunctionSupportState.Support)
            {
                if (this.volTageType == VolTageType.Output5V)
                {
                    this.settingFile.Vstf = FunctionSupportState.Support;
                }
                else
                {
                    if (this.volTageType == VolTageType.Output33V)
                    {
                        this.settingFile.Vstf = FunctionSupportState.NotSupport;
                    }
                    else
                    {
                        if (this.targetVoltageRange == YesNoType.Yes)
                        {
                            this.settingFile.Vstf = FunctionSupportState.Support;
                        }
                        else
                        {
                            this.settingFile.Vstf = FunctionSupportState.NotSupport;
                        }
                    }
                }
            }
            else
            {
                this.settingFile.Vstf = FunctionSupportState.NotSupport;
            }

            this.settingFile.Count = (byte)this.logRecord;
            this.settingFile.Standalone = this.standAloneModeType;

            // The speed must contain a space: "115200 bps" gives 115200. Without a space Substring
            // throws, and this method has no catch, so the exception leaves ToByteArray.
            int split = this.speed.IndexOf(' ');
            string basisSpeed = this.speed.Substring(0, split);
            this.settingFile.Baudrate = uint.Parse(basisSpeed);

            {
                // ControlPanelシミュレーターに搭載している時間表示規格の切り替えを実施。
                uint setUintValue;
                // Integer division truncates, so "12345678" gives 1234. A clock that does not
                // parse leaves Clk at its previous value.
                if (uint.TryParse(this.SupplyClock, out setUintValue))
                {
                    // 以降の計算は、過去の(既存)コードにて表記されていた通り計算を実施。
                    setUintValue = (uint)((long)setUintValue / SPY_OSC_CONV);
                    this.settingFile.Clk = (ushort)setUintValue;
                }
            }

            if (!string.IsNullOrEmpty(this.MultipleRateCpu))
            {
                // byte.Parse throws FormatException for non-numeric text and OverflowException
                // above 255. Empty text skips the update.
                this.settingFile.Mul1 = byte.Parse(this.MultipleRateCpu);
            }

            if (!string.IsNullOrEmpty(this.MultipleRatePeripheral))
            {
                this.settingFile.Mul2 = byte.Parse(this.MultipleRatePeripheral);
            }

            // The custom times must already be valid unsigned decimals. checkCustomResetTime is a
            // separate check and is not called here.
            this.settingFile.RTime = uint.Parse(this.customResetTime);
            this.settingFile.RdTime = uint.Parse(this.customWaitTime);

            // Each time is converted by Sg2Time.GetSg2TimeValue into the one reused sg2Time
            // object. The first four bytes of its byte form go to offset 0 (reset) and offset 4
            // (wait) of uLTemp.
            Sg2Time sg2Time = new Sg2Time();
            uint[] uiTime = new uint[2];
            byte[] uLTemp = new byte[8];

            uiTime[0] = uint.Parse(this.customResetTime);
            uiTime[1] = uint.Parse(this.customWaitTime);

            for (int i = 0; i < uiTime.Length; i++)
            {
                Sg2Time.GetSg2TimeValue(uiTime[i], sg2Time);
                Array.Copy(Sg2Time.ToByteArray(sg2Time), 0, uLTemp, i * 4, 4);
            }

            // BitConverter reads the two 4-byte groups in the machine's byte order.
            this.settingFile.RTimeT = BitConverter.ToUInt32(uLTemp, 0);
            this.settingFile.RdTimeT = BitConverter.ToUInt32(uLTemp, 4);

            int indexOfId = 0;
            int settingData = 0;

            // Each ID entry is parsed as hexadecimal into one byte. settingData carries on from 8
            // into the low-half loop, so Id bytes 0–15 are filled in order.
            while (indexOfId < ID_DISP_LENGTH)
            {
                this.settingFile.Id[settingData] =
                    Convert.ToByte(this.securityIDHigh.DataCheckID[indexOfId], 16);

                indexOfId++;
                settingData++;
            }

            indexOfId = 0;
            while (indexOfId < ID_DISP_LENGTH)
            {
                this.settingFile.Id[settingData] =
                    Convert.ToByte(this.securityIDLow.DataCheckID[indexOfId], 16);

                indexOfId++;
                settingData++;
            }

            // Co is rebuilt from None, so any flag not represented by the four rows below is
            // cleared on save.
            this.settingFile.Co = CommandOptionsType.None;
            if (this.BlankCheckBeforeErase == EnableStateMode.Enable)
            {
                this.settingFile.Co |= CommandOptionsType.BlankCheckBeforeErase;
            }

            if (this.ReadVerifyAfterProgram == EnableStateMode.Enable)
            {
                this.settingFile.Co |= CommandOptionsType.ReadVerifyAfterProgram;
            }

            if (this.LockBitFlagSetAfterProgram == EnableStateMode.Enable)
            {
                this.settingFile.Co |= CommandOptionsType.SecurityFlagSetAfterProgram;
            }

            if (this.ChecksumAfterProgram == EnableStateMode.Enable)
            {
                this.settingFile.Co |= CommandOptionsType.ChecksumAfterProgram;
            }

            // The ID retry setting is written last, after the ID bytes and command options.
            this.settingFile.IDr = this.securityIDRetry;
        }

        /// <summary>
        /// 書込データSETFileクラスへSignatureSetting情報を設定。
        /// </summary>
        private void setSignatureSetting()
        {
            uint[] blockSAddr, blockEAddr;
            uint[] sortAddr = new uint[4];

            // The device name is taken from the parameter file's signature, not from the
            // TargetDevice text.
            this.settingFile.DeviceName = this.parameterFile.Signature[this.nowSigNo].DeviceName;

            blockSAddr = this.parameterFile.GetSBlockAddr(this.parameterFile.Signature[this.nowSigNo].BATN);
            blockEAddr = this.parameterFile.GetEBlockAddr(this.parameterFile.Signature[this.nowSigNo].BATN);

            // Four addresses from the selected start and end blocks are sorted, and the smallest
            // and largest are taken, so the order of start and end does not matter. Example:
            // blocks 2 and 0 with starts 0x0000 and 0x2000 and ends 0x0FFF and 0x2FFF give the
            // range 0x0000–0x2FFF.
            sortAddr[0] = blockSAddr[this.operationModeParameterArea.StartBlockNo];
            sortAddr[1] = blockSAddr[this.operationModeParameterArea.EndBlockNo];
            sortAddr[2] = blockEAddr[this.operationModeParameterArea.StartBlockNo];
            sortAddr[3] = blockEAddr[this.operationModeParameterArea.EndBlockNo];
            Array.Sort(sortAddr);

            this.settingFile.ProgramMemorySize = this.parameterFile.Signature[this.nowSigNo].PMEMSIZE;
            this.settingFile.ProgramStartAddress = sortAddr[0];
            this.settingFile.ProgramEndAddress = sortAddr[3];
            this.settingFile.ProgramCheckSumRev = this.parameterFile.Signature[this.nowSigNo].PSUM;
            this.settingFile.PSB =
                    (ushort)this.operationModeParameterArea.StartBlockNo;
            this.settingFile.PEB =
                    (ushort)this.operationModeParameterArea.EndBlockNo;

            // Data block numbers are offsets from the signature's DSB in the shared address
            // tables.
            sortAddr[0] =
                    blockSAddr[this.parameterFile.Signature[this.nowSigNo].DSB + this.operationModeDataArea.StartBlockNo];
            sortAddr[1] =
                    blockSAddr[this.parameterFile.Signature[this.nowSigNo].DSB + this.operationModeDataArea.EndBlockNo];
            sortAddr[2] =
                    blockEAddr[this.parameterFile.Signature[this.nowSigNo].DSB + this.operationModeDataArea.StartBlockNo];
            sortAddr[3] =
                    blockEAddr[this.parameterFile.Signature[this.nowSigNo].DSB + this.operationModeDataArea.EndBlockNo];
            Array.Sort(sortAddr);

            // When both data block numbers are negative, the data memory size is written as zero.
            // The lookups above have already run with those numbers.
            if (this.operationModeDataArea.StartBlockNo < 0 && this.operationModeDataArea.EndBlockNo < 0)
            {
                this.settingFile.DataMemorySize = 0;
            }
            else
            {
                this.settingFile.DataMemorySize = this.parameterFile.Signature[this.nowSigNo].DMEMSIZE;
            }

            // With no data memory, the address, checksum and block fields are all zeroed, so the
            // file carries no stale data-area range.
            if (this.settingFile.DataMemorySize > 0)
            {
                this.settingFile.DataStartAddress = sortAddr[0];
                this.settingFile.DataEndAddress = sortAddr[3];
                this.settingFile.DataCheckSumRev = this.parameterFile.Signature[this.nowSigNo].DSUM;
                this.settingFile.DSB =
                        (ushort)
                        (this.parameterFile.Signature[this.nowSigNo].DSB +
                        this.operationModeDataArea.StartBlockNo);

                this.settingFile.DEB =
                        (ushort)
                        (this.parameterFile.Signature[this.nowSigNo].DSB +
                        this.operationModeDataArea.EndBlockNo);
            }
            else
            {
                this.settingFile.DataStartAddress = 0;
                this.settingFile.DataEndAddress = 0;
                this.settingFile.DataCheckSumRev = 0;
                this.settingFile.DSB = 0;
                this.settingFile.DEB = 0;
            }

            // User block numbers are offsets from the signature's USB, with the same sort and
            // min/max rule as the program area.
            sortAddr[0] =
                    blockSAddr[this.parameterFile.Signature[this.nowSigNo].USB + this.operationModeUserArea.StartBlockNo];
            sortAddr[1] =
                    blockSAddr[this.parameterFile.Signature[this.nowSigNo].USB + this.operationModeUserArea.EndBlockNo];
            sortAddr[2] =
                    blockEAddr[this.parameterFile.Signature[this.nowSigNo].USB + this.operationModeUserArea.StartBlockNo];
            sortAddr[3] =
                    blockEAddr[this.parameterFile.Signature[this.nowSigNo].USB + this.operationModeUserArea.EndBlockNo];
            Array.Sort(sortAddr);

            this.settingFile.UserMemorySize = this.parameterFile.Signature[this.nowSigNo].UMEMSIZE;
            if (this.settingFile.UserMemorySize > 0)
            {
                this.settingFile.UserStartAddress = sortAddr[0];
                this.settingFile.UserEndAddress = sortAddr[3];
            }
            else
            {
                this.settingFile.UserStartAddress = 0;
                this.settingFile.UserEndAddress = 0;
            }

            // USB and UEB are written even when the user memory size is zero, unlike the data
            // area's DSB and DEB.
            this.settingFile.USB =
                    (ushort)
                    (this.parameterFile.Signature[this.nowSigNo].USB +
                    this.operationModeUserArea.StartBlockNo);

            this.settingFile.UEB =
                    (ushort)
                    (this.parameterFile.Signature[this.nowSigNo].USB +
                    this.operationModeUserArea.EndBlockNo);

            this.settingFile.IdAddress = this.parameterFile.Signature[this.nowSigNo].IDADD;
            // The signature index is cast to a byte, as in GetNowSigNo, and the current Mod is
            // stored with it.
            this.settingFile.SigNo = (byte)this.nowSigNo;
            this.settingFile.MOD = this.Mod;
            this.settingFile.DeviceCode = this.parameterFile.Signature[this.nowSigNo].DevCode;
        }

        /// <summary>
        /// 書込データSETFileクラスへParameterBlock情報を設定。
        /// </summary>
        private void setParameterBlock()
        {
            // Entries 1 and 2 are the parameter file's base values plus the custom reset and wait
            // times; entry 0 is left as it was. Invalid time text throws from uint.Parse.
            this.settingFile.ParameterBlockTwm[1] =
                this.parameterFile.ParameterBlockTwm[1] + uint.Parse(this.customResetTime);
            this.settingFile.ParameterBlockTwm[2] =
                this.parameterFile.ParameterBlockTwm[2] + uint.Parse(this.customWaitTime);
        }

        /// <summary>
        /// 書込データSETFileクラスへBlockAddress情報を設定。
        /// </summary>
        private void setBlockAddressInfo()
        {
            // The block address list is replaced with the end addresses of the signature's BATN
            // table.
            uint[] blockEAddr = this.parameterFile.GetEBlockAddr(this.parameterFile.Signature[this.nowSigNo].BATN);
            this.settingFile.BlockAddr = blockEAddr;
        }

        /// <summary>
        /// 書込データSETFileクラスへLockBitStatusInfo情報を設定。
        /// </summary>
        private void setLockBitStatusInfo()
        {
            // Copies the lock bits currently held by the lock-bit object into the setting file.
            this.settingFile.LockBitInfo = this.lockBitBlock.LockBitAll;
        }

        /// <summary>
        /// 書込データSETFileクラスへLockBitLastAddress情報を設定。
        /// </summary>
        private void setLockBitLastAddress()
        {
            // Reads the LockBitInfo that setLockBitStatusInfo has just written, so it must run
            // after that method.
            uint[] blockEAddr = this.parameterFile.GetEBlockAddr(this.parameterFile.Signature[this.nowSigNo].BATN);

            int lastAddress = 0;
            // The array is cleared, then the end addresses of flagged blocks are packed to its
            // front. Example: LockBitInfo {0,1,0,1} gives {E1, E3, 0, 0}. The loop runs to
            // LockBitAddress.Length, so LockBitInfo and blockEAddr need at least that many
            // entries.
            Array.Clear(this.settingFile.LockBitAddress, 0, this.settingFile.LockBitAddress.Length);
            for (int i = 0; i < this.settingFile.LockBitAddress.Length; i++)
            {
                if (this.settingFile.LockBitInfo[i] == 1)
                {
                    this.settingFile.LockBitAddress[lastAddress++] = blockEAddr[i];
                }
            }
        }

        /// <summary>
        /// プロパティのbye配列変換処理。
        /// </summary>
        /// <returns>設定情報を保持したbyte配列</returns>
        public override byte[] ToByteArray()
        {
            // 16384を見る限りでは、設定ファイルのサイズは16KB。
            byte[] SETSettingData = new byte[16384];

            // Later steps read values that earlier ones wrote, such as the lock bits used for the
            // lock-bit addresses. A parse failure in any step throws out and leaves the setting
            // file partly updated.
            this.setSettingFileInfo();
            this.setCommunicationModeSetting();
            this.setGlobalParameter();
            this.setSignatureSetting();
            this.setParameterBlock();
            this.setBlockAddressInfo();
            this.setLockBitStatusInfo();
            this.setLockBitLastAddress();

            // The 16384-byte buffer is replaced by the array from settingFile.ToByteArray, so the
            // result's length is whatever that method returns.
            SETSettingData = this.settingFile.ToByteArray();

            return SETSettingData;
        }

        /// <summary>
        ///  GenericBoot入力チェック内容実施
        /// </summary>
        /// <param name="msg">エラー時のメッセージ</param>
        /// <returns>処理結果</returns>
        public bool checkPropertyGBInput(out string msg)
        {
            // The checks run in a fixed order, and the first failure sets its message and stops.
            // msg stays empty when everything passes.
            msg = string.Empty;

            // オシレータの内部周波数(CPUクロック)と、供給クロックの乗算結果の値.
            if (!this.checkCpuClock())
            {
                msg = StickWriterMessageResources.MessageCpuSupplyClkError;
                return false;
            }

            // オシレータの内部周波数(周辺クロック)と、供給クロックの乗算結果の値.
            if (!this.checkPeripheralClock())
            {
                msg = StickWriterMessageResources.MessagePeripheralSupplyClkError;
                return false;
            }

            // SPY通信エラー領域値.
            if (!this.cheakErrorMargin())
            {
                msg = StickWriterMessageResources.MessageSetupErrorMarginError;
                return false;
            }

            // Flashブロック0固定領域値.
            if (!this.cheakProgramFlashBlock())
            {
                msg = StickWriterMessageResources.MessageProgramFlashBlockError;
                return false;
            }

            // Flashブロック0固定領域値.
            if (!this.cheakDataFlashBlock())
            {
                msg = StickWriterMessageResources.MessageDataFlashBlockError;
                return false;
            }

            return true;
        }

        /// <summary>
        /// オシレータの内部周波数(CPUクロック)と、供給クロックの乗算結果の値.
        /// </summary>
        /// <returns>エラー範囲</returns>
        public bool checkCpuClock()
        {
            int iClock = 0;
            // Reads the fields, not the properties, so a null clock or rate fails the parse
            // instead of reading as "" or "0".
            if (!int.TryParse(this.supplyClock, out iClock))
            {
                return false;
            }
            
            int iMulitpleRateCpu = 0;
            if (!int.TryParse(this.multipleRateCpu, out iMulitpleRateCpu))
            {
                return false;
            }

            // The product must lie in the inclusive range CclkMin × 10000 to CclkMax × 10000.
            // Example: clock 12000000 × rate 4 = 48000000 passes for limits of 2000 and 5000. In
            // unchecked int arithmetic, a product above int.MaxValue wraps.
            int iSpySpeed = iClock * iMulitpleRateCpu;

            int idwClklMax = this.parameterFile.CclkMax * SPY_OSC_CONV;
            int idwClklMin = this.parameterFile.CclkMin * SPY_OSC_CONV;

            if (idwClklMin > iSpySpeed || idwClklMax < iSpySpeed)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// オシレータの内部周波数(周辺クロック)と、供給クロックの乗算結果の値.
        /// </summary>
        /// <returns>エラー範囲</returns>
        public bool checkPeripheralClock()
        {
            int iClock = 0;
            if (!int.TryParse(this.supplyClock, out iClock))
            {
                return false;
            }
            
            int iMulitpleRatePeripheral = 0;
            if (!int.TryParse(this.multipleRatePeripheral, out iMulitpleRatePeripheral))
            {
                return false;
            }
            
            // Same test as checkCpuClock, using the peripheral rate and the PclkMin and PclkMax
            // limits.
            int iSpySpeed = iClock * iMulitpleRatePeripheral;

            int idwClklMax = this.parameterFile.PclkMax * SPY_OSC_CONV;
            int idwClklMin = this.parameterFile.PclkMin * SPY_OSC_CONV;

            if (idwClklMin > iSpySpeed || idwClklMax < iSpySpeed)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// SPY通信エラー領域値.
        /// </summary>
        /// <returns>エラー範囲</returns>
        public bool cheakErrorMargin()
        {
            double dblErrorMarginMax = ERROR_MARGIN_MAX;

            // A margin that was never computed fails the check.
            if (this.errorMargin == null)
            {
                return false;
            }

            int spaceIndex = this.errorMargin.IndexOf(' ');
            // Parses the text before the first space, or the whole text if there is none. "0.16 %"
            // gives 0.16 and passes, "3.99 %" passes, and "-4.00 %" fails.
            string strTemp = spaceIndex >= 0 ? this.errorMargin.Substring(0, spaceIndex) : this.errorMargin;

            double dblErrorMargin;
            if (!double.TryParse(strTemp, out dblErrorMargin))
            {
                return false;
            }

            if (Math.Abs(dblErrorMargin) >= dblErrorMarginMax)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Flashブロック0固定領域値.
        /// </summary>
        /// <returns>エラー範囲</returns>
        public bool cheakProgramFlashBlock()
        {
            // A start block after the end block fails; equal block numbers pass.
            if (this.operationModeParameterArea.StartBlockNo > this.operationModeParameterArea.EndBlockNo)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Flashブロック0固定領域値.
        /// </summary>
        /// <returns>エラー範囲</returns>
        public bool cheakDataFlashBlock()
        {
            // Same start-not-after-end rule as the program area, applied to the data-area block
            // numbers before the DSB offset is added.
            if (this.operationModeDataArea.StartBlockNo > this.operationModeDataArea.EndBlockNo)
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
