/*
 * Holds the editable setup for one flash-writing flow as a property-grid model. Attributes group,
 * order and convert each setting, and setters show, hide, lock or reset dependent items as the
 * user edits. SetPropertyData must run before anything else: it stores the parameter and setting
 * files, and referenceSettingFile fills every property from them with isSetting raised so some
 * change events stay quiet. ToByteArray goes the other way: it resets the setting-file object,
 * copies the properties and the selected signature's device tables into it and returns its bytes.
 * These paths share the single Instance, the two file objects, the signature index nowSigNo and
 * the security-flag byte sflg.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

using Soldevan.StickWriter.ComponentModel;
using Soldevan.StickWriter.HexFileManagement;
using Soldevan.StickWriter.Messaging;
using Soldevan.StickWriter.Setup.CalvilorNewFlow;
using Soldevan.StickWriter.Setup.CalvilorNewFlow.CalvilorFlowF;


namespace Soldevan.StickWriter.Setup {

    /// <summary>
    /// NECELのRL78フローFの組み込み設定項目クラスです。
    /// </summary>
    internal class PropertyHolderCalvilorFlowF : PropertyHolder {

        // Baudrate Table
        /// <summary>
        /// 各ボーレートを格納します。
        /// 500000bps
        /// 250000bps
        /// 115200bps
        /// </summary>
        public static readonly uint[] baudrateTable = new uint[] { 500000, 250000, 115200 };
        /// <summary>
        /// Loop bound for the two scans in GetBpsMax, equal to the length of baudrateTable. The
        /// table runs from fastest to slowest, so index 0 is 500000 and a smaller index always
        /// means a faster rate; the range code below depends on that order.
        /// </summary>
        private static readonly int BAUDRATE_TABLE_COUNT = 3;
        /// <summary>
        /// Scale between the whole numbers typed into CustomResetTime and CustomWaitTime and the
        /// RTime and RdTime values in the setting file. ToByteArray multiplies by it and
        /// referenceSettingFile divides, so "25" is stored as 25,000,000 and reads back as "25".
        /// </summary>
        private static readonly uint RESET_TIME_NANO_UNIT = 1000000u;
        /// <summary>
        /// Format for each UART choice, giving "115200 bps" for 115200. ToByteArray reads the rate
        /// back from the text before the first space, so Speed must keep this number-space-unit
        /// shape.
        /// </summary>
        public static readonly string BaudRateUnitString = "{0:D1} bps";
        /// <summary>
        /// checkVoltageValue compares these limits with ten times the typed voltage, so accepted
        /// inputs run from 0.1 to 5.5.
        /// </summary>
        public static readonly ushort TARGET_VOLTAGE_INPUT_MIN = 1;
        public static readonly ushort TARGET_VOLTAGE_INPUT_MAX = 55;

        #region PropertyVariable(dotnet flamework original method setting)
        //TargetDeviceプロパティ用変数
        private string settingFileName;
        /// <summary>
        /// Shown read-only in the grid; ToByteArray writes it unchanged into the setting file's
        /// PfName.
        /// </summary>
        private string parameterFileName;
        /// <summary>
        /// Device name as it appears in a SignatureSetting DEVNAME entry; GetTargetDeviceNo and
        /// GetSigNo turn it back into a signature index by name.
        /// </summary>
        private string targetDevice;

        //VolTageTypeプロパティ用変数
        private VolTageType volTageType;
        /// <summary>
        /// Voltage text with one digit, a point and one digit, such as "3.3"; ToByteArray removes
        /// the point and parses the rest as hex, storing 0x33.
        /// </summary>
        private string targetVoltageInput;

        //CommunicationTypeプロパティ用変数
        private string communicationType;
        /// <summary>
        /// Same text as the Speed property, for example "250000 bps"; ToByteArray parses it into
        /// the setting file's Bps.
        /// </summary>
        public string speed;

        //OperationModeプロパティ用変数
        private OperationAreaType operationAreaType;
        /// <summary>
        /// Copied to HexFileProgSlotType on save and read back from it on load.
        /// </summary>
        private HexFileSaveSlotNoCALVILOR hexFileProgramFlash;
        /// <summary>
        /// Created by referenceSettingFile; the Mod setter and changeTarget write through it, so
        /// both need a loaded file first.
        /// </summary>
        private OperationModeCalvilorNewFlow operationModeProgramArea;
        private HexFileSaveSlotNo hexFileDataFlash;
        /// <summary>
        /// Kept even when the device has no data flash; only its grid rows are hidden then, and
        /// ToByteArray saves DMEMSIZE as 0 when both its block numbers are negative.
        /// </summary>
        private OperationModeCalvilorNewFlow operationModeDataArea;

        //CommandOptionsプロパティ用変数
        private EnableStateMode blankCheckBeforeErase;
        private EnableStateMode readVerifyAfterProgram;
        private EnableStateMode securityFlagSetAfterProgram;
        /// <summary>
        /// Forced to Disable and locked whenever the operation area is Block, both on load and in
        /// the Mod setter.
        /// </summary>
        private EnableStateMode checksumAfterProgram;

        //FlashShieldWidowプロパティ用変数
        private EnableStateMode flashShieldWindowEnable;

        //FlashReadProtectionプロパティ用変数
        private EnableStateMode flashReadProtectionEnable;
        private FSBlock flashReadProtectionFSBlock;
        private EnableStateMode flashReadProtectionRewriteEnable;

        //SecurityFlagSettingsプロパティ用変数
        private EnableStateMode blockEraseDisabled;
        private EnableStateMode programDisabled;
        private EnableStateMode bootBlockClusterReprogrammingDisabled;
        /// <summary>
        /// Backing field for FSBlock; referenceSettingFile creates it and ToByteArray turns its
        /// Start and End texts into FsStart and FsEnd list positions.
        /// </summary>
        private FSBlock fsBlock;

        //IDAuthenticationプロパティ用変数
        private EnableStateMode securityIdAuthenticationEnable;
        /// <summary>
        /// Kept as 20 hex digits; ToByteArray converts each pair back into one byte of the setting
        /// file's SecurityIDAuthenticationValue.
        /// </summary>
        private string securityIdAuthenticationValue;

        //Connectionプロパティ用変数
        private EnableStateMode connectionProhibited;

        //ExtraOptionプロパティ用変数
        private EnableStateMode extraOptionEnable;
        /// <summary>
        /// Kept as 26 hex digits and written back pair by pair into the setting file's
        /// ExtraOptionValue on save.
        /// </summary>
        private string extraOptionValue;
        private EnableStateMode extraOptionRewriteProhibited;


        //StandAloneModeTypeプロパティ用変数
        private StandAloneModeType standAloneModeType;

        //StandAloneModeTypeプロパティ用変数
        private EnableStateMode logRecord;

        //CustomWaitTimeプロパティ用変数
        private string customResetTime;
        /// <summary>
        /// Whole-number text; checkCustomWaitTime accepts 0 to 4000, and ToByteArray scales it into
        /// RdTime.
        /// </summary>
        private string customWaitTime;

        //インスタンス
        private static PropertyHolderCalvilorFlowF instance;

        //パラメータファイル・設定ファイル
        public PRMFileCalvilorNewFlow parameterFile;
        /// <summary>
        /// ToByteArray overwrites this object's fields in place, so after a save it holds the saved
        /// values rather than those first loaded.
        /// </summary>
        public SETFileCalvilorFlowF settingFile;

        //セキュリティフラグ
        private SecurityFlagSettingCalvilorNewFlow sflg;

        //現在のシグネチャ番号
        private int nowSigNo;

        //設定ファイルから読込み中か
        private bool isSetting;


        #endregion

        #region PropertyVariable(dotnet flamework extended method setting)
        //OperationModeプロパティ用変数
        /// <summary>
        /// フラッシュシールドウインドウ範囲外を無効にするか
        /// </summary>
        [Category("FlashShieldWindow")]
        [CategoryOrder(6)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(OutsideDisableEnableConverter))]
        [DefaultValue(OutsideDisableEnable.OutsideDisable)]
        public OutsideDisableEnable FlashShieldWindowOutsideRangeDisable {
            // Editable only while FlashShieldWindowEnable is Enable; that setter and
            // referenceSettingFile switch its read-only state by name.
            get;
            set;
        }

        /// <summary>
        /// Starts as Enable until referenceSettingFile copies the file's flag in; like the item
        /// above, it is locked while the window is disabled.
        /// </summary>
        [Category("FlashShieldWindow")]
        [CategoryOrder(6)]
        [PropertyOrder(5)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode FlashShieldWindowRewriteProhibited {
            get;
            set;
        } = EnableStateMode.Enable;

        /// <summary>
        /// CPUがRL78プロトコルだった場合true
        /// </summary>
        [Browsable(false)]
        public bool IsRl78ProtocolCSecurity {
            get;
            set;
        } = true;
        #endregion

        #region PropertyMethod(dotnet flamework original setting)
        /// <summary>
        /// 推奨動作環境をゲット・セットするメソッド
        /// </summary>
        [Category("TargetDevice")]
        [CategoryOrder(1)]
        [PropertyOrder(1)]
        public string SettingFileName {
            get {
                return this.settingFileName;
            }
            // No check here; ToByteArray copies at most SET_FILENAME_MAXLEN characters of it into
            // SfName and pads shorter names.
            set {
                this.settingFileName = value;
            }
        }

        /// <summary>
        /// パラメータファイルテキストボックス表示用ゲット・セットメソッド
        /// </summary>
        [Category("TargetDevice")]
        [CategoryOrder(1)]
        [PropertyOrder(2)]
        [ReadOnly(true)]
        public string ParameterFileName {
            get {
                return this.parameterFileName;
            }
            set {
                this.parameterFileName = value;
            }
        }

        /// <summary>
        /// ターゲットデバイスを表示するコンボボックスに対する
        /// ゲット・セットメソッド
        /// </summary>
        [Category("TargetDevice")]
        [CategoryOrder(1)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(TargetDeviceConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public string TargetDevice {
            get {
                return this.targetDevice;
            }
            set {
                // Only a different name runs changeTarget, so picking the same device again keeps
                // the chosen ranges. Loading writes the field directly and never reaches this
                // branch.
                if(this.targetDevice != value) {
                    this.targetDevice = value;
                    // changeTarget reads parameterFile and both operation-mode objects, so this
                    // setter works only after SetPropertyData.
                    this.changeTarget();
                }
            }
        }

        /// <summary>
        /// ターゲット電圧を表示するコンボボックスに対する
        /// ゲット・セットメソッド
        /// </summary>
        [Category("VolTageType")]
        [CategoryOrder(2)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(VolTageTypeConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public VolTageType VolTageType {
            get {
                return this.volTageType;
            }
            set {
                if(this.volTageType != value) {
                    this.volTageType = value;
                    // Switching to OutputTarget prefills the input: from the file's ClkMod when
                    // the file itself was saved with OutputTarget, otherwise from the parameter
                    // file's VddDef.
                    if(this.volTageType == VolTageType.OutputTarget) {
                        string str;
                        // 設定ファイルから読み込んだか
                        if(this.settingFile.Vdd == VolTageType.OutputTarget)
                            str = String.Format("{0:X2}", this.settingFile.ClkMod);
                        else {
                            // Example: a VddDef of 0x50 formats as "50" and becomes "5.0" once the
                            // point is inserted below.
                            str = string.Format("{0:X2}", this.parameterFile.VddDef);
                        }
                        // Putting a point after the first hex digit turns 0x33 into "3.3";
                        // ToByteArray undoes this by removing the point and parsing the rest as
                        // hex.
                        this.targetVoltageInput = str.Insert(1, ".");
                        SetBrowsableProperty("TargetVoltageInput", true);
                    }
                    else {
                        // Other voltage types hide the input row but keep its last text.
                        SetBrowsableProperty("TargetVoltageInput", false);
                    }
                }
            }
        }

        /// <summary>
        /// ターゲット電圧の値を格納しているゲット・セットプロパティ
        /// </summary>
        [Category("VolTageType")]
        [CategoryOrder(2)]
        [PropertyOrder(2)]
        public string TargetVoltageInput {
            get { return this.targetVoltageInput; }
            set {
                // On bad input checkVoltageValue shows an error box and returns false, and the
                // previous text stays.
                if(this.checkVoltageValue(value)) {
                    // F1 normalises the text to one decimal, so "3" is kept as "3.0". Since the
                    // range check caps the value at 5.5, there is always exactly one digit before
                    // the point, which the Remove(1, 1) in ToByteArray depends on.
                    this.targetVoltageInput = String.Format("{0:F1}", Convert.ToDouble(value));
                }
            }
        }

        /// <summary>
        /// 通信種別を表示するコンボボックスに対する
        /// ゲット・セットメソッド
        /// </summary>
        [Category("CommunicationType")]
        [CategoryOrder(3)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(CommunicationTypeConverter))]
        public string CommunicationType {
            get {
                return this.communicationType;
            }
            set {

                // No check here; ToByteArray looks this text up among the parameter file's CSTRING
                // entries, ignoring trailing NUL characters.
                this.communicationType = value;
            }
        }

        /// <summary>
        /// 通信速度を表示するコンボボックスに対する
        /// ゲット・セット
        /// </summary>
        [Category("CommunicationType")]
        [CategoryOrder(3)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(SpeedTypeConverter))]
        public string Speed {
            get {
                return this.speed;
            }
            set {

                // Must keep the "<number> bps" shape: ToByteArray parses the part before the first
                // space as a uint and throws otherwise.
                this.speed = value;
            }
        }

        /// <summary>
        /// 書込み範囲を表示するコンボボックスに対する
        /// ゲット・セットメソッド
        /// </summary>
        [Category("OperationMode")]
        [CategoryOrder(4)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(OperationAreaConverter))]
        [RefreshProperties(RefreshProperties.Repaint)]
        public OperationAreaType Mod {
            get {
                return this.operationAreaType;
            }
            set {
                // Both operation-mode objects receive the new area type, so they must already
                // exist; referenceSettingFile creates them.
                this.operationAreaType = value;
                this.operationModeProgramArea.OperationArea = value;
                this.operationModeDataArea.OperationArea = value;
                if(value == OperationAreaType.Block) {
                    // 書きこみ範囲がブロック指定だった場合
                    // チップベリファイは実行されないので、
                    // チップベリファイのチェックは入れられない。
                    this.ChecksumAfterProgram = EnableStateMode.Disable;
                    // Locks the option in the grid while Block is chosen; choosing Chip later
                    // unlocks it but leaves it at Disable.
                    SetReadOnlyProperty("ChecksumAfterProgram", true);
                }
                else {
                    SetReadOnlyProperty("ChecksumAfterProgram", false);
                }
            }
        }
        /// <summary>
        /// Saved unchanged as HexFileProgSlotType and restored from it on load.
        /// </summary>
        [Category("OperationMode")]
        [CategoryOrder(4)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(HexFileSaveSlotNoConverter))]
        public HexFileSaveSlotNoCALVILOR HexFileProgramFlash {
            get {
                return this.hexFileProgramFlash;
            }
            set {
                this.hexFileProgramFlash = value;
            }
        }

        /// <summary>
        /// ToByteArray matches its Start and End texts against the block lists to get PSBLOCK,
        /// PEBLOCK and the start and end addresses; an empty text selects the first start or the
        /// last end.
        /// </summary>
        [Category("OperationMode")]
        [CategoryOrder(4)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(OperationModeCalvilorNewFlowTypeConverter))]
        public OperationModeCalvilorNewFlow OperationModeProgramArea {
            get {
                return this.operationModeProgramArea;
            }
            set {
                this.operationModeProgramArea = value;
            }
        }

        /// <summary>
        /// 書込み範囲を表示するコンボボックスに対する
        /// ゲット・セットメソッド
        /// </summary>
        [Category("OperationMode")]
        [CategoryOrder(4)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(HexFileSaveSlotNoConverter))]
        public HexFileSaveSlotNo HexFileDataFlash {
            get {
                return this.hexFileDataFlash;
            }
            set {
                // changeTarget resets this to None when the selected device has no data flash.
                this.hexFileDataFlash = value;
            }
        }

        /// <summary>
        /// 書込み範囲を表示するコンボボックスに対する
        /// ゲット・セットメソッド
        /// </summary>
        [Category("OperationMode")]
        [CategoryOrder(4)]
        [PropertyOrder(5)]
        [TypeConverter(typeof(OperationModeCalvilorNewFlowTypeConverter))]
        public OperationModeCalvilorNewFlow OperationModeDataArea {
            get {
                return this.operationModeDataArea;
            }
            set {
                this.operationModeDataArea = value;
            }
        }

        // コマンドオプション
        /// <summary>
        /// ブランクチェック消去するかしないかを表示するコンボボックスに対する
        /// ゲット・セットメソッド
        /// </summary>
        [Category("CommandOptions")]
        [CategoryOrder(5)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode BlankCheckBeforeErase {
            get {
                return this.blankCheckBeforeErase;
            }
            set {
                this.blankCheckBeforeErase = value;
            }
        }

        /// <summary>
        /// プログラム後リードベリファイを実行するかしないかを表示する
        /// するかしないかを表示するコンボボックスに対する
        /// ゲット・セットメソッド
        /// </summary>
        [Category("CommandOptions")]
        [CategoryOrder(5)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode ReadVerifyAfterProgram {
            get {
                return this.readVerifyAfterProgram;
            }
            set {
                this.readVerifyAfterProgram = value;
            }
        }

        /// <summary>
        /// プログラム後セキュリティフラグの設定値、
        /// 内蔵パラメータファイルをターゲットに書き込みするかしないか表示
        /// コンボボックスに対するゲット・セットメソッド
        /// </summary>
        [Category("CommandOptions")]
        [CategoryOrder(5)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode SecurityFlagSetAfterProgram {
            get {
                return this.securityFlagSetAfterProgram;
            }
            set {
                this.securityFlagSetAfterProgram = value;
            }
        }

        /// <summary>
        /// プログラム後チップベリファイを実行するかしないか表示するコンボ
        /// ボックスに対するゲット・セットメソッド
        /// </summary>
        [Category("CommandOptions")]
        [CategoryOrder(5)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode ChecksumAfterProgram {
            get {
                return this.checksumAfterProgram;
            }
            set {
                // Mod and initializeCommandOptions set this to Disable in Block mode before
                // ToByteArray reads it.
                this.checksumAfterProgram = value;
            }
        }

        // フラッシュシールディグウインドウ
        /// <summary>
        /// フラッシュシールディックのウインドウを有効にするかどうか
        /// 有効(Enable)、無効(Disable)
        /// </summary>
        [Category("FlashShieldWindow")]
        [CategoryOrder(6)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode FlashShieldWindowEnable {
            get {
                return this.flashShieldWindowEnable;
            }
            set {
                // Acts only on a real change, which is why referenceSettingFile sets the read-only
                // states itself after loading instead of relying on this setter.
                if(this.flashShieldWindowEnable != value) {
                    this.flashShieldWindowEnable = value;
                    if(this.flashShieldWindowEnable == EnableStateMode.Enable) {
                        // The null-conditional call covers a window block not yet created. During
                        // loading this setter runs before the new block is built, so the loader
                        // calls SetReadonly on the new block separately.
                        this.FlashShieldWindowFSBlock?.SetReadonly(false);
                        // Property names are passed as text to the base helpers, so they must
                        // match the property names exactly.
                        this.SetReadOnlyProperty("FlashShieldWindowOutsideRangeDisable", false);
                        this.SetReadOnlyProperty("FlashShieldWindowRewriteProhibited", false);
                    }
                    else {
                        this.FlashShieldWindowFSBlock?.SetReadonly(true);
                        this.SetReadOnlyProperty("FlashShieldWindowOutsideRangeDisable", true);
                        this.SetReadOnlyProperty("FlashShieldWindowRewriteProhibited", true);
                    }
                }
            }
        }
        /// <summary>
        /// シールディグウインドウ範囲を決めるFSBlockのゲット・セットプロパティ
        /// </summary>
        [Category("FlashShieldWindow")]
        [CategoryOrder(6)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(FsBlockTypeConverter))]
        public FSBlock FlashShieldWindowFSBlock {
            // Replaced by a new FSBlock on every load and reset by changeTarget to the first start
            // and last end block; ToByteArray saves the list positions of its Start and End.
            get;
            set;
        }

        // プロテクション
        /// <summary>
        /// フラッシュリードプロテクションを有効にするかどうか
        /// 有効(Enable)、無効(Disable)
        /// </summary>
        [Category("FlashReadProtection")]
        [CategoryOrder(7)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public EnableStateMode FlashReadProtectionEnable {
            get {
                return this.flashReadProtectionEnable;
            }
            set {
                // Same pattern as FlashShieldWindowEnable: only a real change updates the block's
                // read-only state and the lock on FlashReadProtectionRewriteProhibited.
                if(this.flashReadProtectionEnable != value) {
                    this.flashReadProtectionEnable = value;
                    if(this.flashReadProtectionEnable == EnableStateMode.Enable) {
                        this.FlashReadProtectionFSBlock?.SetReadonly(false);
                        this.SetReadOnlyProperty("FlashReadProtectionRewriteProhibited", false);
                    }
                    else {
                        this.FlashReadProtectionFSBlock?.SetReadonly(true);
                        this.SetReadOnlyProperty("FlashReadProtectionRewriteProhibited", true);
                    }
                }
            }
        }

        /// <summary>
        /// フラッシュリードプロテクション範囲を決めるFSBlockのゲット・セットプロパティ
        /// </summary>
        [Category("FlashReadProtection")]
        [CategoryOrder(7)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(FsBlockTypeConverter))]
        public FSBlock FlashReadProtectionFSBlock {
            // Built anew on each load for the read-protection target; ToByteArray saves the
            // positions of Start and End within its start and end lists.
            get;
            set;
        }

        /// <summary>
        /// フラッシュリードプロテクションの有効属性の
        /// 書き換えを禁止するか
        /// </summary>
        [Category("FlashReadProtection")]
        [CategoryOrder(7)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode FlashReadProtectionRewriteProhibited {
            // Locked in the grid while FlashReadProtectionEnable is Disable.
            get;
            set;
        }

        // セキュリティフラッグ設定
        /// <summary>
        /// セキュリティフラッグ設定 ブロック消去禁止チェックボックスに対する
        /// ゲット・セットメソッド
        /// </summary>
        [Category("SecurityFlagSetting")]
        [CategoryOrder(9)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode BlockEraseDisabled {
            get {
                return this.blockEraseDisabled;
            }
            set {
                // The event fires on every change, even while isSetting is true; loading avoids it
                // by writing the field directly in initializeBlockEraseDisabledFromSettingFile.
                if(this.blockEraseDisabled != value) {
                    this.blockEraseDisabled = value;
                    if(this.OnBlockEraseDisabledChanged != null)
                        this.OnBlockEraseDisabledChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// セキュリティフラッグ設定 書き込みアクセス禁止チャックボックスに対する
        /// ゲット・セットメソッド
        /// </summary>
        [Category("SecurityFlagSetting")]
        [CategoryOrder(9)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode ProgramDisabled {
            get {
                return this.programDisabled;
            }
            set {
                // Raises no event. On save, Enable subtracts 0x10 from the security-flag byte.
                this.programDisabled = value;
            }
        }

        /// <summary>
        /// セキュリティフラッグ設定 ブートブロッククラスタプログラム禁止チェックボックスに対する
        /// ゲット・セットメソッド
        /// </summary>
        [Category("SecurityFlagSetting")]
        [CategoryOrder(9)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode BootBlockClusterReprogrammingDisabled {
            get {
                return this.bootBlockClusterReprogrammingDisabled;
            }
            set {
                // Like BlockEraseDisabled, this fires regardless of isSetting, and loading
                // bypasses it by writing the field.
                if(this.bootBlockClusterReprogrammingDisabled != value) {
                    this.bootBlockClusterReprogrammingDisabled = value;
                    if(this.OnBootBlockClusterReprogrammingDisabledChanged != null)
                        this.OnBootBlockClusterReprogrammingDisabledChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// セキュリティフラッグ設定 フラッシュシールド範囲コンボボックスに対する
        /// ゲット・セットメソッド
        /// </summary>
        [Category("SecurityFlagSetting")]
        [CategoryOrder(9)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(FsBlockTypeConverter))]
        public FSBlock FSBlock {
            get {
                return this.fsBlock;
            }
            set {
                // Plain assignment; the item is shown in the grid only when the parameter file's
                // TypeC is Disable.
                this.fsBlock = value;
            }
        }

        // ＩＤ認証
        /// <summary>
        /// セキュリティフラッグ設定 ＩＤ認証機能チェックボックスに対する
        /// ゲット・セットメソッド
        /// </summary>
        [Category("SecurityFlagSetting")]
        [CategoryOrder(9)]
        [PropertyOrder(5)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode SecurityIDAuthenticationEnable {
            get {
                return this.securityIdAuthenticationEnable;
            }
            set {
                // Nothing happens when the value is unchanged, so subscribers see only real
                // transitions.
                if(this.securityIdAuthenticationEnable != value) {
                    this.securityIdAuthenticationEnable = value;
                    if(!this.isSetting) {
                        if(this.OnIDAuthenticationEnableChanged != null)
                            this.OnIDAuthenticationEnableChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// セキュリティフラッグ設定 ＩＤ認証機能の認証ＩＤテキストボックスに対する
        /// ゲット・セットメソッド
        /// </summary>
        [Category("SecurityFlagSetting")]
        [CategoryOrder(9)]
        [PropertyOrder(6)]
        public string SecurityIDAuthenticationValue {
            get {
                return this.securityIdAuthenticationValue;
            }
            set {
                // Accepts exactly 20 hex digits in either case; anything else shows an error box
                // and keeps the previous value. Calling ToString on a string returns the same
                // text.
                if(this.checkHexValue(value.ToString(), 20)) {
                    this.securityIdAuthenticationValue = value;
                }
            }
        }

        // 接続禁止
        /// <summary>
        /// セキュリティフラッグ設定 接続禁止関して禁止に対する
        /// ゲット・セットメソッド
        /// </summary>
        [Category("ConnectionProhibited")]
        [CategoryOrder(9)]
        [PropertyOrder(5)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode ConnectionProhibited {
            get {
                return this.connectionProhibited;
            }
            set {
                // Same change-only and isSetting rules as SecurityIDAuthenticationEnable.
                if(this.connectionProhibited != value) {
                    this.connectionProhibited = value;
                    if(!this.isSetting) {
                        if(this.OnConnectionProhibitChanged != null)
                            this.OnConnectionProhibitChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        // エキストラオプション
        /// <summary>
        /// ExtraOptionを有効にするかどうか
        /// </summary>
        [Category("ExtraOption")]
        [CategoryOrder(11)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode ExtraOptionEnable {
            get {
                return this.extraOptionEnable;
            }
            set {
                if(this.extraOptionEnable != value) {
                    this.extraOptionEnable = value;
                    // Only the rewrite-prohibited option is locked or unlocked; ExtraOptionValue
                    // stays editable either way.
                    if(this.extraOptionEnable == EnableStateMode.Enable) {
                        this.SetReadOnlyProperty("ExtraOptionRewriteProhibited", false);
                    }
                    else {
                        this.SetReadOnlyProperty("ExtraOptionRewriteProhibited", true);
                    }
                }
            }
        }

        /// <summary>
        /// エキストラオプション値テキストボックスに対する
        /// ゲット・セットメソッド
        /// </summary>
        [Category("ExtraOption")]
        [CategoryOrder(11)]
        [PropertyOrder(2)]
        [DefaultValue("FFFFFFFFFFFFFFFFFFFFFFFFFF")]
        public string ExtraOptionValue {
            get {
                return this.extraOptionValue;
            }
            set {
                // Needs exactly 26 hex digits; shorter, longer or non-hex text shows an error box
                // and keeps the old value.
                if(this.checkHexValue(value, 26)) {
                    this.extraOptionValue = value;
                }
            }
        }

        /// <summary>
        /// ExtraOptionの書き換え禁止を有効にするかどうか
        /// </summary>
        [Category("ExtraOption")]
        [CategoryOrder(11)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode ExtraOptionRewriteProhibited {
            get {
                return this.extraOptionRewriteProhibited;
            }
            set {
                if(this.extraOptionRewriteProhibited != value) {
                    this.extraOptionRewriteProhibited = value;
                    if(!this.isSetting) {
                        if(this.OnExtraOptionRewriteProhibitedChanged != null)
                            this.OnExtraOptionRewriteProhibitedChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// スタンドアロン型設定ゲット・セットプロパティ
        /// </summary>
        [CategoryOrder(12)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(StandAloneModeTypeConverter))]
        [Category("StandAloneModeType")]
        public StandAloneModeType StandAloneModeType {
            get {
                return this.standAloneModeType;
            }
            set {

                this.standAloneModeType = value;
            }
        }
        /// <summary>
        /// ログ記録設定ゲット・セットプロパティ
        /// </summary>
        [CategoryOrder(12)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [Category("StandAloneModeType")]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode LogRecord {
            get {
                return this.logRecord;
            }
            set {
                // Saved as the setting file's Count byte through (byte)LogRecord and restored by
                // the reverse cast on load.
                this.logRecord = value;
            }
        }

        /// <summary>
        /// Kept as text; checkCustomResetTime accepts 0 to 4000, and ToByteArray parses it with
        /// uint.Parse, which throws for empty or non-numeric text.
        /// </summary>
        [Category("CustomWaitTime")]
        [CategoryOrder(13)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(CustomResetTimeConverter))]
        public string CustomResetTime {
            get {
                return this.customResetTime;
            }
            set {
                this.customResetTime = value;
            }
        }
        /// <summary>
        /// Same rules as CustomResetTime, stored through RdTime.
        /// </summary>
        [Category("CustomWaitTime")]
        [CategoryOrder(13)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(CustomWaitTimeConverter))]
        public string CustomWaitTime {
            get {
                return this.customWaitTime;
            }
            set {
                this.customWaitTime = value;
            }
        }

        #endregion

        #region PropertyMethod(dotnet flamework extend setting)
        /// <summary>
        /// インスタンスを得るためのメソッド
        /// </summary>
        [Browsable(false)]
        public static PropertyHolderCalvilorFlowF Instance {
            // The constructor is private, so this is the only way to obtain the object: the first
            // access creates it and later ones return that same object.
            get {
                if(PropertyHolderCalvilorFlowF.instance == null)
                    PropertyHolderCalvilorFlowF.instance = new PropertyHolderCalvilorFlowF();
                return PropertyHolderCalvilorFlowF.instance;
            }
        }

        /// <summary>
        /// パラメータファイル情報
        /// </summary>
        [Browsable(false)]
        public override AbstractParameterFile PRMFile {
            // Null until SetPropertyData has run.
            get {
                return this.parameterFile;
            }
        }

        /// <summary>
        /// 設定ファイル情報
        /// </summary>
        [Browsable(false)]
        public override SETFile SETFile {
            get {
                return this.settingFile;
            }
        }

        /// <summary>
        /// パラメータファイルが設定されているかどうか
        /// </summary>
        [Browsable(false)]
        public bool IsParameterFileFlowF {
            // GetVoltageCollection returns an empty list while this is false.
            get {
                return (this.parameterFile != null);
            }
        }

        /// <summary>
        /// Index into the parameter file's SignatureSetting for the selected device; set on load
        /// and by changeTarget, and returned as a byte by GetNowSigNo.
        /// </summary>
        [Browsable(false)]
        public int NowSigNo {
            get { return this.nowSigNo; }
            set { this.nowSigNo = value; }
        }
        #endregion

        #region OriginalMethod

        /// <summary>
        /// OnBlockEraseDisabledChangedイベント用
        /// </summary>
        public event EventHandler OnBlockEraseDisabledChanged;
        /// <summary>
        /// OnBootBlockClusterReprogrammingDisabledChangedイベント用
        /// </summary>
        public event EventHandler OnBootBlockClusterReprogrammingDisabledChanged;

        /// <summary>
        /// OnIDAuthenticationEnableChangedイベント用
        /// </summary>
        public event EventHandler OnIDAuthenticationEnableChanged;

        /// <summary>
        /// OnConnectionProhibitChangedイベント用
        /// </summary>
        public event EventHandler OnConnectionProhibitChanged;
        /// <summary>
        /// OnExtraOptionRewriteProhibitedイベント用
        /// </summary>
        public event EventHandler OnExtraOptionRewriteProhibitedChanged;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        PropertyHolderCalvilorFlowF() {
        }

        /// <summary>
        /// 対象デバイスが変更された時、
        /// 参照している対象デバイスに関連するプロパティの値を更新する
        /// </summary>
        private void changeTarget() {
            // GetTargetDeviceNo falls back to 0 when no DEVNAME matches the new name.
            int sigNo = this.GetTargetDeviceNo();
            this.operationModeProgramArea.SelectedTargetDeviceNo = sigNo;
            
            // A DMEMSIZE of zero means the device has no data flash: the data rows are hidden and
            // the data slot cleared, while the data-area object keeps its previous device number.
            if(this.parameterFile.SignatureSetting[sigNo].DMEMSIZE != 0) {
                this.operationModeDataArea.SelectedTargetDeviceNo = sigNo;
                this.SetBrowsableProperty("HexFileDataFlash", true);
                this.SetBrowsableProperty("OperationModeDataArea", true);
            }
            else {
                this.SetBrowsableProperty("HexFileDataFlash", false);
                this.SetBrowsableProperty("OperationModeDataArea", false);
                this.HexFileDataFlash = HexFileSaveSlotNo.None;
            }
            // Kept in step with the program area so GetNowSigNo reflects the new device.
            this.NowSigNo = sigNo;

            //フラッシュセキュリティーブロック
            if(this.FSBlock != null) {
                FSBlock fsblock = this.FSBlock;

                // Each range block is moved to the new device and then widened to its whole list:
                // the first start entry and the last end entry. Both lists must hold at least one
                // entry or the indexing throws.
                fsblock.setSelectedTargetDeviceNo(sigNo);

                ReadOnlyCollection<string> startBlock = fsblock.GetStartBlockCollection(1);
                ReadOnlyCollection<string> endBlock = fsblock.GetEndBlockCollection(1);

                fsblock.End = endBlock[endBlock.Count - 1];
                fsblock.Start = startBlock[0];
            }

            //フラッシュシールドウィンドウ
            if(this.FlashShieldWindowFSBlock != null) {
                FSBlock flashShieldWindwoFSblock = this.FlashShieldWindowFSBlock;

                // Same reset for the flash shield window range.
                flashShieldWindwoFSblock.setSelectedTargetDeviceNo(sigNo);

                ReadOnlyCollection<string> startBlock = flashShieldWindwoFSblock.GetStartBlockCollection(1);
                ReadOnlyCollection<string> endBlock = flashShieldWindwoFSblock.GetEndBlockCollection(1);

                flashShieldWindwoFSblock.End = endBlock[endBlock.Count - 1];
                flashShieldWindwoFSblock.Start = startBlock[0];
            }

            //フラッシュリードプロテクション
            if(this.FlashReadProtectionFSBlock != null) {
                FSBlock flashReadProtectionFSBlock = this.FlashReadProtectionFSBlock;
                // Same reset for the read-protection range.
                flashReadProtectionFSBlock.setSelectedTargetDeviceNo(sigNo);
                ReadOnlyCollection<string> startBlock = flashReadProtectionFSBlock.GetStartBlockCollection(1);
                ReadOnlyCollection<string> endBlock = flashReadProtectionFSBlock.GetEndBlockCollection(1);
                flashReadProtectionFSBlock.End = endBlock[endBlock.Count - 1];
                flashReadProtectionFSBlock.Start = startBlock[0];
            }
        }

        /// <summary>
        /// 設定ファイルから、ターゲットデバイス種別を読込む
        /// </summary>
        private void initializeDeviceCategoryFromSettingFile() {
            try {
                // Names and device come straight from the setting file, written to the fields so
                // no setter logic such as changeTarget runs during loading.
                this.settingFileName = this.settingFile.SfName;
                this.parameterFileName = this.settingFile.PfName;
                this.targetDevice = parameterFile.SignatureSetting[this.settingFile.SigNo].DEVNAME;
                // The index is found again from the device name rather than taken from SigNo.
                this.NowSigNo = this.GetTargetDeviceNo();
            }
            catch(Exception e) {
                // Only an exception of exactly type Exception or SystemException passes through
                // unchanged; any derived type, such as a NullReferenceException, is wrapped in
                // InvalidOperationException with the original as inner exception.
                if(e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                    throw;
                throw new InvalidOperationException("Initialization failed.", e);
            }
        }

        /// <summary>
        /// 設定ファイルから、内蔵パラメータファイル情報を読込む
        /// </summary>
        private void initializeSupplyVoltage() {
            try {

                // Written to the field, bypassing the VolTageType setter and its prefill logic.
                this.volTageType = this.settingFile.Vdd;

                if(this.volTageType == VolTageType.OutputTarget) {
                    // Same conversion as in the setter: a ClkMod of 0x33 becomes "3.3".
                    string str = String.Format("{0:X2}", this.settingFile.ClkMod);
                    this.targetVoltageInput = str.Insert(1, ".");
                    this.SetBrowsableProperty("TargetVoltageInput", true);
                }
                else {
                    this.SetBrowsableProperty("TargetVoltageInput", false);
                }
            }
            catch(Exception e) {
                if(e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                    throw;
                throw new InvalidOperationException("Initialization failed.", e);
            }
        }

        /// <summary>
        /// 設定ファイルから、通信インターフェイス情報を読込む
        /// </summary>
        private void initializeCommunicationIntaerfaceToDeviceFromSettingFile() {
            try {
                // A new-format file always starts with the first communication mode; an older one
                // uses its stored CMMNO as the index.
                if(this.settingFile.IsNewSettingFile) {
                    this.communicationType = parameterFile.CommunicationModeSetting[0].CSTRING;
                }
                else {
                    this.communicationType = parameterFile.CommunicationModeSetting[(int)this.settingFile.CMMNO].CSTRING;
                }
                // Defaults to the first table entry, "500000 bps", and switches to the file's Bps
                // only when that rate is one of the table entries; a stored 9600 would show as
                // 500000.
                this.speed = String.Format("{0,0:D} bps", baudrateTable[0]);
                for(int i = 0;i < baudrateTable.Length;i++) {
                    if(baudrateTable[i] == this.settingFile.Bps) {
                        this.speed = String.Format("{0,0:D} bps", this.settingFile.Bps);
                        break;
                    }
                }
            }
            catch(Exception e) {
                if(e.GetType() == typeof(Exception) || e.GetType() == typeof(SystemException))
                    throw;
                throw new InvalidOperationException("Initialization failed.", e);
            }
        }

        private void initializeCommandOptions() {
            // Each option is Enable only if its bit is set in the file's Co flags.
            if((this.settingFile.Co & CommandOptionsType.BlankCheckBeforeErase) == CommandOptionsType.BlankCheckBeforeErase)
                this.BlankCheckBeforeErase = EnableStateMode.Enable;
            else
                this.BlankCheckBeforeErase = EnableStateMode.Disable;

            if((this.settingFile.Co & CommandOptionsType.ReadVerifyAfterProgram) == CommandOptionsType.ReadVerifyAfterProgram)
                this.ReadVerifyAfterProgram = EnableStateMode.Enable;
            else
                this.ReadVerifyAfterProgram = EnableStateMode.Disable;

            if((this.settingFile.Co & CommandOptionsType.SecurityFlagSetAfterProgram) == CommandOptionsType.SecurityFlagSetAfterProgram)
                this.SecurityFlagSetAfterProgram = EnableStateMode.Enable;
            else
                this.SecurityFlagSetAfterProgram = EnableStateMode.Disable;

            if((this.settingFile.Co & CommandOptionsType.ChecksumAfterProgram) == CommandOptionsType.ChecksumAfterProgram)
                this.ChecksumAfterProgram = EnableStateMode.Enable;
            else
                this.ChecksumAfterProgram = EnableStateMode.Disable;

            // Repeats the Mod setter's rule because loading wrote operationAreaType directly and
            // so skipped that setter.
            if(this.operationAreaType == OperationAreaType.Block) {
                // 書きこみ範囲がブロック指定だった場合
                // チップベリファイは実行されないので、
                // チップベリファイのチェックは入れられない。
                this.ChecksumAfterProgram = EnableStateMode.Disable;
                SetReadOnlyProperty("ChecksumAfterProgram", true);
            }
            else {
                SetReadOnlyProperty("ChecksumAfterProgram", false);
            }
        }

        /// <summary>
        /// 設定ファイルからセキュリティフラッグ情報を読込む
        /// </summary>
        private void initializeSecurityFlagSettings() {
            if(!this.settingFile.IsNewSettingFile) {
                // Older files store the flags inverted; subtracting from 0xFF flips every bit, so
                // a stored 0xFB becomes 0x04. New files are used as stored.
                this.sflg = (SecurityFlagSettingCalvilorNewFlow)(0xFF - (int)this.settingFile.Sf);
            }
            else {
                this.sflg = this.settingFile.Sf;
            }
            // These write the backing fields, so the change events of BlockEraseDisabled and
            // BootBlockClusterReprogrammingDisabled stay silent during loading.
            this.initializeBlockEraseDisabledFromSettingFile();
            this.initializeProgramDisabledFromSettingFile();
            this.initializeBootBlockClusterReprogrammingDisabledFromSettingFile();
        }

        /// <summary>
        /// ブロック消去禁止情報を初期化する
        /// </summary>
        private void initializeBlockEraseDisabledFromSettingFile() {
            this.blockEraseDisabled = this.isBlockEraseDisabled();
        }

        /// <summary>
        /// プログラム禁止情報を初期化する
        /// </summary>
        private void initializeProgramDisabledFromSettingFile() {
            this.programDisabled = this.isProgramDisabled();
        }

        /// <summary>
        /// ブートブロッククラスタプログラム禁止情報を初期化する
        /// </summary>
        private void initializeBootBlockClusterReprogrammingDisabledFromSettingFile() {
            this.bootBlockClusterReprogrammingDisabled = this.isBootBlockClusterReprogrammingDisabled();
        }


        /// <summary>
        /// 通信インターフェイスだった場合
        /// </summary>
        public void CommunicationInterface(int cur) {
            int start = 0, end, max;

            // GetBpsMax fills start and end with the table indices of BpsMax and BpsMin.
            max = GetBpsMax(out start, out end);

            // メインフレームにおける通信速度指定の場合
            // 設定前提値がGetBpsCurの定義上、前半から検索していくので、
            // 後半からの検索するのを実装するのは、面倒なので、
            // 基本形の前から検索により取得している。
            int ii = GetBpsCur(start, end, (int)this.settingFile.Bps);
            // Example: BpsMax 500000 and BpsMin 115200 give start 0 and end 2; a stored Bps of
            // 250000 gives offset 1, so Speed becomes "250000 bps". A rate outside the range gives
            // offset 0, the range's fastest entry.
            this.Speed = string.Format("{0:D1} bps", baudrateTable[start + ii]);
        }

        /// <summary>
        /// 複数パラメータを文字列に変換して返す。
        /// (0x43 => 4.3)
        /// </summary>
        public static bool GetMultiParameter(byte multiParameter, ref string multiString) {
            // Masking a byte with 0xFF leaves it unchanged, so the test is simply non-zero. Each
            // nibble is printed in decimal, so 0x4A would give "4.10".
            if((multiParameter & 0xFF) != 0x00) {
                byte mp1 = (byte)((multiParameter & 0xF0) >> 4);
                byte mp2 = (byte)(multiParameter & 0xF);
                multiString = String.Format("{0:D1}.{1:D1}", mp1, mp2);
                return true;
            }
            else {
                // Zero returns false and leaves multiString untouched.
                return false;
            }
        }

        /// <summary>
        /// 複数パラメータ文字列を判定する。
        /// すべて0だったら、falseを返す
        /// </summary>
        public bool CheckMulti(byte[] multiParameter, int multiParameterCount) {
            // True as soon as one of the first multiParameterCount bytes is non-zero; a count of 0
            // returns false.
            int i = 0;
            for(;i < multiParameterCount;i++) {
                if(multiParameter[i] != 0) {
                    break;
                }
            }
            if(i < multiParameterCount) {
                return true;
            }
            else {
                return false;
            }

        }

        /// <summary>
        /// Returns the number of table steps between the fastest allowed rate (start) and the
        /// slowest (end), with a minimum of 1.
        /// </summary>
        public int GetBpsMax(out int start, out int end) {
            int i;
            // FlashUV対応基本設定値BpsMinを見ている。
            for(i = 0;i < BAUDRATE_TABLE_COUNT;i++) {
                if(this.parameterFile.BpsMin == baudrateTable[i]) {
                    break;
                }
            }
            // A BpsMin not in the table leaves i at BAUDRATE_TABLE_COUNT, which is 3.
            end = i;

            // FlashUV対応基本設定値BpsMaxを見ている。
            for(i = 0;i < BAUDRATE_TABLE_COUNT;i++) {
                if(this.parameterFile.BpsMax == baudrateTable[i]) {
                    break;
                }
            }
            start = i;

            // Example: BpsMax 500000 and BpsMin 115200 give start 0, end 2 and a result of 2;
            // equal rates give 0, reported as 1.
            if(end - start <= 0) {
                return 1;
            }
            else {
                return end - start;
            }
        }

        public int GetBpsCur(int start, int end, int dstBps) {
            int i, j;

            // The count is forced to at least 1, so the search below covers start through start +
            // 1 even when start equals end.
            int bpscount = end - start;
            if(bpscount <= 0) {
                bpscount = 1;

            }
            // 独自実装。
            if(bpscount > 0 || start == end) {
                // j counts the offset from start and is returned on a match; for example, start 0,
                // end 2 and dstBps 115200 stop at i 2 and return 2.
                for(i = start, j = 0;i <= start + bpscount;i++, j++) {
                    if(dstBps == baudrateTable[i]) {
                        break;
                    }
                }
                // Running past the range means no match, and the offset falls back to 0, the start
                // of the range.
                if(i > start + bpscount) {
                    //エラー（見つかりませんでした）
                    // 1ビットのみ(通常通り)サポートの場合(baudrateStart == baudrateEnd)
                    // なし
                    j = 0;
                }
            }
            else {
                j = 0;
            }
            return j;
        }

        /// <summary>
        /// OnBootBlockClusterReprogrammingDisabledChangedにイベントハンドラが登録され
        /// いるかを確認する
        /// </summary>
        public bool isOnBootBlockClusterReprogrammingDisabledChanged() {
            // True once at least one handler is attached; the four methods below do the same for
            // their own events.
            if(this.OnBootBlockClusterReprogrammingDisabledChanged == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// OnBlockEraseDisabledChangeにイベントハンドラが登録されているかを確認する
        /// </summary>
        public bool isOnBlockEraseDisabledChanged() {
            if(this.OnBlockEraseDisabledChanged == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// OnIDAuthenticationEnableChangedにイベントハンドラが登録されているかを確認する
        /// </summary>
        public bool IsOnIDAuthenticationEnableChanged() {
            if(this.OnIDAuthenticationEnableChanged != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// OnConectionProhibitChangedにイベントハンドラが登録されているかを確認する
        /// </summary>
        public bool IsOnConnectionProhibitChanged() {
            if(this.OnConnectionProhibitChanged != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// OnExtraOptionRewriteProhibitedChangedにイベントハンドラが登録されているかを確認する
        /// </summary>
        public bool IsOnExtraOptionRewriteProhibitedChanged() {
            if(this.OnExtraOptionRewriteProhibitedChanged != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 書込範囲ブロックのデータ型の文字列を返す(To OperationMode.Start or End)
        /// 各ブロック扱いならOperationAreaType.Blockを任意ブロック扱いならOperationAreaType.Chip
        /// を返す。
        /// </summary>
        public object OperationAreaConvertTo(string str) {
            // Compares with the enum names "Chip" and "Block"; any other text is returned
            // unchanged as a string, not an OperationAreaType, so callers must handle either type.
            if(str == (OperationAreaType.Chip).ToString()) {
                return OperationAreaType.Chip;
            }
            else if(str == (OperationAreaType.Block).ToString()) {
                return OperationAreaType.Block;
            }
            else {
                // 来ないはず。
                return str;
            }
        }

        /// <summary>
        /// パラメータファイル情報、設定ファイル情報をセットする
        /// </summary>
        public override void SetPropertyData(AbstractParameterFile prmFile, SETFile setFile) {
            // Both casts throw InvalidCastException for other file types; the loader then fills
            // every property, so this call must come before reading or saving the setup.
            this.parameterFile = (PRMFileCalvilorNewFlow)prmFile;
            this.settingFile = (SETFileCalvilorFlowF)setFile;
            this.referenceSettingFile();
        }

        /// <summary>
        /// Nec El新フローにはないため未実装
        /// </summary>
        public override ReadOnlyCollection<string> GetSckItemCollection() {
            // Always throws; callers must not ask this flow for SCK items.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// ターゲットデバイスの通信速度を決めるコンボボックスの値を求める
        /// </summary>
        public override ReadOnlyCollection<string> GetUartItemCollection() {
            // Example: BpsMax 500000 and BpsMin 115200 set startIndex 0 and endIndex 2, so fromto
            // is 2 and the list is "500000 bps", "250000 bps", "115200 bps".
            int startIndex = 0;
            int endIndex = 0;
            for(int bpsIndex = 0;bpsIndex < baudrateTable.Length;bpsIndex++) {
                if(this.parameterFile.BpsMax == baudrateTable[bpsIndex]) {
                    startIndex = bpsIndex;
                }
                else if(this.parameterFile.BpsMin == baudrateTable[bpsIndex]) {
                    endIndex = bpsIndex;
                }
            }

            int fromto = endIndex - startIndex;
            if(fromto <= 0) {
                fromto = 1;
            }

            List<string> uartItemList = new List<string>();
            // Math.Min keeps the loop inside the table when startIndex + fromto would pass its
            // last index.
            for(int bpsIndex = startIndex;bpsIndex <= Math.Min(startIndex + fromto, baudrateTable.Length - 1);bpsIndex++) {
                string baudRate = string.Format(BaudRateUnitString, baudrateTable[bpsIndex]);
                uartItemList.Add(baudRate);
            }

            return new ReadOnlyCollection<string>(uartItemList);
        }

        public override ReadOnlyCollection<VolTageType> GetVoltageCollection() {
            List<VolTageType> voltageTypeList = new List<VolTageType>();
            // Without a parameter file the list is empty.
            if(this.IsParameterFileFlowF) {
                // A VddMax of 80 offers three choices, 51 offers two, and any other value offers
                // only OutputTarget.
                if(this.parameterFile.VddMax == 80) {
                    voltageTypeList.Add(VolTageType.OutputTarget);
                    voltageTypeList.Add(VolTageType.Output33V);
                    voltageTypeList.Add(VolTageType.Output5V);
                }
                else if(this.parameterFile.VddMax == 51) {
                    voltageTypeList.Add(VolTageType.OutputTarget);
                    voltageTypeList.Add(VolTageType.Output33V);
                }
                else {
                    voltageTypeList.Add(VolTageType.OutputTarget);
                }
            }

            return new ReadOnlyCollection<VolTageType>(voltageTypeList);
        }

        /// <summary>
        /// Nec El新フローにはないため未実装
        /// </summary>
        public override ReadOnlyCollection<string> GetBootBlockEndCollection(int step) {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// スタンドアロンモードの選択肢を返す
        /// </summary>
        public override ReadOnlyCollection<StandAloneModeType> GetStandardAloneModeCollection() {
            // Fixed list in this order, independent of the loaded files.
            List<StandAloneModeType> standardAloneModeTypeList = new List<StandAloneModeType>();
            standardAloneModeTypeList.Add(StandAloneModeType.EPV);
            standardAloneModeTypeList.Add(StandAloneModeType.VerifyOnly);
            standardAloneModeTypeList.Add(StandAloneModeType.EraseOnly);
            standardAloneModeTypeList.Add(StandAloneModeType.BlankCheckOnly);
            standardAloneModeTypeList.Add(StandAloneModeType.NoOperation);

            return new ReadOnlyCollection<StandAloneModeType>(standardAloneModeTypeList);
        }


        public override byte GetNowSigNo() {
            // The cast keeps only the low 8 bits, so indices above 255 would wrap.
            return (byte)this.nowSigNo;
        }

        public override bool checkCustomResetTime() {
            uint resetTime;
            // TryParse fails for null, empty, signed, non-digit or too-large text, such as "-1" or
            // "12a".
            if(uint.TryParse(CustomResetTime, out resetTime) == false) {
                return false;
            }
            // With this cap, the save's 4000 × 1,000,000 = 4,000,000,000 stays below the uint
            // maximum of 4,294,967,295.
            if(resetTime > 4000) {
                return false;
            }
            if(resetTime < 0) {
                return false;
            }

            return true;
        }

        public override bool checkCustomWaitTime() {
            uint resetTime;
            // Same parse and 0 to 4000 range as checkCustomResetTime, applied to CustomWaitTime.
            if(uint.TryParse(CustomWaitTime, out resetTime) == false) {
                return false;
            }
            if(resetTime > 4000) {
                return false;
            }
            if(resetTime < 0) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 設定種別判定処理
        /// </summary>
        [Browsable(false)]
        public override bool IsPropertyCALVILOR {
            // Always false for this flow.
            get { return false; }
        }

        /// <summary>
        /// バイトストリームへ変換する
        /// </summary>
        public override byte[] ToByteArray() {
            // Every field is reset first, so nothing from the loaded file or a previous save
            // survives unless set again below. Co in particular must start at None because the
            // command options are added with |=.
            settingFile.SCrc = 0;
            settingFile.SfName = "";
            settingFile.PfName = "";
            settingFile.SigNo = 0;
            settingFile.SaveNo = 0;
            settingFile.Vdd = VolTageType.OutputTarget;
            settingFile.CMMNO = 0;
            settingFile.CMOD = CmodType.BitRate_500000;
            settingFile.FLMDp = 0;
            settingFile.CFLG = CustomFlagType.IDCodeCheck;
            settingFile.Clkx1 = 0;
            settingFile.ClkMod = 0;
            settingFile.Multi = 0;
            settingFile.Co = CommandOptionsType.None;
            settingFile.Sf = (SecurityFlagSettingCalvilorNewFlow)0x00;
            settingFile.Rs[0] = 0;
            settingFile.Rs[1] = 0;
            settingFile.Rs[2] = 0;
            settingFile.BType = ShowAddressType.Block;
            settingFile.FsStart = 0;
            settingFile.FsEnd = 0;
            settingFile.Sa = StandAloneModeType.NoOperation;
            settingFile.Count = 0;
            settingFile.RTime = 0;
            settingFile.RdTime = 0;

            // The version comes from the setting file's own helper; OR with 0x00 leaves it
            // unchanged.
            settingFile.SettingFileVersion = (UInt16)(0x00 | settingFile.GetNewSetFileVer());

            // パラメータファイル名をセット
            settingFile.PfName = ParameterFileName;

            // 設定ファイル名をセット
            char[] f = new char[SET_FILENAME_MAXLEN];
            // Fills a fixed-length buffer with the name, then one '\0', then spaces. For a length
            // of 8, "abc" becomes "abc\0" plus four spaces; a name of 8 or more characters is cut
            // to 8 with no terminator.
            for(int i = 0;i < SET_FILENAME_MAXLEN;i++) {
                if(i < this.settingFileName.Length) {
                    f[i] = this.settingFileName[i];
                }
                else if(i == this.settingFileName.Length) {
                    f[i] = '\0';
                }
                else {
                    f[i] = ' ';
                }
            }
            settingFile.SfName = new string(f);

            // スタートアップ種別をセット
            settingFile.SCrc = this.parameterFile.PCrc;
            // Copies the flow and startup-type fields from the parameter file so the saved file
            // matches it.
            settingFile.Flow = this.parameterFile.Flow;
            settingFile.TypeR = this.parameterFile.TypeR;
            settingFile.TypeSi = this.parameterFile.TypeSi;
            settingFile.TypeB = this.parameterFile.TypeB;
            settingFile.TypeE = this.parameterFile.TypeE;
            settingFile.TypeSe = this.parameterFile.TypeSe;
            settingFile.TypeRd = this.parameterFile.TypeRd;
            settingFile.TypeC = this.parameterFile.TypeC;

            // 通信インターフェイスをセット
            for(byte i = 0;i < parameterFile.CommunicationModeSetting.Length;i++) {
                // TrimEnd(new char[1]) strips trailing NUL characters from both names. If none
                // matches, FLMDp, CMOD, CMMNO and CFLG keep the defaults set at the top.
                if(communicationType.TrimEnd(new char[1]) == parameterFile.CommunicationModeSetting[i].CSTRING.TrimEnd(new char[1])) {
                    settingFile.FLMDp = parameterFile.CommunicationModeSetting[i].FLMD;
                    settingFile.CMOD = (CmodType)parameterFile.CommunicationModeSetting[i].CMOD;
                    settingFile.CMMNO = i;
                    settingFile.CFLG = parameterFile.CommunicationModeSetting[i].CFLG;
                    break;
                }
            }

            // 通信インターフェイスのマルチボード数はとりあえず16にしておきます。
            settingFile.Multi = 0x10;

            // 電源電圧をセット
            settingFile.Vdd = this.volTageType;
            // Example: "3.3" without its point is "33", parsed as hex into 0x33, the same byte the
            // loader turned into "3.3".
            if(settingFile.Vdd == VolTageType.OutputTarget) {
                settingFile.ClkMod = Convert.ToByte(this.targetVoltageInput.Remove(1, 1), 16);
            }
            else {
                // Fixed voltage types store 0x01.
                settingFile.ClkMod = 0x01;
            }

            // コマンドオプションをセット
            if(this.BlankCheckBeforeErase == EnableStateMode.Enable)
                settingFile.Co |= CommandOptionsType.BlankCheckBeforeErase;
            if(this.ReadVerifyAfterProgram == EnableStateMode.Enable)
                settingFile.Co |= CommandOptionsType.ReadVerifyAfterProgram;
            if(this.SecurityFlagSetAfterProgram == EnableStateMode.Enable)
                settingFile.Co |= CommandOptionsType.SecurityFlagSetAfterProgram;
            if(this.ChecksumAfterProgram == EnableStateMode.Enable)
                settingFile.Co |= CommandOptionsType.ChecksumAfterProgram;

            // セキュリティーフラグ設定
            int sflg = 0xFF;
            // Each enabled security option adds one distinct bit to num.
            int num = 0;
            if(this.blockEraseDisabled == EnableStateMode.Enable)
                num += 0x04;
            if(this.programDisabled == EnableStateMode.Enable)
                num += 0x10;
            if(this.bootBlockClusterReprogrammingDisabled == EnableStateMode.Enable)
                num += 0x02;
            // Because the bits are distinct, subtraction clears them: all three enabled give 0xFF
            // - 0x16 = 0xE9, and block erase alone gives 0xFB.
            sflg -= num;
            settingFile.Sf = (SecurityFlagSettingCalvilorNewFlow)sflg;

            // ログ記録をセット
            settingFile.Count = (byte)this.LogRecord;

            // スタンドアロン型設定
            settingFile.Sa = this.StandAloneModeType;

            // 終了アドレスをセット
            settingFile.BcType = ShowAddressType.Block;

            // 最小動作電圧をセット
            settingFile.VddMin = this.parameterFile.VddMin;

            // デフォルトクロックをセット
            settingFile.Sck = this.parameterFile.SckDef;

            // 通信ボーレートの値を求める
            int index = this.speed.IndexOf(' ');
            // Example: "250000 bps" has its first space at index 6, leaving "250000".
            string baudRateStr = this.speed.Substring(0, index);
            settingFile.Bps = uint.Parse(baudRateStr);

            uint resetTime = uint.Parse(this.CustomResetTime);
            // Example: "100" becomes 100,000,000. uint.Parse throws for any text that
            // checkCustomResetTime would reject.
            settingFile.RTime = resetTime * RESET_TIME_NANO_UNIT;

            uint waitTime = uint.Parse(this.CustomWaitTime);
            settingFile.RdTime = waitTime * RESET_TIME_NANO_UNIT;

            // One Sg2Time object is filled twice; the first four bytes of its byte form become
            // RTimeT, then RdTimeT.
            Sg2Time sg2Time = new Sg2Time();
            Sg2Time.GetSg2TimeValue(settingFile.RTime, sg2Time);
            settingFile.RTimeT = BitConverter.ToUInt32(Sg2Time.ToByteArray(sg2Time), 0);

            Sg2Time.GetSg2TimeValue(settingFile.RdTime, sg2Time);
            settingFile.RdTimeT = BitConverter.ToUInt32(Sg2Time.ToByteArray(sg2Time), 0);

            // Found by trimmed device name, 0 if none matches; used for every per-device table
            // below.
            int sigNo = this.GetSigNo();
            settingFile.SIG = this.parameterFile.SignatureSetting[sigNo].SIG;
            settingFile.PMEMSIZE = this.parameterFile.SignatureSetting[sigNo].PMEMSIZE;
            // The chosen start text is located in the start list, and its position becomes
            // PSBLOCK.
            if(this.operationModeProgramArea.Start != string.Empty) {
                ushort index2;
                ReadOnlyCollection<string> startAddressTemp = this.operationModeProgramArea.GetStartBlockCollection(1);
                for(index2 = 0;index2 < startAddressTemp.Count;index2++) {
                    if(startAddressTemp[index2] == this.operationModeProgramArea.Start) {
                        break;
                    }
                }
                settingFile.PSBLOCK = index2;
                // The entry without its first four characters is parsed as hex to give SBADD.
                settingFile.SBADD = Convert.ToUInt32(startAddressTemp[index2].Remove(0, 4), 16);
            }
            else {
                // An empty Start saves the first block and its address.
                ReadOnlyCollection<string> startAddressTemp = this.operationModeProgramArea.GetStartBlockCollection(1);
                settingFile.PSBLOCK = 0;
                settingFile.SBADD = Convert.ToUInt32(startAddressTemp[0].Remove(0, 4), 16);
            }

            if(this.operationModeProgramArea.End != string.Empty) {
                ushort index2;
                ReadOnlyCollection<string> endAddressTemp = this.operationModeProgramArea.GetEndBlockCollection(1);
                for(index2 = 0;index2 < endAddressTemp.Count;index2++) {
                    if(endAddressTemp[index2] == this.operationModeProgramArea.End) {
                        break;
                    }
                }
                settingFile.PEBLOCK = index2;
                settingFile.EBADD = Convert.ToUInt32(endAddressTemp[index2].Remove(0, 4), 16);
            }
            else {
                ReadOnlyCollection<string> endAddressTemp = this.operationModeProgramArea.GetEndBlockCollection(1);
                // An empty End saves the last block and its address.
                settingFile.PEBLOCK = (ushort)(endAddressTemp.Count - 1);
                settingFile.EBADD = Convert.ToUInt32(endAddressTemp[endAddressTemp.Count - 1].Remove(0, 4), 16);
            }

            settingFile.MOD = this.Mod;
            settingFile.SigNo = (byte)sigNo;
            settingFile.BType = ShowAddressType.Block;

            // SaveNo repeats the signature index.
            settingFile.SaveNo = (byte)sigNo;
            settingFile.PBLOCK = this.parameterFile.SignatureSetting[sigNo].PBLOCK;
            settingFile.MEMBO = this.parameterFile.SignatureSetting[sigNo].PMEMBO;
            settingFile.DFWV1 = this.parameterFile.SignatureSetting[sigNo].DFWV1;
            settingFile.DFWV2 = this.parameterFile.SignatureSetting[sigNo].DFWV2;
            settingFile.DFWV3 = this.parameterFile.SignatureSetting[sigNo].DFWV3;
            settingFile.DFWV4 = this.parameterFile.SignatureSetting[sigNo].DFWV4;

            // Both data block numbers below zero mean no data range was chosen, and the data size
            // is saved as 0.
            if(this.operationModeDataArea.StartBlockNo < 0 && this.operationModeDataArea.EndBlockNo < 0) {
                settingFile.DMEMSIZE = 0;
            }
            else {
                settingFile.DMEMSIZE = parameterFile.SignatureSetting[sigNo].DMEMSIZE;
            }

            // DMEMBO is set first: the DSBLOCK and DEBLOCK setters count their block from it.
            settingFile.DMEMBO = this.parameterFile.SignatureSetting[sigNo].DMEMBO;

            // Example of the address computed below: if the last data block's entry is 0x3FFF and
            // DMEMSIZE is 0x1000, DSADD is 0x3FFF - 0x1000 + 1 = 0x3000.
            if(settingFile.DMEMSIZE != 0) {
                // データブロックが存在する場合

                // 開始ブロック番号をセット
                if(this.operationModeDataArea.Start != string.Empty) {
                    // Searched like the program start; an empty Start leaves DSBLOCK unchanged,
                    // since it is not reset at the top.
                    ushort startBlockIndex;
                    ReadOnlyCollection<string> startAddrTemp =
                        this.operationModeDataArea.GetStartBlockCollection(1);
                    for(startBlockIndex = 0;startBlockIndex < startAddrTemp.Count;startBlockIndex++) {
                        if(startAddrTemp[startBlockIndex] == this.operationModeDataArea.Start) {
                            break;
                        }
                    }
                    settingFile.DSBLOCK = startBlockIndex;
                }

                // 終了ブロック番号をセット
                if(this.operationModeDataArea.End != string.Empty) {

                    ushort endBlockIndex;
                    ReadOnlyCollection<string> endAddrTemp =
                        this.operationModeDataArea.GetEndBlockCollection(1);
                    for(endBlockIndex = 0;endBlockIndex < endAddrTemp.Count;endBlockIndex++) {
                        if(endAddrTemp[endBlockIndex] == this.operationModeDataArea.End) {
                            break;
                        }
                    }
                    settingFile.DEBLOCK = endBlockIndex;

                }

                // The data area's start address is the DataMemoryBlock entry of its last block
                // (DMEMBO + DBLOCK - 1) minus the data size plus one. DBLOCK must be at least
                // 1 on this path.
                settingFile.DSADD = this.parameterFile.DataMemoryBlock[parameterFile.SignatureSetting[sigNo].DMEMBO + parameterFile.SignatureSetting[sigNo].DBLOCK - 1]
                                    - parameterFile.SignatureSetting[sigNo].DMEMSIZE + 1;

            }
            else {
                // データブロックが存在しない場合
                //終了ブロックデフォルト
                settingFile.DSBLOCK = 0xFFFF;
                // Both block numbers become 0xFFFF and the start address 0 when no data range is
                // saved.
                settingFile.DEBLOCK = 0xFFFF;
                settingFile.DSADD = 0x00;
            }

            // Written after the branch; the DSADD formula above reads DBLOCK from the parameter
            // file, not from here.
            settingFile.DBLOCK = this.parameterFile.SignatureSetting[sigNo].DBLOCK;

            uint[] addr = this.parameterFile.ProgMemoryBlock;
            int iblk = this.parameterFile.SignatureSetting[sigNo].PBLOCK;
            int ibof = this.parameterFile.SignatureSetting[sigNo].PMEMBO;
            // All 1024 slots are cleared, then the device's PBLOCK entries are copied from
            // ProgMemoryBlock starting at PMEMBO; for example, PMEMBO 10 and PBLOCK 4 copy entries
            // 10 to 13 into slots 0 to 3.
            for(int i = 0;i < 1024;i++) {
                settingFile.ProgMemBlock[i] = 0x00000000;
            }
            int count = iblk;
            for(int i = 0;i < count;i++) {
                settingFile.ProgMemBlock[i] = addr[i + ibof];
            }

            // PRMB counts from 1, so one is subtracted to get the row in PrmBlock.
            int ipblk = parameterFile.SignatureSetting[sigNo].PRMB - 1;
            int prmc = settingFile.GetParameterTablePrmCnt();
            for(int i = 0;i < prmc;i++) {
                settingFile.PrmBlock[i] = this.parameterFile.PrmBlock[ipblk, i];
            }
            // The KTable length comes from the setting file and the values from KValueNormal.
            prmc = settingFile.GetKTablePrmCnt();
            for(int i = 0;i < prmc;i++) {
                settingFile.KTable[i] = this.parameterFile.KValueNormal[i];
            }

            //フラッシュシールド
            settingFile.FlashShieldWindowEnable = (FlashShieldWindowEnable == EnableStateMode.Enable) ? true : false;  // フラッシュシールド属性を使用する
            // IndexOf returns -1 for a text not in the list, which the ushort cast turns into
            // 0xFFFF. A null Start or End leaves the saved block numbers at their previous values.
            if(this.FlashShieldWindowFSBlock.Start != null && this.FlashShieldWindowFSBlock.End != null) {
                settingFile.FlashShieldWindowStartBlock = (ushort)(this.FlashShieldWindowFSBlock.GetStartBlockCollection(1)).IndexOf(this.FlashShieldWindowFSBlock.Start);
                settingFile.FlashShieldWindowEndBlock = (ushort)(this.FlashShieldWindowFSBlock.GetEndBlockCollection(1)).IndexOf(this.FlashShieldWindowFSBlock.End);
            }

            // OutsideDisable is stored as false and InsideDisable as true. Loading maps them back
            // the same way, so a round trip keeps the choice.
            settingFile.FlashShiedlWindowOutsideRangeDisable = (this.FlashShieldWindowOutsideRangeDisable == OutsideDisableEnable.OutsideDisable) ? false : true;
            settingFile.FlashShieldWindowRewriteProhibited = (FlashShieldWindowRewriteProhibited == EnableStateMode.Enable) ? true : false;


            //フラッシュリードプロテクション
            settingFile.FlashReadProtectionEnable = (FlashReadProtectionEnable == EnableStateMode.Enable) ? true : false;

            // Same conversion for the read-protection range.
            if(this.FlashReadProtectionFSBlock.Start != null && this.FlashReadProtectionFSBlock.End != null) {
                settingFile.FlashReadProtectionStartBlock = (ushort)(this.FlashReadProtectionFSBlock.GetStartBlockCollection(1)).IndexOf(this.FlashReadProtectionFSBlock.Start);
                settingFile.FlashReadProtectionEndBlock = (ushort)(this.FlashReadProtectionFSBlock.GetEndBlockCollection(1)).IndexOf(this.FlashReadProtectionFSBlock.End);
            }

            settingFile.FlashReadProtectionRewriteProhibited = (FlashReadProtectionRewriteProhibited == EnableStateMode.Enable) ? true : false;

            //ＩＤ認証
            settingFile.SecurityIDAuthenticationEnable = (this.SecurityIDAuthenticationEnable == EnableStateMode.Enable) ? true : false;
            // copyToHexText reads two characters per byte over the whole destination length, so
            // "A1B2…" becomes 0xA1, 0xB2 and so on; the text must hold at least twice that many
            // characters.
            this.copyToHexText(this.SecurityIDAuthenticationValue.ToString(), settingFile.SecurityIDAuthenticationValue, 0, settingFile.SecurityIDAuthenticationValue.Length);

            //接続禁止
            settingFile.ConnectionProhibitedEnable = (this.ConnectionProhibited == EnableStateMode.Enable) ? true : false;

            //エキストラオプション
            settingFile.ExtraOptionEnable = (this.ExtraOptionEnable == EnableStateMode.Enable) ? true : false;
            this.copyToHexText(this.ExtraOptionValue, settingFile.ExtraOptionValue, 0, settingFile.ExtraOptionValue.Length);
            settingFile.ExtraOptionRewriteProhibited = (this.ExtraOptionRewriteProhibited == EnableStateMode.Enable) ? true : false;


            // The slot choices are saved as they stand.
            settingFile.HexFileProgSlotType = this.hexFileProgramFlash;
            settingFile.HexFileDataSlotType = this.hexFileDataFlash;

            uint[] addr2 = this.parameterFile.DataMemoryBlock;
            iblk = this.parameterFile.SignatureSetting[sigNo].DBLOCK;
            ibof = this.parameterFile.SignatureSetting[sigNo].DMEMBO;
            // Same clear-and-copy as the program blocks, using DBLOCK entries of DataMemoryBlock
            // from DMEMBO.
            for(int i = 0;i < 1024;i++) {
                settingFile.DataMemBlock[i] = 0x00000000;
            }
            count = iblk;
            for(int i = 0;i < count;i++) {
                settingFile.DataMemBlock[i] = addr2[i + ibof];
            }

            // An empty text skips the search and leaves the 0 set at the top; a text not found in
            // the list also leaves 0.
            if(this.FSBlock.Start != "") {
                ReadOnlyCollection<string> startBlock = this.FSBlock.GetStartBlockCollection(1);
                for(ushort i = 0;i < startBlock.Count;++i) {
                    if(startBlock[i] == this.FSBlock.Start) {
                        settingFile.FsStart = i;
                        break;
                    }
                }
            }
            if(this.FSBlock.End != "") {
                ReadOnlyCollection<string> endBlock = this.FSBlock.GetEndBlockCollection(1);
                for(ushort i = 0;i < endBlock.Count;++i) {
                    if(endBlock[i] == this.FSBlock.End) {
                        settingFile.FsEnd = i;
                        break;
                    }
                }
            }

            // The bytes come from the setting-file object just filled.
            return settingFile.ToByteArray();
        }

        public override FlowType GetFlowType() {
            // Reflects the parameter file's Flow once ToByteArray has run, and the loaded value
            // before that.
            return this.settingFile.Flow;
        }

        /// <summary>
        /// 設定ファイル情報からインスタンスのプロパティをセットする
        /// </summary>
        private void referenceSettingFile() {
            // Loads every property from settingFile. isSetting is raised first, so the
            // ID-authentication, connection and extra-option setters raise no change events for
            // values read from the file. The finally lowers it again even when a step throws. Any
            // exception ends loading at that step and is passed on to the caller.
            try {
                this.isSetting = true;
                // Runs first because it sets nowSigNo, which the data-flash check below uses.
                this.initializeDeviceCategoryFromSettingFile();
                this.initializeSupplyVoltage();
                this.initializeCommunicationIntaerfaceToDeviceFromSettingFile();
                // Written to the field because the Mod setter would reach the operation-mode
                // objects, which do not exist until the next lines.
                this.operationAreaType = this.settingFile.MOD;
                this.hexFileProgramFlash = this.settingFile.HexFileProgSlotType;
                this.operationModeProgramArea = new OperationModeCalvilorNewFlow(this.parameterFile, this.settingFile, UseBlockType.PROGRAM_TYPE);

                this.hexFileDataFlash = this.settingFile.HexFileDataSlotType;
                this.operationModeDataArea = new OperationModeCalvilorNewFlow(this.parameterFile, this.settingFile, UseBlockType.DATA_TYPE);

                // Same rule as in changeTarget: no data flash hides the data rows.
                if(this.parameterFile.SignatureSetting[this.nowSigNo].DMEMSIZE == 0) {
                    this.SetBrowsableProperty("HexFileDataFlash", false);
                    this.SetBrowsableProperty("OperationModeDataArea", false);
                }
                else {
                    this.SetBrowsableProperty("HexFileDataFlash", true);
                    this.SetBrowsableProperty("OperationModeDataArea", true);
                }

                // コマンドオプション
                this.initializeCommandOptions();

                //フラッシュシールディングウインドウ
                if(this.parameterFile.TypeC == TypeRl78ProtocolC.Enable) {
                    // Flash shield items appear only when the parameter file's TypeC is Enable.
                    this.SetBrowsableProperty("FlashShieldWindowEnable", true);
                    this.SetBrowsableProperty("FlashShieldWindowFSBlock", true);
                    this.SetBrowsableProperty("FlashShieldWindowOutsideRangeDisable", true);
                    this.SetBrowsableProperty("FlashShieldWindowRewriteProhibited", true);
                }
                else {
                    this.SetBrowsableProperty("FlashShieldWindowEnable", false);
                    this.SetBrowsableProperty("FlashShieldWindowFSBlock", false);
                    this.SetBrowsableProperty("FlashShieldWindowOutsideRangeDisable", false);
                    this.SetBrowsableProperty("FlashShieldWindowRewriteProhibited", false);
                }

                // The setter runs while the old window block, or none, is still assigned, and does
                // nothing if the value is unchanged; so once the new block exists, the following
                // lines set its read-only state and the locks themselves.
                this.FlashShieldWindowEnable = ((settingFile.FlashShieldWindowEnable)) ? EnableStateMode.Enable : EnableStateMode.Disable;
                this.FlashShieldWindowFSBlock = new FSBlock(parameterFile, settingFile, FSBlock.TargetType.AccessWindow);
                this.FlashShieldWindowOutsideRangeDisable = (settingFile.FlashShiedlWindowOutsideRangeDisable == true) ? OutsideDisableEnable.InsideDisable : OutsideDisableEnable.OutsideDisable;
                this.FlashShieldWindowRewriteProhibited = (settingFile.FlashShieldWindowRewriteProhibited == true) ? EnableStateMode.Enable : EnableStateMode.Disable;

                this.FlashShieldWindowFSBlock.SetReadonly((settingFile.FlashShieldWindowEnable == true) ? false : true);
                //FlashShieldWindowFSBlockはSetReadonlyしだいで、bool結果が反転するタイプなので

                this.SetReadOnlyProperty("FlashShieldWindowOutsideRangeDisable", (settingFile.FlashShieldWindowEnable == true) ? false : true);
                // Both locks follow the file's enable flag directly, not the setter's change test.
                this.SetReadOnlyProperty("FlashShieldWindowRewriteProhibited", (settingFile.FlashShieldWindowEnable == true) ? false : true);

                //フラッシュリードプロテクション
                if(this.parameterFile.TypeC == TypeRl78ProtocolC.Enable) {
                    // Read-protection items also depend on TypeC.
                    this.SetBrowsableProperty("FlashReadProtectionEnable", true);
                    this.SetBrowsableProperty("FlashReadProtectionFSBlock", true);
                    this.SetBrowsableProperty("FlashReadProtectionRewriteProhibited", true);
                }
                else {
                    this.SetBrowsableProperty("FlashReadProtectionEnable", false);
                    this.SetBrowsableProperty("FlashReadProtectionFSBlock", false);
                    this.SetBrowsableProperty("FlashReadProtectionRewriteProhibited", false);
                }

                // Same order as for the window: setter first, then a new block, then explicit
                // read-only states.
                this.FlashReadProtectionEnable = ((settingFile.FlashReadProtectionEnable)) ? EnableStateMode.Enable : EnableStateMode.Disable;
                this.FlashReadProtectionFSBlock = new FSBlock(parameterFile, settingFile, FSBlock.TargetType.FlashReadProtection);
                this.FlashReadProtectionRewriteProhibited = (settingFile.FlashReadProtectionRewriteProhibited == true) ? EnableStateMode.Enable : EnableStateMode.Disable;

                this.FlashReadProtectionFSBlock.SetReadonly((settingFile.FlashReadProtectionEnable == true) ? false : true);

                this.SetReadOnlyProperty("FlashReadProtectionRewriteProhibited", (settingFile.FlashReadProtectionEnable == true) ? false : true);

                // セキュリティフラッグ設定
                this.initializeSecurityFlagSettings();

                // CPUがRL78プロトコルであるか？
                // セキュリティフラッグ設定 フラッシュブロック範囲
                if(this.parameterFile.TypeC == TypeRl78ProtocolC.Disable) {
                    // The two kinds are exclusive: TypeC Disable shows the flash-shield block
                    // range and hides ID authentication, and TypeC Enable does the reverse.
                    this.SetBrowsableProperty("FSBlock", true);
                    this.SetBrowsableProperty("SecurityIDAuthenticationEnable", false);
                    this.SetBrowsableProperty("SecurityIDAuthenticationValue", false);
                }
                else {
                    this.SetBrowsableProperty("FSBlock", false);
                    this.SetBrowsableProperty("SecurityIDAuthenticationEnable", true);
                    this.SetBrowsableProperty("SecurityIDAuthenticationValue", true);
                }
                // Written to the field after the security flags are read; the block is rebuilt
                // from the two files on each load.
                this.fsBlock = new FSBlock(parameterFile, settingFile);

                //ＩＤ認証
                this.SecurityIDAuthenticationEnable = (settingFile.SecurityIDAuthenticationEnable == true) ? EnableStateMode.Enable : EnableStateMode.Disable;
                // Goes through the setter, so a byte array that does not yield exactly 20 hex
                // digits shows an error box during loading and keeps the previous text.
                this.SecurityIDAuthenticationValue = this.convertToHex(settingFile.SecurityIDAuthenticationValue, 0, settingFile.SecurityIDAuthenticationValue.Length);

                //接続禁止
                if(this.parameterFile.TypeC == TypeRl78ProtocolC.Enable) {
                    this.SetBrowsableProperty("ConnectionProhibited", true);
                }
                else {
                    this.SetBrowsableProperty("ConnectionProhibited", false);
                }
                // isSetting is still true here, so no change event fires.
                this.ConnectionProhibited = (settingFile.ConnectionProhibitedEnable == true) ? EnableStateMode.Enable : EnableStateMode.Disable;

                //エキストラオプション
                if(this.parameterFile.TypeC == TypeRl78ProtocolC.Enable) {
                    this.SetBrowsableProperty("ExtraOptionEnable", true);
                    this.SetBrowsableProperty("ExtraOptionValue", true);
                    this.SetBrowsableProperty("ExtraOptionRewriteProhibited", true);
                }
                else {
                    this.SetBrowsableProperty("ExtraOptionEnable", false);
                    this.SetBrowsableProperty("ExtraOptionValue", false);
                    this.SetBrowsableProperty("ExtraOptionRewriteProhibited", false);
                }
                this.ExtraOptionEnable = (settingFile.ExtraOptionEnable == true) ? EnableStateMode.Enable : EnableStateMode.Disable;
                // Validated like the ID value, but needs 26 hex digits.
                this.ExtraOptionValue = this.convertToHex(settingFile.ExtraOptionValue, 0, settingFile.ExtraOptionValue.Length);
                this.ExtraOptionRewriteProhibited = (settingFile.ExtraOptionRewriteProhibited == true) ? EnableStateMode.Enable : EnableStateMode.Disable;
                // The lock follows the file's enable flag.
                this.SetReadOnlyProperty("ExtraOptionRewriteProhibited", (settingFile.ExtraOptionEnable == true) ? false : true);
                // スタンドアロンモード設定
                this.StandAloneModeType = this.settingFile.Sa;

                // ログ記録
                this.LogRecord = (EnableStateMode)this.settingFile.Count;

                //カスタムウェイト設定
                this.SetBrowsableProperty("CustomWaitTime", true);
                // Integer division drops any remainder, so 25,500,000 reads back as "25".
                uint resetTime = settingFile.RTime / RESET_TIME_NANO_UNIT;
                CustomResetTime = resetTime.ToString();
                uint waitTime = settingFile.RdTime / RESET_TIME_NANO_UNIT;
                CustomWaitTime = waitTime.ToString();
            }
            catch(Exception) {
                // Rethrows with the original stack; the finally still clears isSetting.
                throw;
            }
            finally {
                this.isSetting = false;
            }
        }

        /// <summary>
        /// ブロック消去禁止判定
        /// </summary>
        private EnableStateMode isBlockEraseDisabled() {
            // When sflg equals ZeroSetup, every option reads as Disable whatever its bits;
            // otherwise an option is Enable only if all bits of its flag are set.
            if(this.sflg == SecurityFlagSettingCalvilorNewFlow.ZeroSetup) {
                return EnableStateMode.Disable;
            }
            else if((this.sflg & SecurityFlagSettingCalvilorNewFlow.BlockEraseDisabled)
                == SecurityFlagSettingCalvilorNewFlow.BlockEraseDisabled) {
                return EnableStateMode.Enable;
            }
            else {
                return EnableStateMode.Disable;
            }
        }

        /// <summary>
        /// プログラム禁止判定
        /// </summary>
        private EnableStateMode isProgramDisabled() {
            if(this.sflg == SecurityFlagSettingCalvilorNewFlow.ZeroSetup) {
                return (EnableStateMode.Disable);
            }
            else if((this.sflg & SecurityFlagSettingCalvilorNewFlow.ProgramDisabled)
                == SecurityFlagSettingCalvilorNewFlow.ProgramDisabled) {
                return (EnableStateMode.Enable);
            }
            else {
                return (EnableStateMode.Disable);
            }
        }

        /// <summary>
        /// リード禁止判定
        /// </summary>
        private EnableStateMode isReadDisabled() {
            if(this.sflg == SecurityFlagSettingCalvilorNewFlow.ZeroSetup) {
                return EnableStateMode.Disable;
            }
            else if((this.sflg & SecurityFlagSettingCalvilorNewFlow.ReadDisabled)
                == SecurityFlagSettingCalvilorNewFlow.ReadDisabled) {
                return EnableStateMode.Enable;
            }
            else {
                return EnableStateMode.Disable;
            }
        }

        /// <summary>
        /// ブートブロッククラスタプログラム判定
        /// </summary>
        private EnableStateMode isBootBlockClusterReprogrammingDisabled() {
            if(this.sflg == SecurityFlagSettingCalvilorNewFlow.ZeroSetup) {
                return (EnableStateMode.Disable);
            }
            else if((this.sflg & SecurityFlagSettingCalvilorNewFlow.BootBlockDisabled)
                == SecurityFlagSettingCalvilorNewFlow.BootBlockDisabled) {
                return (EnableStateMode.Enable);
            }
            else {
                return (EnableStateMode.Disable);
            }
        }

        /// <summary>
        /// 対象デバイスに対する通番を取得
        /// </summary>
        private int GetSigNo() {
            // Compares names with trailing NULs stripped from both sides and returns the first
            // match, or 0 when none matches, so an unknown name saves device 0.
            for(byte i = 0;i < parameterFile.SignatureSetting.Length;i++) {
                if(parameterFile.SignatureSetting[i].DEVNAME.TrimEnd(new char[1]) == targetDevice.TrimEnd(new char[1])) {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// ターゲット電圧入力値計算
        /// </summary>
        private bool checkVoltageValue(string inputVol) {
            try {
                // Only text of 1 to 3 characters passes, so "3.3" passes and "3.30" fails; every
                // failure path ends in the same error box.
                if(inputVol.Length <= 0 || 3 < inputVol.Length) {
                    throw new ArgumentException();
                }

                double value = Convert.ToDouble(inputVol);
                value *= 10;
                if(value < PropertyHolderCalvilorFlowF.TARGET_VOLTAGE_INPUT_MIN ||
                    value > TARGET_VOLTAGE_INPUT_MAX) {
                    throw new ArgumentException();
                }
            }
            catch(Exception) {
                MessageBox.Show(StickWriterMessageResources.MessageInputVoltageError,
                                StickWriterMessageResources.MessageBoxTitleError,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        /// <summary>
        /// コマンドオプション情報のテキストボックスに入力された文字が
        /// 16進数であるか検証する
        /// </summary>
        private bool checkHexValue(string value, int digit) {
            bool isSuccess = true;
            bool errorFlag = false;
            try {
                // The length must equal digit exactly; a null value throws here and is caught as
                // an error.
                if(value.Length == digit) {
                    foreach(char hex in value) {
                        // Uri.IsHexDigit accepts 0–9, a–f and A–F.
                        if(Uri.IsHexDigit(hex) == false) {
                            errorFlag = true;
                            break;
                        }
                    }
                }
                else {
                    errorFlag = true;
                }
            }
            catch(Exception) {
                errorFlag = true;
            }
            // One error box names the required digit count.
            if(errorFlag) {
                isSuccess = false;

                // エラーメッセージを表示する。
                MessageBox.Show(StickWriterMessageResources.MessageInputValueError + Environment.NewLine +
                                string.Format(StickWriterMessageResources.MessageInputHexStringDigitError, digit),
                                StickWriterMessageResources.MessageBoxTitleError,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
            }

            return isSuccess;
        }

        /// <summary>
        /// バイトストリームの16進数情報を文字列に変えて返す
        /// </summary>
        private string convertToHex(byte[] data, int offset, int length) {
            StringBuilder sb = new StringBuilder();
            for(int i = 0;i < length;i++) {
                // Each byte gives two upper-case hex characters, so {0xA1, 0x0B} becomes "A10B".
                sb.Append(String.Format("{0:X2}", data[offset + i]));
            }

            return sb.ToString();
        }

        /// <summary>
        /// 文字列をバイトストリームに変換する
        /// </summary>
        private void copyToHexText(string text, byte[] dest, int offset, int length) {
            for(int i = 0;i < length;i++) {
                // Each byte is parsed from two characters, so "A10B" gives 0xA1 and 0x0B.
                // Substring throws if the text is shorter than 2 × length.
                dest[offset + i] = System.Convert.ToByte(text.Substring(i * 2, 2), 16);
            }
        }

        private int GetTargetDeviceNo() {
            int sigNo = 0;
            for(int i = 0;i < parameterFile.SignatureSetting.Length;i++) {
                // Only DEVNAME has NULs trimmed, from both ends, and the result must match
                // targetDevice exactly; the first match wins, and no match gives 0.
                if(parameterFile.SignatureSetting[i].DEVNAME.Trim(new char[1]) == this.targetDevice) {
                    sigNo = i;
                    break;
                }
            }

            return sigNo;
        }
        #endregion
    }
}
