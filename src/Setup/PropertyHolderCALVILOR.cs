/*
 * Holds the writer settings exposed as categorized, browsable properties for one target family,
 * loading them from a parameter file and a setting file and writing them back as a setting-file
 * byte image. SetPropertyData stores both files and runs referenceSettingFile, which fills the
 * categories in a fixed order because later steps read fields set by earlier ones, such as the
 * device name, the communication mode and the supply oscillator. After loading, changing
 * TargetDevice or CommunicationType raises private events whose handlers rebuild the block ranges,
 * the speed text and the clock settings. ToByteArray resets the setting file, copies each property
 * back in its stored encoding and returns the file's own serialization. One shared object is
 * reached through Instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms.Design;

using Soldevan.StickWriter.ComponentModel;
using Soldevan.StickWriter.HexFileManagement;

namespace Soldevan.StickWriter.Setup
{
    /// <summary>
    /// Soldevan.StickWriter.Setup.PropertyHolderNECELクラス
    /// </summary>
    internal class PropertyHolderCALVILOR : PropertyHolder
    {
        /// <summary>静的な定数の宣言・定義 Private。</summary>
        private static readonly Int32 SCK_2500000_HZ = 2500000;

        /// <summary>
        /// Replaces the 2500000 Hz limit, which has no entry in sckTable; GetSckItemCollection and
        /// GetSckMax swap a parameter-file SckMin or SckMax of 2500000 for this value before
        /// searching the table, so such a device lists speeds starting from "2 MHz". sckTable and
        /// sckStringTable are parallel arrays: entry i of one is the display text of entry i of the
        /// other, and SCK_TABLE_COUNT must stay equal to their length of 10, as
        /// BAUDRATE_TABLE_COUNT must stay equal to the 7 entries of baudrateTable.
        /// </summary>
        private static readonly Int32 SCK_2000000_HZ = 2000000;

        /// <summary>SCKテーブルの要素数。</summary>
        private static readonly Int32 SCK_TABLE_COUNT = 10;

        /// <summary>設定値からコンボボックスの表を構築する為に使用する。</summary>
        private static readonly Int32[] sckTable = new Int32[] 
        {     8000000
            , 4000000
            , 2000000
            , 1000000
            , 500000
            , 250000
            , 125000
            , 80000
            , 40000
            , 4000
        };

        /// <summary>コンボボックスの表示用文字列。</summary>
        public static readonly String[] sckStringTable = new String[]
        {     "8 MHz"
            , "4 MHz"
            , "2 MHz"
            , "1 MHz"
            , "500 KHz"
            , "250 KHz"
            , "125 KHz"
            , "80 KHz"
            , "40 KHz"
            , "4 KHz"
        };

        /// <summary>設定値からコンボボックスの表を構築する為に使用する。</summary>
        public readonly static Int32[] baudrateTable = new Int32[]
        {      153600
            ,  115200 
            ,  76800
            ,   38400
            ,   31250
            ,   19200
            ,    9600
        };

        /// <summary>ボーレートテーブルの要素数。</summary>
        private static readonly Int32 BAUDRATE_TABLE_COUNT = 7;

        /// <summary>
        /// Divisor used when loading RTime and RdTime into CustomResetTime and CustomWaitTime, and
        /// multiplier when ToByteArray stores them back. The division is integral, so a stored
        /// RTime of 2500 loads as "2" and is saved again as 2000.
        /// </summary>
        private static readonly UInt16 RESET_TIME_MICROSEC_UNIT = 1000;

        #region プロパティ
        /// <summary>ボーレートの表示書式。</summary>
        public static readonly string BaudRateUnitString = "{0:D1} bps";

        #endregion

        private String settingFileName;
        private String parameterFileName;
        private String targetDevice;
        private VolTageType volTageType;
        private WideVoltageMode wideVoltageMode;
        private String communicationType;
        /// <summary>
        /// Display text of the selected speed, taken from the SCK or UART display lists. The speed
        /// initializers and the supply-clock handler write this field directly rather than through
        /// the Speed setter, and ToByteArray turns the text back into a number through
        /// sckInformation or uartInformation, so it must be a text those helpers can convert.
        /// </summary>
        public String speed;
        private SupplyOscllator supplyOscllator;
        private EnableStateMode blankCheckBeforeErase;
        private EnableStateMode readVerifyAfterProgram;
        private EnableStateMode securityFlagSetAfterProgram;
        private EnableStateMode checksumAfterProgram;
        private HexFileSaveSlotNoCALVILOR hexFileSlotType;
        private OperationMode operationMode;
        private EnableStateMode chipEraseDisabled;
        private EnableStateMode blockEraseDisabled;
        private EnableStateMode programDisabled;
        private EnableStateMode readDisabled;
        private EnableStateMode bootBlockClusterReprogrammingDisabled;
        private String resetVector;
        private String bootBlockEnd;
        private FSBlock fsBlock;
        private StandAloneModeType standAloneModeType;
        private EnableStateMode logRecord;
        private String customResetTime;
        private String customWaitTime;
        /// <summary>
        /// Backing field for Instance; null until the first access creates the object, and then
        /// reused for every later access.
        /// </summary>
        private static PropertyHolderCALVILOR instance;

        /// <summary>
        /// Assigned by SetPropertyData together with settingFile; the initializers, the change
        /// handlers and ToByteArray all read both, so they must be set before any of those run.
        /// </summary>
        public PRMFileCALVILOR parameterFile;
        public SETFileCALVILOR settingFile;
        /// <summary>
        /// Index of the selected device's last block, BLOCK - 1, or 0 when BLOCK is 0; set by
        /// changeTarget and used there to build the End labels.
        /// </summary>
        private UInt16 endIndex;
        /// <summary>
        /// Security flag bits tested by the is* helpers: 0xFF - Sf for a loaded file outside flow
        /// B, Sf itself for a new file outside flow B, and not touched for flow B, whose
        /// initializers read Sf directly.
        /// </summary>
        private SecurityFlagSettingType sflg;

        /// <summary>速度情報列挙型。</summary>
        private SerialClockSpeedInformation sckInformation;
        /// <summary>通信モード速度情報列挙型。</summary>
        private UniversalAsynchronousReceiverTransmitterInformation uartInformation;

        #region プロパティ
        /// <summary>
        /// [プロパティ]設定ファイル名。
        /// </summary>
        [Category("TargetDevice")]
        [CategoryOrder(1)]
        [PropertyOrder(1)]
        public String SettingFileName
        {
            get
            {
                return this.settingFileName;
            }
            set
            {
                settingFileName = value;
            }
        }

        /// <summary>
        /// [プロパティ]パラメータファイル名。
        /// </summary>
        [Category("TargetDevice")]
        [CategoryOrder(1)]
        [PropertyOrder(2)]
        [System.ComponentModel.ReadOnly(true)]
        public String ParameterFileName
        {
            get
            {
                return this.parameterFileName;
            }
            set
            {
                parameterFileName = value;
            }
        }

        /// <summary>
        /// [プロパティ]デバイス名。
        /// <para>設定画面の「Target Device」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("TargetDevice")]
        [CategoryOrder(1)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(TargetDeviceConverter))]
        public String TargetDevice
        {
            get
            {
                return this.targetDevice;
            }
            set
            {
                // Only a real change goes further, so assigning the current name again does not
                // rebuild the block ranges.
                if(targetDevice != value)
                {
                    targetDevice = value;
                    // The private event has no subscriber until the first change, so the handler
                    // is attached here exactly once; later changes find it non-null, skip the
                    // attach and only raise it.
                    if(OnTargetDeviceChanged == null)
                    {
                        OnTargetDeviceChanged += new EventHandler(PropertyHolderCALVILOR_OnTargetDeviceChanged);
                    }
                    // Raising the event runs changeTarget synchronously, so the operation-mode, FS
                    // and boot-block fields already match the new device when the setter returns.
                    OnTargetDeviceChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// [プロパティ]電源の電圧の出力方法。
        /// <para>設定画面の「Supply Voltage」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("VolTageType")]
        [CategoryOrder(2)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(VolTageTypeConverter))]
        public VolTageType VolTageType
        {
            get{return this.volTageType;}
            set{this.volTageType = value;}
        }

        /// <summary>
        /// [プロパティ]ワイド電圧モード。
        /// <para>設定画面の「Supply Voltage」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("VolTageType")]
        [CategoryOrder(2)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(WideVoltageModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public WideVoltageMode WideVoltageMode
        {
            get
            {
                return wideVoltageMode;
            }
            set
            {
                wideVoltageMode = value;
            }
        }

        /// <summary>
        /// [プロパティ]通信モード。
        /// <para>設定画面の「Communication Intaerface to Device」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("CommunicationType")]
        [CategoryOrder(3)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(CommunicationTypeConverter))]
        public String CommunicationType
        {
            get
            {
                return this.communicationType;
            }
            set
            {
                // Values that differ only in trailing '\0' padding count as equal, so a padded
                // name copied from the parameter file does not retrigger the speed and clock
                // refresh.
                if ((communicationType != value) && (communicationType.TrimEnd('\0') != value.TrimEnd('\0')))
                {
                    // The stored name has its trailing '\0' characters removed.
                    communicationType = value.TrimEnd('\0');

                    // Same lazy attach as TargetDevice: the first change subscribes the handler
                    // that calls initializeSpeed, initializeOnTarget and changeSuppryOscilatorMode
                    // in that order.
                    if(OnCommunicationTypeChanged == null)
                    {
                        OnCommunicationTypeChanged += new EventHandler(PropertyHolderCALVILOR_OnCommunicationTypeChanged);
                    }
                    OnCommunicationTypeChanged(this, new EventArgs());

                    // Called only after the handler has rebuilt the speed text and the oscillator
                    // settings for the new mode.
                    raiseForcePropertyValueChanged();
                }
            }
        }

        /// <summary>
        /// [プロパティ]速度。
        /// <para>設定画面の「Communication Intaerface to Device」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("CommunicationType")]
        [CategoryOrder(3)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(SpeedTypeConverter))]
        public String Speed
        {
            get
            {
                return this.speed;
            }
            set
            {
                speed = value;
            }
        }

        /// <summary>
        /// [プロパティ]供給クロック設定。
        /// <para>設定画面の「Supply Oscllator to Tagert」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("SupplyOscllatorProperty")]
        [CategoryOrder(4)]
        [TypeConverter(typeof(SupplyOscllatorTypeConverter))]
        public SupplyOscllator SupplyOscllatorProperty
        {
            get
            {
                return supplyOscllator;
            }
            set
            {
                supplyOscllator = value;
            }
        }

        /// <summary>
        /// [プロパティ]HEXファイル保存スロット。
        /// <para>設定画面の「Operation Mode」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("OperationMode")]
        [CategoryOrder(5)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(HexFileSaveSlotNoConverter))]
        public HexFileSaveSlotNoCALVILOR HexFileSlotType
        {
            get
            {
                return hexFileSlotType;
            }
            set
            {
                hexFileSlotType = value;
            }
        }

        /// <summary>
        /// [プロパティ]動作モード。
        /// <para>設定画面の「Operation Mode」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("OperationMode")]
        [CategoryOrder(5)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(OperationModeTypeConverter))]
        public OperationMode OperationModeProperty
        {
            get
            {
                return operationMode;
            }
            set
            {
                operationMode = value;
            }
        }

        /// <summary>
        /// [プロパティ]ブランクチェック後消去動作の設定。
        /// <para>設定画面の「Command Options」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("CommandOptions")]
        [CategoryOrder(6)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode BlankCheckBeforeErase
        {
            get
            {
                return blankCheckBeforeErase;
            }
            set
            {
                blankCheckBeforeErase = value;
            }
        }

        /// <summary>
        /// [プロパティ]書き込み後のリードベリファイ有無。
        /// <para>設定画面の「Command Options」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("CommandOptions")]
        [CategoryOrder(6)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode ReadVerifyAfterProgram
        {
            get
            {
                return readVerifyAfterProgram;
            }
            set
            {
                readVerifyAfterProgram = value;
            }
        }

        /// <summary>
        /// [プロパティ]書き込み後のセキュリティフラグ自動設定の有無。
        /// <para>設定画面の「Command Options」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("CommandOptions")]
        [CategoryOrder(6)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode SecurityFlagSetAfterProgram
        {
            get
            {
                return securityFlagSetAfterProgram;
            }
            set
            {
                securityFlagSetAfterProgram = value;
            }
        }

        /// <summary>
        /// [プロパティ]書き込み後のチェックサムの有効/無効。
        /// <para>設定画面の「Command Options」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("CommandOptions")]
        [CategoryOrder(6)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode ChecksumAfterProgram
        {
            get
            {
                return checksumAfterProgram;
            }
            set
            {
                checksumAfterProgram = value;
            }
        }
        
        /// <summary>
        /// [プロパティ]チップ消去の禁止設定。
        /// <para>設定画面の「Security Flag Setting」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("SecurityFlagSetting")]
        [CategoryOrder(7)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode ChipEraseDisabled
        {
            get
            {
                return chipEraseDisabled;
            }
            set
            {
                // Like BootBlockClusterReprogrammingDisabled, this setter raises its public event
                // only when the value really changes and someone has subscribed. The load path
                // writes the field chipEraseDisabled directly, so loading a file raises nothing.
                if(chipEraseDisabled != value)
                {
                    chipEraseDisabled = value;
                    if(OnChipEraseDisabledChanged != null)
                    {
                        OnChipEraseDisabledChanged(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// [プロパティ]ブロック消去の禁止設定。
        /// <para>設定画面の「Security Flag Setting」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("SecurityFlagSetting")]
        [CategoryOrder(7)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode BlockEraseDisabled
        {
            get
            {
                return blockEraseDisabled;
            }
            set
            {
                blockEraseDisabled = value;
            }
        }

        /// <summary>
        /// [プロパティ]書き込みの禁止設定。
        /// <para>設定画面の「Security Flag Setting」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("SecurityFlagSetting")]
        [CategoryOrder(7)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode ProgramDisabled
        {
            get
            {
                return programDisabled;
            }
            set
            {
                programDisabled = value;
            }
        }


        /// <summary>
        /// [プロパティ]リードの禁止設定。
        /// <para>設定画面の「Security Flag Setting」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("SecurityFlagSetting")]
        [CategoryOrder(7)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode ReadDisabled
        {
            get
            {
                return readDisabled;
            }
            set
            {
                readDisabled = value;
            }
        }

        /// <summary>
        /// [プロパティ]ブートブロッククラスタの書き換え禁止設定。
        /// <para>設定画面の「Security Flag Setting」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("SecurityFlagSetting")]
        [CategoryOrder(7)]
        [PropertyOrder(5)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode BootBlockClusterReprogrammingDisabled
        {
            get
            {
                return bootBlockClusterReprogrammingDisabled;
            }
            set
            {
                // Raises OnBootBlockClusterReprogrammingDisabledChanged only on a real change with
                // a subscriber; initializeBootBlockClusterReprogrammingDisabledFromSettingFile
                // writes the field and raises nothing.
                if (bootBlockClusterReprogrammingDisabled != value)
                {
                    bootBlockClusterReprogrammingDisabled = value;
                    if (OnBootBlockClusterReprogrammingDisabledChanged != null)
                    {
                        OnBootBlockClusterReprogrammingDisabledChanged(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// [プロパティ]リセットベクタの書き換え。
        /// <para>設定画面の「Security Flag Setting」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("SecurityFlagSetting")]
        [CategoryOrder(7)]
        [PropertyOrder(6)]
        public String ResetVector
        {
            get
            {
                return this.resetVector;
            }
            set
            {
                resetVector = value;
            }
        }

        /// <summary>
        /// [プロパティ]ブートブロッククラスタのプロテクトブロック境界。
        /// <para>設定画面の「Security Flag Setting」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("SecurityFlagSetting")]
        [CategoryOrder(7)]
        [PropertyOrder(7)]
        [TypeConverter(typeof(BootBlockEndTypeConverter))]
        public String BootBlockEnd
        {
            get
            {
                return this.bootBlockEnd;
            }
            set
            {
                bootBlockEnd = value;
            }
        }
        
        /// <summary>
        /// [プロパティ]FSブロック指定。
        /// <para>設定画面の「Security Flag Setting」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("SecurityFlagSetting")]
        [CategoryOrder(7)]
        [PropertyOrder(8)]
        [TypeConverter(typeof(FsBlockTypeConverter))]
        public FSBlock FSBlock
        {
            get
            {
                return this.fsBlock;
            }
            set
            {
                fsBlock = value;
            }
        }

        /// <summary>
        /// [プロパティ]スタンドアロンモード。
        /// <para>設定画面の「Additional Options」カテゴリ内のプロパティです。</para>
        /// </summary>
        [CategoryOrder(9)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(StandAloneModeTypeConverter))]
        [Category("StandAloneModeType")]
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

        /// <summary>
        /// [プロパティ]ログレコードの記録。
        /// <para>設定画面の「Additional Options」カテゴリ内のプロパティです。</para>
        /// </summary>
        [CategoryOrder(9)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [Category("StandAloneModeType")]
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

        /// <summary>
        /// [プロパティ]リセット時間。
        /// <para>設定画面の「Custom Waittime」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("CustomWaitTime")]
        [CategoryOrder(10)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(CustomResetTimeConverter))]
        public String CustomResetTime
        {
            get
            {
                return this.customResetTime;
            }
            set
            {
                customResetTime = value;
            }
        }

        /// <summary>
        /// [プロパティ]リード時間。
        /// <para>設定画面の「Custom Waittime」カテゴリ内のプロパティです。</para>
        /// </summary>
        [Category("CustomWaitTime")]
        [CategoryOrder(10)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(CustomWaitTimeConverter))]
        public String CustomWaitTime
        {
            get
            {
                return this.customWaitTime;
            }
            set
            {
                customWaitTime = value;
            }
        }

        /// <summary>PropertyHolderNECELクラスのインスタンスを取得または作成します。</summary>
        [Browsable(false)]
        public static PropertyHolderCALVILOR Instance
        {
            // Creates the object on first access through the private constructor and returns the
            // same object afterwards, so values from one SetPropertyData call stay in place until
            // the next load overwrites them.
            get
            {
                if (instance == null)
                {
                    instance = new PropertyHolderCALVILOR();
                }
                return instance;
            }
        }

        /// <summary>PRMFileクラスのインスタンスを取得します。</summary>
        [Browsable(false)]
        public override AbstractParameterFile PRMFile
        { get { return parameterFile; } }

        /// <summary>SETFileクラスのインスタンスを取得します。</summary>
        [Browsable(false)]
        public override SETFile SETFile
        { get { return settingFile; } }

        #endregion
        #region イベントの宣言
        /// <summary>
        /// 通信モード変更時のイベント（「Communication Interface」）
        /// </summary>
        private event EventHandler OnCommunicationTypeChanged;

        /// <summary>
        /// ターゲット変更時のイベント（「Target Device」）
        /// </summary>
        private event EventHandler OnTargetDeviceChanged;

        /// <summary>
        /// チップ消去禁止変更時のイベント
        /// </summary>
        public event EventHandler OnChipEraseDisabledChanged;

        /// <summary>
        /// ブートブロッククラスター変更時のイベント
        /// </summary>
        public event EventHandler OnBootBlockClusterReprogrammingDisabledChanged;

        #endregion

        #region メソッド

        /// <summary>
        /// Soldevan.StickWriter.Setup.PropertyHolderNECELクラスのコンストラクタです。
        /// </summary>
        private PropertyHolderCALVILOR()
        {
        }

        /// <summary>
        /// リファレンスファイルから属性項目を初期化。
        /// </summary>
        /// <param name="prmFile">リファレンスファイル</param>
        /// <param name="setFile">設定ファイル</param>
        public override void SetPropertyData(AbstractParameterFile prmFile, SETFile setFile)
        {
            // The casts throw InvalidCastException when the arguments are not the CALVILOR file
            // types, before any field is loaded.
            parameterFile = (PRMFileCALVILOR)prmFile;
            settingFile = (SETFileCALVILOR)setFile;

            // Loading starts only after both files are stored, since every initializer reads them.
            referenceSettingFile();
        }

        /// <summary>設定ファイルからデバイスカテゴリの初期化。</summary>
        private void initializeDeviceCategoryFromSettingFile()
        {
            try
            {
                settingFileName = settingFile.SfName;
                parameterFileName = settingFile.PfName;
                // Goes through the TargetDevice setter, so a changed name raises the target event
                // and runs changeTarget. While operationMode is still null, as on the first load,
                // changeTarget returns at once and the block fields are filled later in
                // referenceSettingFile.
                this.TargetDevice = parameterFile.SignatureSetting[settingFile.SigNo].DEVNAME;
            }
            catch (Exception e)
            {
                // Plain Exception and SystemException are rethrown unchanged; any more specific
                // type, such as an IndexOutOfRangeException from a SigNo past the end of
                // SignatureSetting, is wrapped in an InvalidOperationException that keeps the
                // original as inner exception. The other initializers repeat this rule.
                if ((e.GetType() == typeof(System.Exception)) ||
                    (e.GetType() == typeof(System.SystemException)))
                {
                    throw;
                }
                throw new InvalidOperationException("Initialization failed.", e);
            }
        }

        /// <summary>電源の電圧の出力設定の初期化。</summary>
        private void initializeSupplyVoltage()
        {
            // Shown first and hidden again below unless the flow is C and TypeSi is TYPE_2, the
            // only case in which WideVoltageMode can become WideVoltage.
            this.SetBrowsableProperty("WideVoltageMode", true);

            try
            {
                volTageType = settingFile.Vdd;

                // Normal is kept for every case except flow C with TYPE_2 where Co carries the
                // whole WideVoltageMode flag.
                WideVoltageMode = WideVoltageMode.Normal;
                if (settingFile.Flow == FlowType.FlowC)
                {
                    if (settingFile.TypeSi == SiType.TYPE_2)
                    {
                        if ((settingFile.Co & CommandOptionsType.WideVoltageMode) == CommandOptionsType.WideVoltageMode)
                            WideVoltageMode = WideVoltageMode.WideVoltage;
                        else
                            WideVoltageMode = WideVoltageMode.Normal;
                    }
                    else
                        this.SetBrowsableProperty("WideVoltageMode", false);
                }
                else
                    this.SetBrowsableProperty("WideVoltageMode", false);
            }
            catch (Exception e)
            {
                if ((e.GetType() == typeof(System.Exception)) ||
                    (e.GetType() == typeof(System.SystemException)))
                {
                    throw;
                }
                throw new InvalidOperationException("Initialization failed.", e);
            }
        }

        /// <summary>速度
        /// </summary>
        private void initializeSpeed()
        {
            // 書込速度算出用
            Int32 cSTRINGNo = 0;
            // Finds the parameter-file mode whose CSTRING equals CommunicationType once trailing
            // '\0' are removed; with no match cSTRINGNo stays 0, so the first mode's CMOD decides
            // the branch.
            for (Int32 i = 0; i < parameterFile.CommunicationModeSetting.Length; i++)
            {
                // コンボボックスで選択されている通信モードがパラメータファイルの通信モードと同じになった場合、
                // ループを抜ける
                if (parameterFile.CommunicationModeSetting[i].CSTRING.TrimEnd('\0') == this.CommunicationType.TrimEnd('\0')) { cSTRINGNo = i; break; }
            }
            // CMOD 1 or 2 together with flow A selects the SCK list; every other combination,
            // including CMOD 1 or 2 in flows B to D, uses the UART list.
            Byte cMODE = parameterFile.CommunicationModeSetting[cSTRINGNo].CMOD;

            // フローＡかつCSI/SIO通信の場合
            if (settingFile.Flow == FlowType.FlowA && (cMODE == 1 || cMODE == 2))
            {
                try
                {
                    sckInformation.MinSpped = parameterFile.SckMin;
                    sckInformation.MaxSpeed = parameterFile.SckMax;
                    sckInformation.DefaultSpeed = parameterFile.SckDef;
                    sckInformation.SelectedSpeed = settingFile.Sck;
                    // Initialize is called with the SCK limits before GetDisplayString and the
                    // search below, which both read DisplayStringCollection.
                    sckInformation.Initialize(parameterFile.SckMin, parameterFile.SckMax);

                    String displaySck = sckInformation.GetDisplayString(settingFile.Sck);
                    Int32 i = 0;

                    for (i = 0; i < sckInformation.DisplayStringCollection.Count; i++)
                    {
                        if (displaySck == sckInformation.DisplayStringCollection[i]) break;
                    }
                    //設定ファイルから参照したデータが一覧にない場合は、
                    //ループインデックスが要素数と等しくなるため以下を実行する。
                    if (i == sckInformation.DisplayStringCollection.Count)
                    {
                        // A stored SCK that is not in the list selects the last display entry
                        // instead of leaving an unlisted value.
                        speed = sckInformation.DisplayStringCollection[sckInformation.DisplayStringCollection.Count - 1];
                    }
                    else
                    {
                        speed = displaySck;
                    }
                }
                catch (ArgumentException)
                {
                    // An ArgumentException from the SCK helpers also selects the last entry; other
                    // exception types leave this method, which has no wrapper of its own.
                    speed = sckInformation.DisplayStringCollection[sckInformation.DisplayStringCollection.Count - 1];
                }
            }
            else
            {
                // The UART limits, default and selection are copied for every flow, although only
                // flow A calls Initialize and searches the list below.
                uartInformation.MinSpped = parameterFile.BpsMin;
                uartInformation.MaxSpeed = parameterFile.BpsMax;
                uartInformation.DefaultSpeed = parameterFile.BpsDef;
                uartInformation.SelectedSpeed = settingFile.Bps;

                // フローＡの場合
                if (settingFile.Flow == FlowType.FlowA)
                {
                    try
                    {
                        Int32 i = 0;

                        // For UART the helper is initialized from the flow rather than from the
                        // limits.
                        uartInformation.Initialize(settingFile.Flow);

                        String displayBps = uartInformation.GetDisplayString(settingFile.Bps);

                        for (i = 0; i < uartInformation.DisplayStringCollection.Count; i++)
                        {
                            if (displayBps == uartInformation.DisplayStringCollection[i]) break;
                        }

                        //設定ファイルから参照したデータが一覧にない場合は、
                        //ループインデックスが要素数と等しくなるため以下を実行する。
                        if (i == uartInformation.DisplayStringCollection.Count)
                        {
                            speed = uartInformation.DisplayStringCollection[uartInformation.DisplayStringCollection.Count - 1];
                        }
                        else
                        {
                            speed = displayBps;
                        }
                    }
                    catch (ArgumentException)
                    {
                        speed = uartInformation.DisplayStringCollection[uartInformation.DisplayStringCollection.Count - 1];
                    }
                }
                // フローＢの場合
                else if (settingFile.Flow == FlowType.FlowB)
                {
                    // Flow B shows the stored Bps as display text without checking it against any
                    // list.
                    speed = uartInformation.GetDisplayString(settingFile.Bps);
                }
                // フローＣの場合
                else if (settingFile.Flow == FlowType.FlowC)
                {
                    // Flows C and D ignore the stored Bps and show fixed rates of 300000 and
                    // 250000; a flow other than A to D leaves speed as it was.
                    speed = uartInformation.GetDisplayString(300000);
                }
                // フローＤの場合
                else if (settingFile.Flow == FlowType.FlowD)
                {
                    speed = uartInformation.GetDisplayString(250000);
                }
            }
        }

        /// <summary>オンターゲット設定。
        /// </summary>
        private void initializeOnTarget()
        {
            Int32 cSTRINGNo = 0;
            // The previous mode is kept to tell afterwards whether the assignments below changed
            // it.
            OnTargetType cTemp = this.supplyOscllator.OnTarget;
            for (Int32 i = 0; i < parameterFile.CommunicationModeSetting.Length; i++)
            {
                // コンボボックスで選択されている通信モードがパラメータファイルの通信モードと同じになった場合、
                // ループを抜ける
                if (parameterFile.CommunicationModeSetting[i].CSTRING.TrimEnd('\0') == this.CommunicationType.TrimEnd('\0')) { cSTRINGNo = i; break; }
            }

            // A mode whose CFLG contains all NotEntry bits forces Internal; otherwise ClkMod 0
            // means OnTarget and any other ClkMod means Internal.
            if ((parameterFile.CommunicationModeSetting[cSTRINGNo].CFLG & CustomFlagType.NotEntry) == CustomFlagType.NotEntry)
            {
                this.supplyOscllator.OnTarget = OnTargetType.Internal;
            }
            else if (settingFile.ClkMod == 0)
            {
                this.supplyOscllator.OnTarget = OnTargetType.OnTarget;
            }
            else
            {
                this.supplyOscllator.OnTarget = OnTargetType.Internal;
            }

            // When the mode is unchanged the supply clock is refreshed here;
            // supplyOscllator_OnTagetChanged, subscribed during load, runs the same refresh when
            // the oscillator raises OnTagetChanged.
            if (cTemp == supplyOscllator.OnTarget) { this.initilaizeSupplyClock(); }
        }

        /// <summary>供給クロック。</summary>
        private void initilaizeSupplyClock()
        {
            String cTmpSupplyClock = this.supplyOscllator.SupplyClock;

            if (this.supplyOscllator.OnTarget == OnTargetType.OnTarget)
            {
                // On-target clocks are shown as the raw Clkx1 number, so 8000000 becomes the text
                // "8000000".
                cTmpSupplyClock = this.settingFile.Clkx1.ToString();
            }
            else
            {
                try
                {
                    if (this.settingFile.Flow == FlowType.FlowA ||
                        this.settingFile.Flow == FlowType.FlowB)
                    {
                        // Flows A and B show the internal clock as one of the oscillator's
                        // formatted choices, bounded by Clkx1Max; other flows show the raw Clkx1
                        // number.
                        cTmpSupplyClock = supplyOscllator.GetInternalClockSpeedString(this.settingFile.Clkx1, this.parameterFile.Clkx1Max);
                    }
                    else
                    {
                        cTmpSupplyClock = this.settingFile.Clkx1.ToString();
                    }
                }
                catch (Exception)
                {
                    // Any exception here, not only ArgumentException, selects the oscillator's
                    // last display entry as the clock text.
                    cTmpSupplyClock = supplyOscllator.DisplayStringCollection[supplyOscllator.DisplayStringCollection.Count - 1];
                }
            }
            this.supplyOscllator.SupplyClock = cTmpSupplyClock;
        }


        /// <summary>供給クロックの表示切替
        /// </summary>
        private void changeSuppryOscilatorMode()
        {
            Int32 cSTRINGNo = 0;
            for (Int32 i = 0; i < parameterFile.CommunicationModeSetting.Length; i++)
            {
                // コンボボックスで選択されている通信モードがパラメータファイルの通信モードと同じになった場合、
                // ループを抜ける
                if (parameterFile.CommunicationModeSetting[i].CSTRING.TrimEnd('\0') == this.CommunicationType.TrimEnd('\0')) { cSTRINGNo = i; break; }
            }

            // Hides the supply-oscillator category when the mode's CFLG carries all NotEntry bits
            // and shows it otherwise; the mode is found by name, as in initializeSpeed.
            if ((parameterFile.CommunicationModeSetting[cSTRINGNo].CFLG & CustomFlagType.NotEntry) == CustomFlagType.NotEntry)
            {
                this.SetBrowsableProperty("SupplyOscllatorProperty", false);
            }
            else
            {
                this.SetBrowsableProperty("SupplyOscllatorProperty", true);
            }
        }

        /// <summary>ターゲット変更処理
        /// </summary>
        private void changeTarget()
        {
            // Nothing is rebuilt until referenceSettingFile has created operationMode, which is
            // why the TargetDevice assignment during the first load changes no block fields.
            if (this.operationMode == null)
            {
                return;
            }

            // ターゲットの選択No
            Int32 targetNo;
            // Finds the device by name, ignoring trailing '\0'; when none matches, targetNo equals
            // Length and the method returns without changes.
            for (targetNo = 0; targetNo < parameterFile.SignatureSetting.Length; targetNo++)
            {
                if (parameterFile.SignatureSetting[targetNo].DEVNAME.TrimEnd('\0') == this.TargetDevice.TrimEnd('\0'))
                {
                    break;
                }
            }
            if (targetNo == parameterFile.SignatureSetting.Length)
            {
                return;
            }

            if (this.operationMode != null)
            {
                // operationMode and fsBlock are told the new device number before their block
                // lists are read further down.
                this.operationMode.setSelectedTargetDeviceNo(targetNo);
            }

            if (this.fsBlock != null)
            {
                this.fsBlock.setSelectedTargetDeviceNo(targetNo);
            }

            // BLOCK 64 gives endIndex 63; BLOCK 0 gives 0 rather than an unsigned wrap to 65535.
            UInt16 blocks = parameterFile.SignatureSetting[targetNo].BLOCK;
            if (blocks != 0)
            {
                endIndex = (UInt16)(blocks - 1);
            }
            else
            {
                endIndex = 0;
            }

            //ブロック情報の開始位置取得
            UInt16 index = parameterFile.SignatureSetting[targetNo].MEMBO;

            //動作範囲がブロックの場合
            if (operationMode.OperationArea == OperationAreaType.Block)
            {
                // Block labels are the block number as three digits, a colon and the MemoryBlock
                // entry as six hex digits. With MEMBO 10 and endIndex 63 the entry read is
                // MemoryBlock[73]; if it held 0x01FFFF the label would be "063:01FFFF".
                operationMode.End = endIndex.ToString("000") + ":" + parameterFile.MemoryBlock[endIndex + index].ToString("X6");
                // Start becomes the first entry GetStartBlockCollection(1) returns for the newly
                // selected device.
                operationMode.Start = operationMode.GetStartBlockCollection(1)[0];
                operationMode.settmpSettingEblock(endIndex);
            }
            else
            {
                // Outside block mode Start and End are cleared to empty strings, which ToByteArray
                // reads as no explicit selection: SBLOCK is left alone and EBLOCK becomes the last
                // block.
                operationMode.End = string.Empty;
                operationMode.Start = string.Empty;
                operationMode.settmpSettingEblock((UInt16)(parameterFile.SignatureSetting[targetNo].BLOCK - 1));
            }

            //FSブロック
            FSBlock.End = endIndex.ToString("000") + ":" + parameterFile.MemoryBlock[endIndex + index].ToString("X6");
            if (this.FSBlock != null)
            {
                // The FS start is set only when its start list is non-empty, so an empty list
                // leaves the previous value.
                if (this.FSBlock.GetStartBlockCollection(1).Count > 0)
                {
                    this.FSBlock.Start = this.FSBlock.GetStartBlockCollection(1)[0];
                }
            }


            //ブートブロック
            ReadOnlyCollection<String> selectBlock = GetBootBlockEndCollection(1);
            // Keeps the current BootBlockEnd when the new device's label list contains it;
            // otherwise the list's last label is chosen.
            Int32 i = 0;
            for (i = 0; i < selectBlock.Count; i++)
            {
                if (BootBlockEnd == selectBlock[i]) break;
            }
            if (i >= selectBlock.Count)
            {
                BootBlockEnd = selectBlock[selectBlock.Count - 1];
            }
        }

        /// <summary>設定ファイルから通信モードの初期化。</summary>
        private void initializeCommunicationIntaerfaceToDeviceFromSettingFile()
        {
            try
            {
                // A new setting file takes the first communication mode and a loaded one the mode
                // at CMMNO. The field is written directly, not through CommunicationType, so no
                // change event runs and no speed or clock refresh happens during loading.
                if(settingFile.IsNewSettingFile)
                {
                    communicationType = parameterFile.CommunicationModeSetting[0].CSTRING;
                }
                else
                {
                    communicationType = parameterFile.CommunicationModeSetting[settingFile.CMMNO].CSTRING;
                }
                
                // 書込速度算出用
                Int32 cSTRINGNo = settingFile.CMMNO;
                // Unlike initializeSpeed, this path locates the mode by CMMNO and not by name, for
                // new files as well.
                Byte cMODE = parameterFile.CommunicationModeSetting[cSTRINGNo].CMOD;

                // フローＡかつCSI/SIO通信の場合
                if (settingFile.Flow == FlowType.FlowA && (cMODE == 1 || cMODE == 2))
                {
                    sckInformation.MinSpped = parameterFile.SckMin;
                    sckInformation.MaxSpeed = parameterFile.SckMax;
                    sckInformation.DefaultSpeed = parameterFile.SckDef;
                    sckInformation.SelectedSpeed = settingFile.Sck;
                    // Same SCK steps as initializeSpeed, except that an ArgumentException here is
                    // not caught locally and reaches the wrapper at the end of the method.
                    sckInformation.Initialize(parameterFile.SckMin, parameterFile.SckMax);

                    String displaySck = sckInformation.GetDisplayString(settingFile.Sck);
                    
                    Int32 i = 0;

                    for (i = 0; i < sckInformation.DisplayStringCollection.Count; i++)
                    {
                        if (displaySck == sckInformation.DisplayStringCollection[i]) break;
                    }
                    //設定ファイルから参照したデータが一覧にない場合は、
                    //ループインデックスが要素数と等しくなるため以下を実行する。
                    if (i == sckInformation.DisplayStringCollection.Count)
                    {
                        // A stored SCK missing from the display list selects the last entry.
                        speed = sckInformation.DisplayStringCollection[sckInformation.DisplayStringCollection.Count - 1];
                    }
                    else
                    {
                        speed = displaySck;
                    }
                }
                else
                {
                    uartInformation.MinSpped = parameterFile.BpsMin;
                    uartInformation.MaxSpeed = parameterFile.BpsMax;
                    uartInformation.DefaultSpeed = parameterFile.BpsDef;
                    uartInformation.SelectedSpeed = settingFile.Bps;

                    // フローＡの場合
                    if (settingFile.Flow == FlowType.FlowA)
                    {
                        try
                        {
                            Int32 i = 0;

                            // Only flow A initializes and searches the UART list; flows B to D
                            // format their rate directly.
                            uartInformation.Initialize(settingFile.Flow);

                            String displayBps = uartInformation.GetDisplayString(settingFile.Bps);

                            for (i = 0; i < uartInformation.DisplayStringCollection.Count; i++)
                            {
                                if (displayBps == uartInformation.DisplayStringCollection[i]) break;
                            }

                            //設定ファイルから参照したデータが一覧にない場合は、
                            //ループインデックスが要素数と等しくなるため以下を実行する。
                            if (i == uartInformation.DisplayStringCollection.Count)
                            {
                                speed = uartInformation.DisplayStringCollection[uartInformation.DisplayStringCollection.Count - 1];
                            }
                            else
                            {
                                speed = displayBps;
                            }
                        }
                        catch (ArgumentException)
                        {
                            // An ArgumentException from the UART helper selects the last display
                            // entry instead of failing the load.
                            speed = uartInformation.DisplayStringCollection[uartInformation.DisplayStringCollection.Count - 1];
                        }
                    }
                    //フローＢの場合
                    else if (settingFile.Flow == FlowType.FlowB)
                    {
                        if (settingFile.IsNewSettingFile)
                        {
                            // For a new flow B file the rate follows the supply clock: a Clkx1 of
                            // exactly 8000000 shows TYPEB_8MHZ_BAUD (115200) and any other clock
                            // TYPEB_6MHZ_BAUD (86400). A loaded flow B file shows its stored Bps.
                            if (settingFile.Clkx1 == 8000000)
                            {
                                speed = uartInformation.GetDisplayString(TYPEB_8MHZ_BAUD);
                            }
                            else
                            {
                                speed = uartInformation.GetDisplayString(TYPEB_6MHZ_BAUD);
                            }
                        }
                        else
                        {
                            speed = uartInformation.GetDisplayString(settingFile.Bps);
                        }
                    }
                    //フローＣの場合
                    else if (settingFile.Flow == FlowType.FlowC)
                    {
                        if (settingFile.IsNewSettingFile)
                        {
                            // New flow C and D files start at fixed rates of 300000 and 250000;
                            // loaded ones show their stored Bps.
                            speed = uartInformation.GetDisplayString(300000);
                        }
                        else
                        {
                            speed = uartInformation.GetDisplayString(settingFile.Bps);
                        }
                    }
                    //フローＤの場合
                    else if (settingFile.Flow == FlowType.FlowD)
                    {
                        if (settingFile.IsNewSettingFile)
                        {
                            speed = uartInformation.GetDisplayString(250000);
                        }
                        else
                        {
                            speed = uartInformation.GetDisplayString(settingFile.Bps);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Same wrapping rule as the other initializers: plain Exception and
                // SystemException pass through, other types become InvalidOperationException.
                if ((e.GetType() == typeof(System.Exception)) ||
                    (e.GetType() == typeof(System.SystemException)))
                {
                    throw;
                }
                throw new InvalidOperationException("Initialization failed.", e);
            }
        }


        /// <summary>ブートブロッククラスタのプロテクトブロック境界。
        /// </summary>
        private void initializeBootBlockEnd()
        {
            try
            {
                // Shown first, then hidden unless the flow is A and TypeSe is TYPE_4, TYPE_14 or
                // TYPE_12.
                SetBrowsableProperty("BootBlockEnd", true);

                ReadOnlyCollection<String> bootBlock = GetBootBlockEndCollection(1);

                // The first label is the default; an empty list leaves the text "0".
                if (bootBlock.Count != 0)
                {
                    BootBlockEnd = bootBlock[0];
                }
                else
                {
                    BootBlockEnd = "0";
                }

                if (settingFile.Flow == FlowType.FlowA)
                {
                    if (parameterFile.TypeSe == SeType.TYPE_4 || 
                        parameterFile.TypeSe == SeType.TYPE_14 ||
                        parameterFile.TypeSe == SeType.TYPE_12)
                    {
                        // The stored BootBlockCluster is an index into the label list, so 2
                        // selects the third label; an index past the end makes the
                        // ReadOnlyCollection indexer throw ArgumentOutOfRangeException, which the
                        // catch below wraps.
                        BootBlockEnd = bootBlock[settingFile.BootBlockCluster];
                    }
                    else
                    {
                        this.SetBrowsableProperty("BootBlockEnd", false);
                    }
                }
                else
                {
                    this.SetBrowsableProperty("BootBlockEnd", false);

                    if (settingFile.Flow == FlowType.FlowC)
                    {
                        // Flow C always selects the second label, index 1, while the property
                        // stays hidden.
                        BootBlockEnd = bootBlock[1];
                    }
                }
            }
            catch (Exception e)
            {
                if ((e.GetType() == typeof(System.Exception)) ||
                    (e.GetType() == typeof(System.SystemException)))
                {
                    throw;
                }
                throw new InvalidOperationException("Initialization failed.", e);
            }
        }

        /// <summary>設定ファイルから全プロパティを初期化。</summary>
        private void referenceSettingFile()
        {
            // Any exception stops loading here and is passed on to the caller.
            try
            {
                // The device name must come first, because initializeBootBlockEnd later looks the
                // device up by that name through GetBootBlockEndCollection.
                initializeDeviceCategoryFromSettingFile();
                initializeSupplyVoltage();

                // New speed helpers are created on every load, before the communication
                // initializer writes their limits and selection into them.
                sckInformation = new SerialClockSpeedInformation();
                uartInformation = new UniversalAsynchronousReceiverTransmitterInformation();
                initializeCommunicationIntaerfaceToDeviceFromSettingFile();

                String supplyClock = null;
                OnTargetType onTarget = OnTargetType.Internal;

                // 供給クロックの表示切替
                SetBrowsableProperty("SupplyOscllatorProperty", true);
                // The oscillator category stays visible for flow B, and for flow A unless the
                // mode's CFLG carries the NotEntry bits; flows C and D hide it.
                if (settingFile.Flow == FlowType.FlowA)
                {
                    if ((parameterFile.CommunicationModeSetting[settingFile.CMMNO].CFLG & CustomFlagType.NotEntry) == CustomFlagType.NotEntry)
                    {
                        SetBrowsableProperty("SupplyOscllatorProperty", false);
                    }
                    else if (settingFile.ClkMod == 0)
                    {
                        supplyClock = settingFile.Clkx1.ToString();
                    }
                }
                else if (settingFile.Flow != FlowType.FlowB)
                {
                    SetBrowsableProperty("SupplyOscllatorProperty", false);
                }

                // オンターゲットと内部クロックの判定
                if (settingFile.Flow == FlowType.FlowA)
                {
                    // Here CFLG must equal NotEntry exactly, whereas the visibility test above
                    // only needs its bits to be present. Flow A with ClkMod 0 is the only case
                    // that yields OnTarget; every other flow ends as Internal.
                    if (parameterFile.CommunicationModeSetting[settingFile.CMMNO].CFLG == CustomFlagType.NotEntry)
                    {
                        onTarget = OnTargetType.Internal;
                    }
                    else if (settingFile.ClkMod == 0)
                    {
                        onTarget = OnTargetType.OnTarget;
                    }
                    else
                    {
                        onTarget = OnTargetType.Internal;
                    }
                }
                else if (settingFile.Flow == FlowType.FlowB)
                {
                    onTarget = OnTargetType.Internal;
                }
                else if (settingFile.CFLG == CustomFlagType.NotEntry)
                {
                    onTarget = OnTargetType.Internal;
                }
                else
                {
                    onTarget = OnTargetType.Internal;
                }

                // 逓倍率
                CheckMulti(parameterFile.Multi, 8);
                String multipleRate = null;
                // A Multi byte of 0x25 reads as "2.5"; a zero byte leaves the text null, and it
                // then becomes "1.0".
                GetMultiParameter(settingFile.Multi, ref multipleRate);
                if (multipleRate == null)
                {
                    multipleRate = "1.0";
                }

                if (supplyClock == null)
                {
                    supplyClock = settingFile.Clkx1.ToString();
                }

                // The oscillator is built from the clock text, the rate text, the mode and the
                // flow, and both handlers are attached right after construction.
                supplyOscllator = new SupplyOscllator(supplyClock, multipleRate, onTarget, settingFile.Flow);
                supplyOscllator.OnTagetChanged += new EventHandler(supplyOscllator_OnTagetChanged);
                supplyOscllator.OnSupplyClockChanged += new EventHandler(supplyOscllator_OnSupplyClockChanged);
                // The limits passed in are Clkx1Min and Clkx1Max rounded down by GetClkValue, so a
                // Clkx1Max of 5000000 becomes 4000000.
                supplyOscllator.InitializeSupplyOscillatorClock(GetClkValue(parameterFile.Clkx1Min), GetClkValue(parameterFile.Clkx1Max));
                // When onTarget holds the enum's zero value the displayed clock is recomputed at
                // once through initilaizeSupplyClock.
                if (onTarget == 0)
                {
                    initilaizeSupplyClock();
                }

                initializeCommandOptions();

                hexFileSlotType = settingFile.HexFileSlotType;
                // operationMode is created only here, after the command options; from this point a
                // TargetDevice change no longer returns early in changeTarget.
                operationMode = new OperationMode(parameterFile, settingFile);

                // The security flags are read after the command options and before the FS block is
                // created.
                initializeSecurityFlagSettings();

                fsBlock = new FSBlock(parameterFile, settingFile);
                fsBlock.DisplayAddressChanged += new EventHandler<DisplayFormatChangedEventArgs>(fsBlock_DisplayAddressChanged);
                // The FS block category is shown only for flow C.
                if (settingFile.Flow != FlowType.FlowC)
                {
                    SetBrowsableProperty("FSBlock", false);
                }
                else
                {
                    SetBrowsableProperty("FSBlock", true);
                }

                // Runs after the device name is set and after the FS block exists.
                initializeBootBlockEnd();

                this.StandAloneModeType = settingFile.Sa;
                // LogRecord is a direct cast of the stored Count byte, and ToByteArray casts it
                // back the same way.
                LogRecord = (EnableStateMode)settingFile.Count;

                // リセット時間・リード時間
                SetBrowsableProperty("CustomWaitTime", true);
                Int32 time = (Int32)(settingFile.RTime / RESET_TIME_MICROSEC_UNIT);
                CustomResetTime = time.ToString();
                // The reset time is always shown; the wait time only for flow A, other flows
                // hiding it and holding "0", which ToByteArray stores as a RdTime of 0.
                if (settingFile.Flow == FlowType.FlowA)
                {
                    time = (Int32)(settingFile.RdTime / RESET_TIME_MICROSEC_UNIT);
                    CustomWaitTime = time.ToString();
                }
                else
                {
                    SetBrowsableProperty("CustomWaitTime", false);
                    CustomWaitTime = "0";
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>オンターゲット変更時の処理。</summary>
        private void supplyOscllator_OnTagetChanged(object sender, EventArgs e)
        {
            // Any OnTagetChanged from the oscillator recomputes the displayed clock text for the
            // new mode.
            initilaizeSupplyClock();
        }

        /// <summary>通信モード変更時の処理。</summary>
        private void PropertyHolderCALVILOR_OnCommunicationTypeChanged(object sender, EventArgs e)
        {
            // Speed is rebuilt first, then the oscillator mode, which may refresh the clock, and
            // last the category visibility; all three find the mode by CommunicationType.
            initializeSpeed();
            initializeOnTarget();
            changeSuppryOscilatorMode();
        }

        /// <summary>ターゲット変更時の処理。</summary>
        private void PropertyHolderCALVILOR_OnTargetDeviceChanged(object sender, EventArgs e)
        {
            changeTarget();
        }

        /// <summary>供給クロック変更時の処理。</summary>
        private void supplyOscllator_OnSupplyClockChanged(object sender, EventArgs e)
        {
            // ConvertTo turns the display text back into a number; exactly 8000000 selects
            // TYPEB_8MHZ_BAUD and any other clock TYPEB_6MHZ_BAUD, the same rule the communication
            // initializer uses for new flow B files. The handler applies this in every flow.
            UInt32 clock = (UInt32)supplyOscllator.ConvertTo(supplyOscllator.SupplyClock);
            if (clock == 8000000)
            {
                speed = uartInformation.GetDisplayString(TYPEB_8MHZ_BAUD);
                return;
            }
            speed = uartInformation.GetDisplayString(TYPEB_6MHZ_BAUD);
        }

        /// <summary>設定ファイルの通信モードから速度を設定する。</summary>
        /// <param name="cur">現在の選択位置</param>
        public void CommunicationInterface(Int32 cur)
        {
            Int32 start;
            Int32 end;
            Int32 index;

            // The table is chosen from the CMOD of the setting file's CMMNO mode, not from
            // CommunicationType: CMOD 1 or 2 uses the SCK table, anything else the baud table.
            if (parameterFile.CommunicationModeSetting[settingFile.CMMNO].CMOD == 1 ||
                parameterFile.CommunicationModeSetting[settingFile.CMMNO].CMOD == 2)
            {
                GetSckMax(out start, out end);
                // With SckMin 125000 and SckMax 4000000, start is 1 and end 6; a stored Sck of
                // 1000000 gives index 2, and Speed becomes sckStringTable[3], "1 MHz".
                index = GetSckCur(start, end, (Int32)settingFile.Sck);
                Speed = sckStringTable[start + index];
                return;
            }

            GetBpsMax(out start, out end);
            index = GetBpsCur(start, end, (Int32)settingFile.Bps);
            // With limits 9600 and 115200, start is 1 and end 6; a Bps of 38400 gives index 2 and
            // "38400 bps", while a Bps outside the range gives index 0 and the highest rate.
            Speed = String.Format("{0:D1} bps", baudrateTable[start + index]);
        }

        #region 絶対に変更しない箇所
        /// <summary>プロパティとしてPRMファイルを参照するか。</summary>
        [Browsable(false)]
        public bool IsParameterFileCALVILOR { get { return parameterFile == null ? false : true; } }

        
        /// <summary>供給電圧切替情報一覧を定義順で取得する。</summary>
        /// <returns>供給電圧切替情報一覧（リードオンリーのコレクションクラス）</returns>
        public override ReadOnlyCollection<VolTageType> GetVoltageCollection()
        {
            // Empty without a parameter file; otherwise a VddMax of 80 offers OutputTarget,
            // Output33V and Output5V, 51 offers the first two, and any other value only
            // OutputTarget.
            List<VolTageType> vtt = new List<VolTageType>();
            if (IsParameterFileCALVILOR)
            {
                if (this.parameterFile.VddMax == 80)
                {
                    vtt.Add(VolTageType.OutputTarget);
                    vtt.Add(VolTageType.Output33V);
                    vtt.Add(VolTageType.Output5V);
                }
                else if (this.parameterFile.VddMax == 51)
                {
                    vtt.Add(VolTageType.OutputTarget);
                    vtt.Add(VolTageType.Output33V);
                }
                else
                {
                    vtt.Add(VolTageType.OutputTarget);
                }
            }
            return new ReadOnlyCollection<VolTageType>(vtt);
        }

        /// <summary>ブートブロック切替情報一覧を定義順で取得する。</summary>
        /// <param name="step">ステップ数</param>
        /// <returns>ブートブロック切替情報一覧（リードオンリーのコレクションクラス）</returns>
        public override ReadOnlyCollection<String> GetBootBlockEndCollection(Int32 step)
        {
            // ターゲットのブロック数番号を取得
            Int32 targetNo = 0;
            // Looks the device up through the field targetDevice, ignoring trailing '\0'; the list
            // covers MemoryBlock indexes MEMBO to MEMBO + BLOCK - 1.
            for (targetNo = 0; targetNo < parameterFile.SignatureSetting.Length; targetNo++)
            {
                if (parameterFile.SignatureSetting[targetNo].DEVNAME.TrimEnd('\0') ==
                    this.targetDevice.TrimEnd('\0'))
                {
                    break;
                }
            }

            List<String> blockList = new List<String>();
            if (IsParameterFileCALVILOR)
            {
                Signature dvcSignature = parameterFile.SignatureSetting[targetNo];
                UInt16 startBlockNo = dvcSignature.MEMBO;
                // With MEMBO 10, BLOCK 3 and step 1 the labels use MemoryBlock[10], [11] and [12]
                // and are numbered 000, 001 and 002; step 2 gives only 000 and 002.
                UInt16 endBlockNo = (UInt16)(dvcSignature.MEMBO + dvcSignature.BLOCK);

                UInt16 mBlockNo = startBlockNo;
                UInt16 bLocKNo = 0;
                while(mBlockNo < endBlockNo)
                {
                    blockList.Add(bLocKNo.ToString("000") + ":" + parameterFile.MemoryBlock[mBlockNo].ToString("X6"));
                    // The label counter moves by the same step as the index, so each label number
                    // equals its offset from MEMBO.
                    mBlockNo = (UInt16)(mBlockNo + step);
                    bLocKNo = (UInt16)(bLocKNo + step);
                }
            }
            return new ReadOnlyCollection<String>(blockList);
        }

        /// <summary>スタンドアロンモードの状態情報一覧を定義順で取得する。</summary>
        /// <returns>スタンドアロンモードの状態情報一覧（リードオンリーのコレクションクラス）</returns>
        public override ReadOnlyCollection<Soldevan.StickWriter.Setup.StandAloneModeType> GetStandardAloneModeCollection()
        {
            // Flow B lists four modes and leaves out VerifyOnly; every other flow lists five;
            // without a parameter file the list is empty.
            List<StandAloneModeType> samt = new List<StandAloneModeType>();
            if (IsParameterFileCALVILOR)
            {
                if (settingFile.Flow == FlowType.FlowB)
                {
                    samt.Add(Soldevan.StickWriter.Setup.StandAloneModeType.EPV);
                    samt.Add(Soldevan.StickWriter.Setup.StandAloneModeType.EraseOnly);
                    samt.Add(Soldevan.StickWriter.Setup.StandAloneModeType.BlankCheckOnly);
                    samt.Add(Soldevan.StickWriter.Setup.StandAloneModeType.NoOperation);
                }
                else
                {
                    samt.Add(Soldevan.StickWriter.Setup.StandAloneModeType.EPV);
                    samt.Add(Soldevan.StickWriter.Setup.StandAloneModeType.VerifyOnly);
                    samt.Add(Soldevan.StickWriter.Setup.StandAloneModeType.EraseOnly);
                    samt.Add(Soldevan.StickWriter.Setup.StandAloneModeType.BlankCheckOnly);
                    samt.Add(Soldevan.StickWriter.Setup.StandAloneModeType.NoOperation);
                }
            }
            return new ReadOnlyCollection<Soldevan.StickWriter.Setup.StandAloneModeType>(samt);
        }

        /// <summary>設定ファイルの選択番号を取得する。
        /// <para>使用可能なデバイス名がない場合は、0xFF</para>
        /// </summary>
        /// <returns>設定ファイルの選択番号数</returns>
        public override Byte GetNowSigNo()
        {
            // Returns the index of the first entry whose DEVNAME matches TargetDevice once
            // trailing '\0' are removed; 0xFF means no entry matched.
            for (Byte cnt = 0; cnt < parameterFile.SignatureSetting.Length; cnt++)
            {
                if (parameterFile.SignatureSetting[cnt].DEVNAME.TrimEnd('\0') ==
                    targetDevice.TrimEnd('\0'))
                {
                    return cnt;
                }
            }
            return 0xFF;
        }

        /// <summary>リセット時間の包含性を確認。</summary>
        public override Boolean checkCustomResetTime()
        {
            UInt32 i_value;
            // Rejects text UInt32.TryParse cannot read and values above 4000000. At that cap
            // ToByteArray's multiply by 1000 gives 4,000,000,000, which still fits in UInt32's
            // 4,294,967,295.
            if (!UInt32.TryParse(CustomResetTime, out i_value)) { return false; }
            if (i_value > 4000000) { return false; }

            return true;
        }

        /// <summary>リード時間の包含性を確認。</summary>
        public override Boolean checkCustomWaitTime()
        {
            UInt32 i_value;
            // Same rule for the wait time, which ToByteArray also multiplies by 1000 before
            // storing it in RdTime.
            if (!UInt32.TryParse(CustomWaitTime, out i_value)) { return false; }
            if (i_value > 4000000) { return false; }

            return true;
        }

        /// <summary>SETでのTARGET DEVICE登録設定を参照させる。</summary>
        [Browsable(false)]
        public override Boolean IsPropertyCALVILOR { get { return (this == null) ? false : true; } }
        #endregion 絶対に変更しない箇所

        #region 初期化
        /// <summary>FSブロックの表示形式変更時の処理。</summary>
        private void fsBlock_DisplayAddressChanged(object sender, DisplayFormatChangedEventArgs e)
        {
            // Display address 0 turns bootBlockEnd from a hex address into a block number: the
            // text is read as hex and compared with MemoryBlock from the SaveNo device's MEMBO
            // onward, and the count of steps taken becomes the new decimal text, or BLOCK when
            // nothing matches.
            if (e.DisplayAddress == 0)
            {
                Signature dvcSignature = parameterFile.SignatureSetting[settingFile.SaveNo];
                UInt16 startBlockNo = dvcSignature.MEMBO;
                UInt16 endBlockNo = (UInt16)(dvcSignature.MEMBO + dvcSignature.BLOCK);

                Int32 mBlockNo = startBlockNo;
                Int32 bLocKNo = 0;
                while (mBlockNo < endBlockNo)
                {
                    // Convert.ToUInt32 with base 16 throws FormatException on text that is not a
                    // hex number, and the exception leaves the handler.
                    if (System.Convert.ToUInt32(bootBlockEnd, 16) == parameterFile.MemoryBlock[mBlockNo])
                    {
                        break;
                    }
                    mBlockNo++;
                    bLocKNo++;
                }
                bootBlockEnd = bLocKNo.ToString();
                return;
            }
            // Any other display address reads the text as a decimal index into MemoryBlock and
            // replaces it with that entry as six hex digits, so "5" becomes the value of
            // MemoryBlock[5] in the form "00XXXX".
            bootBlockEnd = String.Format("{0:X6}", parameterFile.MemoryBlock[(Int32)System.Convert.ToUInt32(bootBlockEnd, 10)]);
        }

        /// <summary>コマンドオプションの初期化。</summary>
        private void initializeCommandOptions()
        {
            // ブランクチェック後消去動作の設定
            if ((settingFile.Co & CommandOptionsType.BlankCheckBeforeErase) == CommandOptionsType.BlankCheckBeforeErase)
            {
                BlankCheckBeforeErase = EnableStateMode.Enable;
            }
            else
            {
                BlankCheckBeforeErase = EnableStateMode.Disable;
            }

            // 書き込み後のリードベリファイ有無
            SetBrowsableProperty("ReadVerifyAfterProgram", true);
            // ReadVerifyAfterProgram is hidden and forced to Disable for flow B; the other three
            // options follow their Co bits in every flow.
            if (settingFile.Flow == FlowType.FlowB)
            {
                SetBrowsableProperty("ReadVerifyAfterProgram", false);
                ReadVerifyAfterProgram = EnableStateMode.Disable;
            }
            else if ((settingFile.Co & CommandOptionsType.ReadVerifyAfterProgram) == CommandOptionsType.ReadVerifyAfterProgram)
            {
                ReadVerifyAfterProgram = EnableStateMode.Enable;
            }
            else
            {
                ReadVerifyAfterProgram = EnableStateMode.Disable;
            }

            // 書き込み後のセキュリティフラグ自動設定の有無
            if ((settingFile.Co & CommandOptionsType.SecurityFlagSetAfterProgram) == CommandOptionsType.SecurityFlagSetAfterProgram)
            {
                SecurityFlagSetAfterProgram = EnableStateMode.Enable;
            }
            else
            {
                SecurityFlagSetAfterProgram = EnableStateMode.Disable;
            }

            // 書き込み後のチェックサムの有効/無効
            if ((settingFile.Co & CommandOptionsType.ChecksumAfterProgram) == CommandOptionsType.ChecksumAfterProgram)
            {
                ChecksumAfterProgram = EnableStateMode.Enable;
                return;
            }
            ChecksumAfterProgram = EnableStateMode.Disable;
        }

        /// <summary>チップ消去禁止の判定。</summary>
        private EnableStateMode isChipEraseDisable()
        {
            // A zero sflg has no bit set and gives Disable; otherwise Enable requires every bit of
            // ChipEraseDisable to be present in sflg. The four helpers below repeat this test with
            // their own flag.
            if (sflg == 0)
            {
                return EnableStateMode.Disable;
            }
            if ((sflg & SecurityFlagSettingType.ChipEraseDisable) == SecurityFlagSettingType.ChipEraseDisable)
            {
                return EnableStateMode.Enable;
            }
            return EnableStateMode.Disable;
        }

        /// <summary>ブロック消去禁止の判定。</summary>
        private EnableStateMode isBlockEraseDisabled()
        {
            if (sflg == 0)
            {
                return EnableStateMode.Disable;
            }
            if ((sflg & SecurityFlagSettingType.BlockEraseDisabled) == SecurityFlagSettingType.BlockEraseDisabled)
            {
                return EnableStateMode.Enable;
            }
            return EnableStateMode.Disable;
        }

        /// <summary>書き込み禁止の判定。</summary>
        private EnableStateMode isProgramDisabled()
        {
            if (sflg == 0)
            {
                return EnableStateMode.Disable;
            }
            if ((sflg & SecurityFlagSettingType.ProgramDisabled) == SecurityFlagSettingType.ProgramDisabled)
            {
                return EnableStateMode.Enable;
            }
            return EnableStateMode.Disable;
        }

        /// <summary>リード禁止の判定。</summary>
        private EnableStateMode isReadDisabled()
        {
            if (sflg == 0)
            {
                return EnableStateMode.Disable;
            }
            if ((sflg & SecurityFlagSettingType.ReadDisabled) == SecurityFlagSettingType.ReadDisabled)
            {
                return EnableStateMode.Enable;
            }
            return EnableStateMode.Disable;
        }

        /// <summary>ブートブロッククラスタ書き換え禁止の判定。</summary>
        private EnableStateMode isBootBlockClusterReprogrammingDisabled()
        {
            if (sflg == 0)
            {
                return EnableStateMode.Disable;
            }
            if ((sflg & SecurityFlagSettingType.BootBlockDisabled) == SecurityFlagSettingType.BootBlockDisabled)
            {
                return EnableStateMode.Enable;
            }
            return EnableStateMode.Disable;
        }

        /// <summary>セキュリティフラグ設定の初期化。</summary>
        private void initializeSecurityFlagSettings()
        {
            // Loaded files outside flow B hold the flags inverted, so 0xFF - Sf recovers them: an
            // Sf of 0xFA written by ToByteArray gives sflg 0x05 again. New files outside flow B
            // take Sf as it is.
            if (!settingFile.IsNewSettingFile)
            {
                if (settingFile.Flow != FlowType.FlowB)
                {
                    sflg = (SecurityFlagSettingType)(Byte)(0xFF - (Byte)settingFile.Sf);
                }
            }
            else if (settingFile.Flow == FlowType.FlowB)
            {
                // A new flow B file gets Sf 0xFF, which the flow B initializers read as every pair
                // set, so chip erase, block erase and program start as Disable.
                settingFile.Sf = (SecurityFlagSettingType)0xFF;
            }
            else
            {
                sflg = settingFile.Sf;
            }

            // Each flag is loaded in turn, and the reset vector last; all of them use the sflg
            // computed above or Sf directly.
            initializeChipEraseDisableFromSettingFile();
            initializeBlockEraseDisabledFromSettingFile();
            initializeProgramDisabledFromSettingFile();
            initializeReadDisabledFromSettingFile();
            initializeBootBlockClusterReprogrammingDisabledFromSettingFile();
            initializeResetVector();
        }

        /// <summary>設定ファイルからチップ消去禁止の初期化。</summary>
        private void initializeChipEraseDisableFromSettingFile()
        {
            // Flow A and flows other than B use sflg through isChipEraseDisable; flow B tests the
            // bit pair 0x0C of Sf directly and shows Disable only when both bits are set.
            if (settingFile.Flow == FlowType.FlowA)
            {
                chipEraseDisabled = isChipEraseDisable();
                if (settingFile.TypeSe == SeType.TYPE_2 ||
                    settingFile.TypeSe == SeType.TYPE_4 ||
                    settingFile.TypeSe == SeType.TYPE_14)
                {
                    chipEraseDisabled = isChipEraseDisable();
                }
            }
            else if (settingFile.Flow == FlowType.FlowB)
            {
                if ((settingFile.Sf & (SecurityFlagSettingType)0x0C) == (SecurityFlagSettingType)0x0C)
                {
                    chipEraseDisabled = EnableStateMode.Disable;
                }
                else
                {
                    chipEraseDisabled = EnableStateMode.Enable;
                }
            }
            else
            {
                chipEraseDisabled = isChipEraseDisable();
            }
        }

        /// <summary>設定ファイルからブロック消去禁止の初期化。</summary>
        private void initializeBlockEraseDisabledFromSettingFile()
        {
            // Flow B tests the pair 0x03 of Sf: both bits set means Disable, anything else Enable.
            if (settingFile.Flow == FlowType.FlowA)
            {
                blockEraseDisabled = isBlockEraseDisabled();
                if (settingFile.TypeSe == SeType.TYPE_2 ||
                    settingFile.TypeSe == SeType.TYPE_4 ||
                    settingFile.TypeSe == SeType.TYPE_14)
                {
                    blockEraseDisabled = isBlockEraseDisabled();
                }
            }
            else if (settingFile.Flow == FlowType.FlowB)
            {
                if ((settingFile.Sf & (SecurityFlagSettingType)0x03) == (SecurityFlagSettingType)0x03)
                {
                    blockEraseDisabled = EnableStateMode.Disable;
                }
                else
                {
                    blockEraseDisabled = EnableStateMode.Enable;
                }
            }
            else
            {
                blockEraseDisabled = isBlockEraseDisabled();
            }
        }

        /// <summary>設定ファイルから書き込み禁止の初期化。</summary>
        private void initializeProgramDisabledFromSettingFile()
        {
            // Flow B tests the pair 0x30 of Sf: both bits set means Disable, anything else Enable.
            if (settingFile.Flow == FlowType.FlowA)
            {
                programDisabled = isProgramDisabled();
                if (settingFile.TypeSe == SeType.TYPE_2 ||
                    settingFile.TypeSe == SeType.TYPE_4 ||
                    settingFile.TypeSe == SeType.TYPE_14)
                {
                    programDisabled = isProgramDisabled();
                }
            }
            else if (settingFile.Flow == FlowType.FlowB)
            {
                if ((settingFile.Sf & (SecurityFlagSettingType)0x30) == (SecurityFlagSettingType)0x30)
                {
                    programDisabled = EnableStateMode.Disable;
                }
                else
                {
                    programDisabled = EnableStateMode.Enable;
                }
            }
            else
            {
                programDisabled = isProgramDisabled();
            }
        }

        /// <summary>設定ファイルからリード禁止の初期化。</summary>
        private void initializeReadDisabledFromSettingFile()
        {
            // Shown first; only flow A can leave it visible, with TYPE_1 hiding it and forcing
            // Disable.
            SetBrowsableProperty("ReadDisabled", true);
            if (settingFile.Flow == FlowType.FlowA)
            {
                readDisabled = isReadDisabled();
                if (settingFile.TypeSe == SeType.TYPE_1)
                {
                    SetBrowsableProperty("ReadDisabled", false);
                    readDisabled = EnableStateMode.Disable;
                }
                if (settingFile.TypeSe == SeType.TYPE_2 ||
                    settingFile.TypeSe == SeType.TYPE_4)
                {
                    readDisabled = isReadDisabled();
                    // TYPE_2 and TYPE_4 also hide the option and force Disable when signature
                    // bytes 1 to 3 equal the listed values or when TypeRd is 0.
                    if (settingFile.SIG[1] == 0x7F && settingFile.SIG[2] == 0x04 && settingFile.SIG[3] == 0x7C)
                    {
                        SetBrowsableProperty("ReadDisabled", false);
                        readDisabled = EnableStateMode.Disable;
                    }
                    if (settingFile.TypeRd == 0)
                    {
                        SetBrowsableProperty("ReadDisabled", false);
                        readDisabled = EnableStateMode.Disable;
                    }
                }
            }
            else
            {
                SetBrowsableProperty("ReadDisabled", false);
                readDisabled = EnableStateMode.Disable;
            }
        }

        /// <summary>設定ファイルからブートブロッククラスタ書き換え禁止の初期化。</summary>
        private void initializeBootBlockClusterReprogrammingDisabledFromSettingFile()
        {
            // Shown first; flow A hides it for TYPE_1 and TYPE_3, flow B always hides it, and
            // hidden cases hold Disable.
            SetBrowsableProperty("BootBlockClusterReprogrammingDisabled", true);
            if (settingFile.Flow == FlowType.FlowA)
            {
                bootBlockClusterReprogrammingDisabled = isBootBlockClusterReprogrammingDisabled();
                if (settingFile.TypeSe == SeType.TYPE_1 ||
                    settingFile.TypeSe == SeType.TYPE_3)
                {
                    SetBrowsableProperty("BootBlockClusterReprogrammingDisabled", false);
                    bootBlockClusterReprogrammingDisabled = EnableStateMode.Disable;
                }
                if (settingFile.TypeSe == SeType.TYPE_2 ||
                    settingFile.TypeSe == SeType.TYPE_4 ||
                    settingFile.TypeSe == SeType.TYPE_14)
                {
                    bootBlockClusterReprogrammingDisabled = isBootBlockClusterReprogrammingDisabled();
                }
            }
            else if (settingFile.Flow == FlowType.FlowB)
            {
                SetBrowsableProperty("BootBlockClusterReprogrammingDisabled", false);
                bootBlockClusterReprogrammingDisabled = EnableStateMode.Disable;
            }
            else
            {
                bootBlockClusterReprogrammingDisabled = isBootBlockClusterReprogrammingDisabled();
            }
        }

        /// <summary>リセットベクタの初期化。</summary>
        private void initializeResetVector()
        {
            SetBrowsableProperty("ResetVector", true);
            // Defaults to "000000" and stays visible only for flow A with TYPE_3 or TYPE_14.
            resetVector = "000000";
            if (settingFile.Flow == FlowType.FlowA)
            {
                if (settingFile.TypeSe == SeType.TYPE_3 ||
                    settingFile.TypeSe == SeType.TYPE_14)
                {
                    // The three Rs bytes are combined high byte last: Rs {0x34, 0x12, 0x00} gives
                    // "001234". ToByteArray parses the same hex text back into these three bytes.
                    resetVector = String.Format("{0:X6}", (settingFile.Rs[2] << 16) | (settingFile.Rs[1] << 8) | settingFile.Rs[0]);
                    return;
                }
                SetBrowsableProperty("ResetVector", false);
                return;
            }
            SetBrowsableProperty("ResetVector", false);
        }
        #endregion

        #region SpeedTypeConverter用Collection作成
        /// <summary>ソフトウェアもしくはデバイスがサポートするプロパティのデフォルト値の範囲から、速度切替情報一覧を定義順で取得する。</summary>
        /// <returns>速度切替情報一覧（リードオンリーのコレクションクラス）。</returns>
        public override ReadOnlyCollection<String> GetSckItemCollection()
        {
            Int32 minSpeed, maxSpeed;

            // 速度選択用サイズ計算
            if (parameterFile.SckMin == SCK_2500000_HZ) { minSpeed = SCK_2000000_HZ; }
            else { minSpeed = (Int32)parameterFile.SckMin; }
            if (parameterFile.SckMax == SCK_2500000_HZ) { maxSpeed = SCK_2000000_HZ; }
            else { maxSpeed = (Int32)parameterFile.SckMax; }

            Int32 start = 0;
            Int32 end = 0;

            // start and end stay 0 when their value is not in sckTable, and when max equals min
            // only start is set, because the else branch is skipped.
            for (Int32 i = 0; i < sckTable.Length; i++)
            {
                if (maxSpeed == sckTable[i]) { start = i; }
                else if (minSpeed == sckTable[i]) { end = i; }
            }

            // SckMin 125000 and SckMax 2500000: the max becomes 2000000 at index 2, the min sits
            // at index 6, cnt is 4, and the list runs from "2 MHz" to "125 KHz", five entries.
            Int32 cnt = end - start;
            // A count of 0 or less becomes 1, so at least two entries, start and start + 1, are
            // listed.
            if (cnt <= 0) { cnt = 1; }

            List<String> speeds = new List<String>();

            for (Int32 i = start; i <= start + cnt; i++)
            {
                speeds.Add(sckStringTable[i]);
            }

            return new ReadOnlyCollection<String>(speeds);
        }

        /// <summary>
        /// クロック値取得
        /// </summary>
        /// <param name="clk">クロック値</param>
        /// <returns>rate区切りのクロック値</returns>
        private UInt32 GetClkValue(UInt32 clk)
        {
            UInt32 ret;

            // Rounds a clock down to 1, 2, 4, 6 or 8 MHz steps: 1500000 gives 1000000, 5000000
            // gives 4000000 and 9000000 gives 8000000. Values below 1000000, and exactly 8000000,
            // pass through unchanged.
            if (clk >= 1000000 && clk < 2000000)
            {
                ret = 1000000;
            }
            
            else if (clk >= 2000000 && clk < 4000000)
            {
                ret = 2000000;
            }

            else if (clk >= 4000000 && clk < 6000000)
            {
                ret = 4000000;
            }

            else if (clk >= 6000000 && clk < 8000000)
            {
                ret = 6000000;
            }

            else if (clk > 8000000)
            {
                ret = 8000000;
            }
            else
            {
                ret = clk;
            }

            return ret;
        }

        /// <summary>SCKテーブル中でSCKの最大値、最小値の位置を取得する。</summary>
        /// <param name="start">SCK最大値の配列位置</param>
        /// <param name="end">SCK最小値の配列位置</param>
        /// <returns>最小値と最大値の配列位置差</returns>
        public Int32 GetSckMax(out Int32 start, out Int32 end)
        {
            Int32 minSpeed, maxSpeed;

            if (parameterFile.SckMin == SCK_2500000_HZ) { minSpeed = SCK_2000000_HZ; }
            else { minSpeed = (Int32)parameterFile.SckMin; }
            if (parameterFile.SckMax == SCK_2500000_HZ) { maxSpeed = SCK_2000000_HZ; }
            else { maxSpeed = (Int32)parameterFile.SckMax; }

            Int32 i = 0;
            // Searches the first SCK_TABLE_COUNT entries; a value not in the table leaves the
            // index at 10.
            for (i = 0; i < SCK_TABLE_COUNT; i++)
            {
                if (minSpeed == sckTable[i]) break;
            }
            end = i;

            for (i = 0; i < SCK_TABLE_COUNT; i++)
            {
                if (maxSpeed == sckTable[i]) break;
            }
            start = i;

            // Returns the span between the two positions, or 1 when it is not positive;
            // CommunicationInterface uses only the out values.
            if (end - start <= 0) { return 1; } else { return (end - start); }
        }

        /// <summary>ソフトウェアのサポートサイズから通信速度切替情報一覧を定義順で取得する。</summary>
        /// <returns>通信速度切替情報一覧（リードオンリーのコレクションクラス）。</returns>
        public override ReadOnlyCollection<String> GetUartItemCollection()
        {
            Int32 start = 0;
            Int32 end = 0;

            // BpsMax 115200 at index 1 and BpsMin 9600 at index 6 give cnt 5 and six entries, from
            // "115200 bps" to "9600 bps", each formatted with BaudRateUnitString.
            for (Int32 i = 0; i < baudrateTable.Length; i++)
            {
                if (parameterFile.BpsMax == baudrateTable[i]) { start = i; }      //最大速度
                else if (parameterFile.BpsMin == baudrateTable[i]) { end = i; }
            }

            Int32 cnt = end - start;
            if (cnt <= 0) { cnt = 1; }

            List<String> speeds = new List<String>();

            for (Int32 i = start; i <= start + cnt; i++)
            {
                String s = String.Format(BaudRateUnitString, baudrateTable[i]);
                speeds.Add(s);
            }

            return new ReadOnlyCollection<String>(speeds);
        }


        /// <summary>ボーレートテーブル中でBPSの最大値、最小値の位置を取得する。</summary>
        /// <param name="start">通信速度最大を示す配列の位置</param>
        /// <param name="end">通信速度リストの最小値の配列位置</param>
        /// <returns>通信速度リストの最小値と最大値の配列位置差</returns>
        public Int32 GetBpsMax(out Int32 start, out Int32 end)
        {

            Int32 i = 0;
            // A rate not in the table leaves the index at BAUDRATE_TABLE_COUNT, 7.
            for (i = 0; i < BAUDRATE_TABLE_COUNT; i++)
            {
                if (parameterFile.BpsMin == baudrateTable[i]) break;
            }
            end = i;

            for (i = 0; i < BAUDRATE_TABLE_COUNT; i++)
            {
                if (parameterFile.BpsMax == baudrateTable[i]) break;
            }
            start = i;

            if (end - start <= 0) { return 1; } else { return (end - start); }
        }

        /// <summary>SCKテーブル中でセットされているSCKの位置を求める。</summary>
        /// <param name="start">SCK最大値が取り得る配列数の開始位置</param>
        /// <param name="end">SCK最小値が取り得る配列数の最終位置</param>
        /// <param name="dstSck">SCKの値</param>
        /// <returns>通信速度リストの現在の配列位置</returns>
        public Int32 GetSckCur(Int32 start, Int32 end, Int32 dstSck)
        {
            Int32 i;
            Int32 ret;

            // ret counts from 0 at start. When no entry matches, start + ret is end + 1.
            Int32 cnt = end - start;

            // cnt is forced to at least 1, so the loop below checks positions start to start + cnt
            // inclusive.
            if (cnt <= 0 || start == end)
            {
                cnt = 1;
            }

            if (cnt > 0)
            {
                for (i = start, ret = 0; i <= start + cnt; i++, ret++)
                {
                    if (dstSck == sckTable[i])
                    {
                        break;
                    }
                }
                // With start 1 and end 6, a Sck of 3000000 matches nothing and ret becomes 6, so
                // CommunicationInterface shows sckStringTable[7], "80 KHz".
                if (i > start + cnt) ret = (end + 1 - start);
            }
            else
            {
                ret = 0;
            }

            return ret;
        }

        /// <summary>ボーレートテーブル中でセットされているボーレートの位置を求める。</summary>
        /// <param name="start">ボーレート最大値が取り得る配列数の開始位置</param>
        /// <param name="end">ボーレート最小値が取り得る配列数の最終位置</param>
        /// <param name="dstBps">ボーレートの値</param>
        /// <returns>通信速度リストの現在の配列位置</returns>
        public Int32 GetBpsCur(Int32 start, Int32 end, Int32 dstBps)
        {
            Int32 i;
            Int32 ret;

            Int32 cnt = end - start;
            if (cnt <= 0) { cnt = 1; }

            if (cnt > 0 || start == end)
            {
                // A rate that is not found between start and start + cnt returns 0, the position
                // of the highest rate in the range.
                for (i = start, ret = 0; i <= start + cnt; i++, ret++)
                {
                    if (dstBps == baudrateTable[i])
                    {
                        break;
                    }
                }
                if (i > start + cnt) ret = 0;
            }
            else
            {
                ret = 0;
            }
            return ret;
        }
        #endregion

        #region 設定ファイル生成処理
        /// <summary>バイト配列生成</summary>
        /// <returns>バイト配列</returns>
        public override Byte[] ToByteArray()
        {
            // The fields below are first reset to defaults and then rebuilt from the properties
            // further down.
            settingFile.SCrc = 0x00000000;

            // 設定ファイル
            settingFile.SfName = "";
            // プログラムファイル
            settingFile.PfName = "";
            // SIG番号.
            settingFile.SigNo = 0x00;
            // 書込み対象SIG番号.
            settingFile.SaveNo = 0x00;
            // 電源の電圧の出力.
            settingFile.Vdd = Soldevan.StickWriter.Setup.VolTageType.OutputTarget;
            // 通信モード番号.
            settingFile.CMMNO = 0x00;
            // 通信モード.
            settingFile.CMOD = 0;
            // エントリー手順プラグイン名データインデックス.
            settingFile.FLMDp = 0x00;
            // カスタムフラグ.
            settingFile.CFLG = 0;

            // Clkx1 is zeroed unless OnTarget holds the enum's zero value and the clock text is
            // empty; the supply-clock section below sets it again whenever it can read the text.
            if (supplyOscllator.OnTarget != 0 || supplyOscllator.SupplyClock != "")
            {
                // 供給するクロックの周波数
                settingFile.Clkx1 = 0;
            }

            // クロックの動作モード.
            settingFile.ClkMod = ClockModeType.TARGET_CLOCK;

            // 逓倍率.
            settingFile.Multi = 0x00;

            // コマンドオプション.
            settingFile.Co = CommandOptionsType.None;

            // セキュリティフラグの設定.
            settingFile.Sf = 0;

            // 書込みリセットベクタ.
            settingFile.Rs[0] = 0x00;
            settingFile.Rs[1] = 0x00;
            settingFile.Rs[2] = 0x00;

            // アドレス表示形式
            settingFile.ShowAddressType = ShowAddressType.Block;

            // FSブロック指定
            settingFile.FsStart = 0x000;
            settingFile.FsEnd = 0x000; 

            // スタンドアロンモード.
            settingFile.Sa = Soldevan.StickWriter.Setup.StandAloneModeType.NoOperation;

            // スタンドアロンモードのログの記録.
            settingFile.Count = 0x00;

            // リセット時間．
            settingFile.RTime = 0;

            // リード時間．
            settingFile.RdTime = 0;

            // 設定ファイルバージョン情報
            settingFile.SettingFileVersion = 0x0000;
            // Since the version was just set to 0, it ends as exactly what GetNewSetFileVer
            // returns.
            settingFile.SettingFileVersion = (UInt16)(((UInt16)settingFile.SettingFileVersion) | settingFile.GetNewSetFileVer());

            // The name is copied into a fixed buffer of SET_FILENAME_MAXLEN characters, then a
            // '\0', then spaces: "abc" gives 'a', 'b', 'c', '\0' and spaces to the end. A name as
            // long as the buffer or longer is cut and has no '\0'.
            Char[] tmpBuf = new Char[SET_FILENAME_MAXLEN];
            for (Int32 tmpCount = 0; tmpCount < SET_FILENAME_MAXLEN; tmpCount++)
            {
                if (tmpCount < settingFileName.Length)
                {
                    tmpBuf[tmpCount] = settingFileName[tmpCount];
                }
                else if (tmpCount == settingFileName.Length)
                {
                    tmpBuf[tmpCount] = '\0';
                }
                else
                {
                    tmpBuf[tmpCount] = ' ';
                }
            }
            settingFile.SfName = new String(tmpBuf);

            settingFile.PfName = ParameterFileName;

            // SigNo and SaveNo both take the index of the selected device; with no match they keep
            // the reset value 0.
            for (Byte i = 0; i < parameterFile.SignatureSetting.Length; i++)
            {
                if (parameterFile.SignatureSetting[i].DEVNAME.TrimEnd('\0') == this.targetDevice.TrimEnd('\0'))
                {
                    settingFile.SigNo = i;
                    settingFile.SaveNo = i;

                    break;
                }
            }



            // 供給電圧切替
            settingFile.Vdd = this.volTageType;

            // 通信モード名選択
            for (Byte i = 0; i < parameterFile.CommunicationModeSetting.Length; i++)
            {
                // Mode number, CMOD, FLMDp and CFLG all come from the parameter-file mode whose
                // name matches CommunicationType; with no match they keep their reset values.
                if ((this.communicationType.TrimEnd('\0')) ==
                    parameterFile.CommunicationModeSetting[i].CSTRING.TrimEnd('\0'))
                {
                    settingFile.CMMNO = i;
                    settingFile.CMOD = (CmodType)parameterFile.CommunicationModeSetting[i].CMOD;
                    // FLMDp
                    settingFile.FLMDp = parameterFile.CommunicationModeSetting[i].FLMD;
                    settingFile.CFLG = parameterFile.CommunicationModeSetting[i].CFLG;
                    break;
                }
            }

            // The selected interface stores its speed read back from the display text, and the
            // other interface stores the parameter file's default.
            if (parameterFile.CommunicationModeSetting[settingFile.CMMNO].CMOD == 1 ||
                parameterFile.CommunicationModeSetting[settingFile.CMMNO].CMOD == 2)
            {
                settingFile.Sck = (UInt32)sckInformation.ConvertTo(speed);
                settingFile.Bps = parameterFile.BpsDef;
            }
            else
            {
                settingFile.Sck = parameterFile.SckDef;
                settingFile.Bps = (UInt32)uartInformation.ConvertTo(speed);
            }

            # region オンターゲット/Stick書込み

            // 供給クロック
            if (supplyOscllator.OnTarget == OnTargetType.OnTarget)
            {
                settingFile.ClkMod = ClockModeType.TARGET_CLOCK;
                UInt32 tmp1;
                // Text that does not parse leaves Clkx1 as set above.
                if (UInt32.TryParse(supplyOscllator.SupplyClock, out tmp1)) { settingFile.Clkx1 = tmp1; }
            }
            else
            {
                settingFile.ClkMod = ClockModeType.STICKWRITER_OUTPUT;

                if (supplyOscllator.SupplyClock != "")
                {
                    try
                    {
                        if (settingFile.Flow == FlowType.FlowA ||
                            settingFile.Flow == FlowType.FlowB)
                        {
                            // Flows A and B store the number behind the formatted display choice;
                            // when ConvertTo throws ArgumentException the text is parsed as a
                            // plain number, and a failure there leaves the method.
                            settingFile.Clkx1 = (UInt32)supplyOscllator.ConvertTo(supplyOscllator.SupplyClock);
                        }
                        else
                        {
                            UInt32 tmp2;
                            if (UInt32.TryParse(supplyOscllator.SupplyClock, out tmp2)) { settingFile.Clkx1 = tmp2; }
                        }
                    }
                    catch (ArgumentException)
                    {
                        settingFile.Clkx1 = UInt32.Parse(supplyOscllator.SupplyClock);
                    }
                }
            }

            // 逓倍率
            if (supplyOscllator.MultipleRate.IndexOf(".") > 0)
            {
                // A rate of "2.5" splits into 2 and 5 and is stored as 0x25, the reverse of
                // GetMultiParameter; text without a dot, or with the dot first, stores 0x10.
                String stmpMultipleRate = supplyOscllator.MultipleRate;

                String integer = stmpMultipleRate.Substring(0, stmpMultipleRate.IndexOf("."));
                String decimals = stmpMultipleRate.Substring(stmpMultipleRate.IndexOf(".") + 1);

                Byte shl = Byte.Parse(integer);
                Byte bl = Byte.Parse(decimals);

                settingFile.Multi = (Byte)((shl << 4) | bl);
            }
            else
            {
                settingFile.Multi = 0x10;
            }
            # endregion

            // ブランクチェック後消去動作の設定
            if (this.BlankCheckBeforeErase == EnableStateMode.Enable)
            {
                // Co was reset to None, so each enabled option, including wide-voltage mode below,
                // ORs in only its own bit.
                settingFile.Co |= CommandOptionsType.BlankCheckBeforeErase;
            }

            // 書き込み後のリードベリファイ有無
            if (this.ReadVerifyAfterProgram == EnableStateMode.Enable)
            {
                settingFile.Co |= CommandOptionsType.ReadVerifyAfterProgram;
            }

            // 書き込み後のセキュリティフラグ自動設定の有無
            if (this.SecurityFlagSetAfterProgram == EnableStateMode.Enable)
            {
                settingFile.Co |= CommandOptionsType.SecurityFlagSetAfterProgram;
            }

            // 書き込み後のチェックサムの有効/無効
            if (this.ChecksumAfterProgram == EnableStateMode.Enable)
            {
                settingFile.Co |= CommandOptionsType.ChecksumAfterProgram;
            }

            // ワイド電圧モードの設定
            if (this.wideVoltageMode == WideVoltageMode.WideVoltage)
            {
                settingFile.Co |= CommandOptionsType.WideVoltageMode;
            }

            Byte tmpDis;
            Byte tmpAddVal = 0;
            if (settingFile.Flow == FlowType.FlowA)
            {
                // Flow A stores 0xFF minus the sum of the disabled flags: chip erase 0x01, block
                // erase 0x02, program 0x04, read 0x08 and boot block 0x10.
                tmpDis = 0xFF;
                // チップ消去禁止フラグ
                if (this.ChipEraseDisabled == EnableStateMode.Enable)
                { tmpAddVal += (Byte)(0x01); }

                // ブロック消去禁止フラグ
                if (this.BlockEraseDisabled == EnableStateMode.Enable)
                { tmpAddVal += (Byte)(0x02); }

                // 書き込み禁止フラグ
                if (this.ProgramDisabled == EnableStateMode.Enable)
                { tmpAddVal += (Byte)(0x04); }

                // The read flag counts only for these five types, and the boot-block flag below
                // only for four of them.
                if (settingFile.TypeSe == SeType.TYPE_2 ||
                    settingFile.TypeSe == SeType.TYPE_3 ||
                    settingFile.TypeSe == SeType.TYPE_4 ||
                    settingFile.TypeSe == SeType.TYPE_12 ||
                    settingFile.TypeSe == SeType.TYPE_14)
                {

                    // リード禁止設定
                    if (this.readDisabled == EnableStateMode.Enable)
                    { tmpAddVal += (Byte)(0x08); }
                }

                if (settingFile.TypeSe == SeType.TYPE_2 ||
                    settingFile.TypeSe == SeType.TYPE_4 ||
                    settingFile.TypeSe == SeType.TYPE_12 ||
                    settingFile.TypeSe == SeType.TYPE_14)
                {

                    // ブートブロッククラスタの書き換え禁止
                    if (this.bootBlockClusterReprogrammingDisabled == EnableStateMode.Enable)
                    { tmpAddVal += (Byte)(0x10); }
                }

                // All five set on TYPE_2 add 0x1F and store 0xE0; nothing set stores 0xFF.
                tmpDis -= tmpAddVal;
            }
            else if (settingFile.Flow == FlowType.FlowB)
            {
                // 禁止でない項目のビットをセットする
                tmpDis = 0xC0;
                // ブロック消去可能
                if (this.blockEraseDisabled == 0)
                {
                    // Flow B starts from 0xC0 and sets one bit pair for each operation whose field
                    // holds the enum's zero value: all three give 0xFF, none gives 0xC0, matching
                    // how the flow B initializers read the pairs back.
                    tmpDis |= 0x03;
                }
                // チップ消去可能
                if (this.chipEraseDisabled == 0)
                {
                    tmpDis |= 0x0C;
                }
                // 書き込み可能
                if (this.programDisabled == 0)
                {
                    tmpDis |= 0x30;
                }
            }
            else
            {
                // Other flows use the flow A encoding but never add the read flag 0x08.
                tmpDis = 0xFF;

                // チップ消去禁止フラグ
                if (this.ChipEraseDisabled == EnableStateMode.Enable)
                { tmpAddVal += (Byte)(0x01); }

                // ブロック消去禁止フラグ
                if (this.BlockEraseDisabled == EnableStateMode.Enable)
                { tmpAddVal += (Byte)(0x02); }

                // 書き込み禁止フラグ
                if (this.ProgramDisabled == EnableStateMode.Enable)
                { tmpAddVal += (Byte)(0x04); }

                // ブートブロッククラスタの書き換え禁止
                if (this.bootBlockClusterReprogrammingDisabled == EnableStateMode.Enable)
                { tmpAddVal += (Byte)(0x10); }

                tmpDis -= tmpAddVal;
            }
            settingFile.Sf = (SecurityFlagSettingType)tmpDis;


            //リセットベクター
            UInt32 value = 0;
            // The reset vector text is read as hex and split into three bytes: "001234" stores
            // Rs[2] 0x00, Rs[1] 0x12 and Rs[0] 0x34; text that does not parse leaves the zeros set
            // above.
            if (UInt32.TryParse(resetVector, System.Globalization.NumberStyles.AllowHexSpecifier, null, out value))
            {
                settingFile.Rs[2] = (Byte)(value >> 16);
                settingFile.Rs[1] = (Byte)(value >> 8);
                settingFile.Rs[0] = (Byte)(value);
            }

            // FS指定
            ReadOnlyCollection<String> fsBlockSetting = this.FSBlock.GetStartBlockCollection(1);
            // The FS start and end indexes are searched here and again further down; with no match
            // this search leaves the reset value 0.
            for (UInt16 i = 0; i < fsBlockSetting.Count; i++)
            {
                if (fsBlockSetting[i] == this.FSBlock.Start)
                {
                    settingFile.FsStart = i;
                    break;
                }
            }

            fsBlockSetting = this.FSBlock.GetEndBlockCollection(1);
            for (UInt16 i = 0; i < fsBlockSetting.Count; i++)
            {
                if (fsBlockSetting[i] == this.FSBlock.End)
                {
                    settingFile.FsEnd = i;
                    break;
                }
            }

            // ブートブロッククラスタのプロテクトブロック境界
            ReadOnlyCollection<String> bootBlockSetting = GetBootBlockEndCollection(1);
            // BootBlockCluster changes only when BootBlockEnd matches a label; otherwise it keeps
            // the loaded value.
            for (Byte i = 0; i < bootBlockSetting.Count; i++)
            {
                if (BootBlockEnd == bootBlockSetting[i])
                {
                    settingFile.BootBlockCluster = i;
                    break;
                }
            }

            //スタンドアロンモードタイプ
            settingFile.Sa = this.StandAloneModeType;

            //ログレコード
            settingFile.Count = (Byte)LogRecord;

            //リセット時間
            UInt32 tmpRttvalue = UInt32.Parse(CustomResetTime);
            // UInt32.Parse throws on text that checkCustomResetTime would reject, and its cap of
            // 4000000 keeps the product within UInt32.
            settingFile.RTime = tmpRttvalue * RESET_TIME_MICROSEC_UNIT;

            //リード時間
            UInt32 tmpRdttvalue = UInt32.Parse(CustomWaitTime);
            settingFile.RdTime = tmpRdttvalue * RESET_TIME_MICROSEC_UNIT;

            // The parameter file's checksum, flow and type fields are copied over here, so
            // branches above that read settingFile.Flow or TypeSe saw the values the setting file
            // held before these lines.
            settingFile.SCrc = parameterFile.PCrc;

            settingFile.Flow = parameterFile.Flow;
            settingFile.TypeB = parameterFile.TypeB;
            settingFile.TypeE = parameterFile.TypeE;
            settingFile.TypeR = parameterFile.TypeR;
            settingFile.TypeRd = parameterFile.TypeRd;
            settingFile.TypeSe = parameterFile.TypeSe;
            settingFile.TypeSi = parameterFile.TypeSi;

            //機器固有情報
            Int32 deviceNum = settingFile.SigNo;

            // The device-specific fields come from the signature entry chosen as SigNo above.
            settingFile.SIG = parameterFile.SignatureSetting[deviceNum].SIG;
            settingFile.MEMSIZE = parameterFile.SignatureSetting[deviceNum].MEMSIZE;

            // FS指定
            if (FSBlock.Start != "")
            {
                // When the start text is set, the index is recomputed; here a text not found
                // leaves the index equal to the list's Count.
                UInt16 selectedStart = 0;
                ReadOnlyCollection<String> fsStartBlockCollection = FSBlock.GetStartBlockCollection(1);
                for (selectedStart = 0; selectedStart < fsStartBlockCollection.Count; selectedStart++)
                {
                    if (fsStartBlockCollection[selectedStart] == this.FSBlock.Start)
                        break;
                }
                settingFile.FsStart = selectedStart;
            }
            if (FSBlock.End != "")
            {
                UInt16 selectedEnd = 0;
                ReadOnlyCollection<String> fsEndBlockCollection = FSBlock.GetEndBlockCollection(1);
                for (selectedEnd = 0; selectedEnd < fsEndBlockCollection.Count; selectedEnd++)
                {
                    if (fsEndBlockCollection[selectedEnd] == this.FSBlock.End)
                        break;
                }
                settingFile.FsEnd = selectedEnd;
            }

            // 開始位置ブロック
            if (operationMode.Start != string.Empty)
            {
                // SBLOCK is written only when operationMode has a start label; otherwise it keeps
                // its loaded value.
                UInt16 selectedStart = 0;
                ReadOnlyCollection<String> startBlockCollection = OperationModeProperty.GetStartBlockCollection(1);
                for (selectedStart = 0; selectedStart < startBlockCollection.Count; selectedStart++)
                {
                    if (startBlockCollection[selectedStart] == OperationModeProperty.Start)
                        break;
                }
                settingFile.SBLOCK = selectedStart;
            }

            // 最終ブロック
            if (operationMode.End != string.Empty)
            {
                UInt16 selectedEnd = 0;
                ReadOnlyCollection<String> endBlockCollection = OperationModeProperty.GetEndBlockCollection(1);
                for (selectedEnd = 0; selectedEnd < endBlockCollection.Count; selectedEnd++)
                {
                    if (endBlockCollection[selectedEnd] == OperationModeProperty.End)
                        break;
                }
                settingFile.EBLOCK = selectedEnd;
                // EBADD is the MemoryBlock entry at the device's MEMBO plus the chosen end index,
                // so MEMBO 10 and index 3 read MemoryBlock[13].
                settingFile.EBADD = parameterFile.MemoryBlock[parameterFile.SignatureSetting[deviceNum].MEMBO + selectedEnd];
            }
            else
            {
                // An empty End means the whole device: EBLOCK becomes the last index of the end
                // list and EBADD the matching MemoryBlock entry.
                ReadOnlyCollection<String> endBlockCollection = OperationModeProperty.GetEndBlockCollection(1);
                settingFile.EBLOCK = (UInt16)(endBlockCollection.Count - 1);
                settingFile.EBADD = parameterFile.MemoryBlock[parameterFile.SignatureSetting[deviceNum].MEMBO + endBlockCollection.Count - 1];

            }
            settingFile.SBADD = 0x000000;
            settingFile.MOD = operationMode.OperationArea;

            settingFile.DFWV1 = parameterFile.SignatureSetting[deviceNum].DFWV1;
            settingFile.DFWV2 = parameterFile.SignatureSetting[deviceNum].DFWV2;
            settingFile.DFWV3 = parameterFile.SignatureSetting[deviceNum].DFWV3;
            settingFile.DFWV4 = parameterFile.SignatureSetting[deviceNum].DFWV4;

            UInt32[] tmpULongP;

            tmpULongP = parameterFile.MemoryBlock;

            Int32 blockcnt = parameterFile.SignatureSetting[deviceNum].BLOCK;
            Int32 memberNo = parameterFile.SignatureSetting[deviceNum].MEMBO;

            // All 1024 entries are cleared first, then the device's BLOCK entries are copied from
            // MEMBO onward; MEMBO 10 and BLOCK 3 fill MemBlock[0] to [2] from MemoryBlock[10] to
            // [12].
            for (Int32 tmpCount = 0; tmpCount < 1024; tmpCount++)
            {
                settingFile.MemBlock[tmpCount] = 0x00000000;
            }

            for (Int32 cnt = 0; cnt < blockcnt; cnt++)
            {
                settingFile.MemBlock[cnt] = tmpULongP[cnt + memberNo];
            }

            // STable is the parameter file's K table, the wide-voltage one in wide-voltage mode.
            Byte[] kTable;

            // The K table follows the wide-voltage property, and Array.Copy needs it to be at
            // least as long as STable.
            if (this.wideVoltageMode == WideVoltageMode.WideVoltage)
            {
                kTable = parameterFile.KValueWideVoltage;
            }
            else
            {
                kTable = parameterFile.KValueNormal;
            }

            // テーブル情報
            Array.Copy(kTable, settingFile.STable, settingFile.STable.Length);

            settingFile.HexFileSlotType = this.hexFileSlotType;


            // 設定ファイルのバイナリに変換
            return settingFile.ToByteArray();
        }
        #endregion

        /// <summary>フロー種別を取得する。</summary>
        public override FlowType GetFlowType()
        {
            return settingFile.Flow;
        }

        /// <summary>ブートブロッククラスター変更時のイベントが登録されているか。</summary>
        public bool isOnBootBlockClusterReprogrammingDisabledChanged()
        {
            // OnBootBlockClusterReprogrammingDisabledChangedがnullの場合はfalseを返し、
            // それ以外の場合はtrueを返す
            if (OnBootBlockClusterReprogrammingDisabledChanged != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>チップ消去禁止変更時のイベントが登録されているか。</summary>
        public bool isOnChipEraseDisabledChanged()
        {
            // OnChipEraseDisabledChangedがnullの場合はfalseを返し、
            // それ以外の場合はtrueを返す
            if (OnChipEraseDisabledChanged != null)
            {
                return true;
            }
            return false;
        }

        #region マルチパラメータ
        /// <summary>
        /// マルチパラメータから表記用の文字列を作成する
        /// </summary>
        /// <param name="multiParameter">マルチパラメータ</param>
        /// <param name="multiString">表示用文字列を返す引数として利用</param>
        /// <returns>正しいマルチパラメータの場合はtrue、それ以外はfalse</returns>
        public static Boolean GetMultiParameter(Byte multiParameter, ref String multiString)
        {
            // マルチパラメータが0以外の場合
            if ((multiParameter & 0xFF) != 0)
            {
                // The high nibble is the integer part and the low nibble the decimal digit: 0x25
                // gives "2.5", and 0x1A gives "1.10" because both parts print as whole numbers. A
                // zero byte returns false and leaves multiString unchanged.
                Int32 integerPart = 0;
                Int32 decimalPart = 0;
                // マルチパラメータの整数部取出し
                integerPart = (multiParameter & 0xF0) >> 4;
                // マルチパラメータの小数部取出し
                decimalPart = multiParameter & 0x0F;

                // 表記用の文字列を作成する
                multiString = String.Format("{0:D1}.{1:D1}", integerPart, decimalPart);

                // 正しいマルチパラメータの場合はtrueを返す。
                return true;
            }

            // 正しいマルチパラメータではない場合はfalseを返す。
            return false;
        }

        /// <summary>
        /// マルチパラメータの妥当性チェック
        /// </summary>
        /// <param name="multiParameter">マルチパラメータ</param>
        /// <param name="multiParameterCount">マルチパラメータの配列数</param>
        /// <returns>マルチパラメータがすべて0の場合はfalse、それ以外はtrueを返却</returns>
        public Boolean CheckMulti(Byte[] multiParameter, Int32 multiParameterCount)
        {
            // マルチパラメータの配列数分だけ処理を繰り返す
            Int32 i = 0;
            // Returns false only when the first multiParameterCount bytes are all zero; an array
            // shorter than the count throws IndexOutOfRangeException unless a nonzero byte comes
            // first.
            for (i = 0; i < multiParameterCount; i++)
            {
                // 0以外のマルチパラメータがあった場合forループを抜ける
                if (multiParameter[i] != 0)
                {
                    break;
                }
            }

            // すべて0の場合はfalseを返す、それ以外はtrueを返却
            if (i >= multiParameterCount)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region TYPEB用
        /// <summary>
        ///TYPEBでは、8MHzの際と6MHzの際で動作速度が異なるため、
        ///値をユーザーが変更できないパラメータについては下記値で固定。
        /// </summary>
        private static readonly UInt32 TYPEB_8MHZ_BAUD = 115200;
        /// <summary>
        /// Used by the flow B speed rules: a supply clock of exactly 8000000 Hz maps to
        /// TYPEB_8MHZ_BAUD, 115200, and any other clock to this rate.
        /// </summary>
        private static readonly UInt32 TYPEB_6MHZ_BAUD = 86400;
        #endregion

        #endregion メソッド
    }
}
