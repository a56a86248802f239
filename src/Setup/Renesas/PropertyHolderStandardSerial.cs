/*
 * Keeps the settings for a serial programming target as editable properties, loading them from a
 * Renesas parameter file (a table of device signatures plus voltage capabilities) and a setting
 * file, then writing them back. SetPropertyData stores both files and fills the private fields
 * straight from the setting file. A property grid then edits the values, and setters such as
 * TargetDevice, VolTageType and CommunicationType update dependent fields and show or hide related
 * rows through SetBrowsableProperty. ToByteArray copies every category back into the setting file,
 * recomputes the timing fields and serializes it. Nearly every member dereferences parameterFile
 * or settingFile, so SetPropertyData must run before anything else.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using Soldevan.StickWriter.ComponentModel;
using Soldevan.StickWriter.HexFileManagement;
using Soldevan.StickWriter.Setup.EnumType;

namespace Soldevan.StickWriter.Setup.Renesas
{
    ///-----------------------------------------------------------------------
    /// <summary>
    /// 字段：PropertyHolderStandardSerial
    /// 描述：用于处理标准串口类产品中界面信息与setting之间的交换
    /// </summary>
    ///-----------------------------------------------------------------------
    class PropertyHolderStandardSerial : PropertyHolder
    {
        #region 模式-波特率对应关系表

        // 模式1对应的波特率
        public static readonly int[] mode1StringTable = { 9600, 19200, 38400, 57600, 115200 };
        // 模式2对应的波特率
        public static readonly int[] mode2StringTable = { 230400, 460800 };
        // 模式3对应的波特率
        public static readonly int[] mode3StringTable = { 250000, 500000 };

        #endregion

        #region 构造方法
        #endregion 

        #region 字段

        ///------------------------------------
        /// Step 2<Setting File>
        ///------------------------------------
        private string settingFileName;
        /// <summary>
        /// Name of the parameter file, taken from the setting file's PfName on load and written
        /// back unchanged, because the grid shows it read-only.
        /// </summary>
        private string parameterFileName;

        ///-------------------------------------
        /// Step3 <Settings>
        ///-------------------------------------

        ///--------------
        /// Device
        ///--------------
        private string targetDevice;

        ///-------------------------
        /// Supply voltage type
        ///-------------------------
        private VolTageType volTageType;
        /// <summary>
        /// Only meaningful when the parameter file supports voltage sensing and the supply type is
        /// OutputTarget; otherwise it is hidden and ignored when saving.
        /// </summary>
        private YesNoType targetVoltageRange;

        ///-------------------------
        /// Communication type
        ///-------------------------
        private string communicationType;
        /// <summary>
        /// Held as text of the form "&lt;rate&gt; bps", for example "115200 bps".
        /// setSettingFileDataFromCommunicationCategory cuts the text at the first space to get the
        /// number, so the space must be present.
        /// </summary>
        public string speed;

        ///-----------------------
        /// Operation mode
        ///-----------------------
        private HexFileSaveSlotNo hexFileProgramFlash;
        /// <summary>
        /// Reset to HexFileSaveSlotNo.None and hidden whenever the selected device reports a data
        /// memory size of zero.
        /// </summary>
        private HexFileSaveSlotNo hexFileDataFlash;

        ///----------------------
        /// Security settings
        ///----------------------
        private SecurityID securityID;

        ///---------------
        /// Stand-alone
        ///---------------
        private StandAloneModeType standAloneModeType;
        /// <summary>
        /// Stored in the setting file's Count byte by casting the enum to its numeric value, and
        /// read back with the reverse cast.
        /// </summary>
        private EnableStateMode logRecord;

        ///---------------------------
        /// Reset time wait address
        ///---------------------------
        private string customResetTime;
        /// <summary>
        /// Reset and wait times are kept as decimal strings so the grid can edit them.
        /// checkCustomResetTime and checkCustomWaitTime limit them to 0–4000, and ToByteArray
        /// parses them with UInt32.Parse.
        /// </summary>
        private string customWaitTime;

        /// <summary>
        /// Backing field for Instance. It is created on the first read of Instance and the same
        /// object is reused afterwards.
        /// </summary>
        private static PropertyHolderStandardSerial instance;

        #endregion

        #region 属性

        // Settings file
        public PRMFileRenesas parameterFile = null;
        /// <summary>
        /// Both file references stay null until SetPropertyData runs. They also become null if that
        /// method is given files of another type, because it converts them with "as".
        /// </summary>
        public SETFileRenesas settingFile = null;

        /// ------------------------------------
        /// 界面属性
        /// ------------------------------------

        ///------------------------------------
        /// Step 2<Setting File>
        ///------------------------------------
        // Setting file
        [Category("Device")]
        [PropertyOrder(1)]
        [CategoryOrder(1)]
        public string SettingFileName
        {
            get { return settingFileName; }
            // The value is copied into settingFile.SfName by setSettingFileDataFromDeviceCategory
            // during ToByteArray.
            set { settingFileName = value; }
        }

        // Parameter file 
        [Category("Device")]
        [PropertyOrder(2)]
        [CategoryOrder(1)]
        [ReadOnly(true)]
        public string ParameterFileName
        {
            get { return this.parameterFileName; }
            // The ReadOnly attribute blocks editing only in the grid; code can still assign this
            // setter.
            set { this.parameterFileName = value; }
        }


        //-------------------------------------
        // Step3 <Settings>
        //-------------------------------------

        //----------------
        // Device
        //----------------
        [Category("Device")]
        [PropertyOrder(3)]
        [CategoryOrder(1)]
        [TypeConverter(typeof(TargetDeviceRenesasConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public string TargetDevice
        {
            get { return targetDevice; }
            set 
            {
                // Assigning here causes the data flash check below to look up the new name in the
                // signature table. RefreshProperties.All then makes the grid re-read every row, so
                // the change in visibility shows at once.
                targetDevice = value; 
                
                //change target device maybe relate other change
                if (IsDataFlush() == true)
                {
                    //data flash chage
                    SetBrowsableProperty("HexFileDataFlash", true);
                }
                else
                {
                    // The field is used instead of the property so that no other setter logic
                    // runs. A device without data flash therefore saves None as its data area.
                    hexFileDataFlash = HexFileSaveSlotNo.None;
                    SetBrowsableProperty("HexFileDataFlash", false);
                }
            }
        }

        //-------------------------
        // Supply voltage type
        //-------------------------
        [Category("VolTageType")]
        [PropertyOrder(1)]
        [CategoryOrder(2)]
        [TypeConverter(typeof(VolTageTypeConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public VolTageType VolTageType
        {
            get { return volTageType; }
            // After storing the new type, changeVoltageType decides whether TargetVoltageRange is
            // visible and resets it from the setting file's Vstf flag. This means any earlier
            // choice in that row is replaced.
            set { volTageType = value; changeVoltageType(); }
        }

        /// <summary>
        /// DefaultValue only tells the grid which value counts as the default for bolding and
        /// reset. It does not set the field, which gets its value from the setting file during
        /// loading.
        /// </summary>
        [Category("VolTageType")]
        [PropertyOrder(2)]
        [CategoryOrder(2)]
        [TypeConverter(typeof(YesNoTypeConverter))]
        [DefaultValue(YesNoType.No)]
        public YesNoType TargetVoltageRange
        {
            get { return targetVoltageRange; }
            set { targetVoltageRange = value; }
        }

        //-------------------------
        // Communication type
        //-------------------------
        [Category("CommunicationType")]
        [PropertyOrder(1)]
        [CategoryOrder(3)]
        [TypeConverter(typeof(CommunicationTypeConverter))]
        public string CommunicationType
        {
            get { return communicationType; }
            set 
            {
                // The mode string is stored before settingFile is read, so this setter throws if
                // SetPropertyData has not run yet.
                communicationType = value;
                // For each known mode, if the mode saved in the setting file matches the new
                // choice, the saved baud rate is reused. Otherwise the first rate of that mode's
                // table is used, for example "230400 bps" when switching to Mode2. Any other
                // string leaves speed unchanged.
                if (value == "Mode1")
                {
                    if (settingFile.Mode == FlowType.Mode1)
                    {
                        // Get speed again
                        speed = GetSpeedStringFromSettingFile();
                    }
                    else
                    {
                        // Default
                        speed = String.Format("{0,0:D} bps", mode1StringTable[0]);
                    }
                }
                else if (value == "Mode2")
                {
                    if (settingFile.Mode == FlowType.Mode2)
                    {
                        // Reads settingFile.Baudrate again, so returning to the saved mode
                        // restores the saved speed rather than a default.
                        speed = GetSpeedStringFromSettingFile();
                    }
                    else
                    {
                        speed = String.Format("{0,0:D} bps", mode2StringTable[0]);
                    }
                }
                else if (value == "Mode3")
                {
                    if (settingFile.Mode == FlowType.Mode3)
                    {
                        speed = GetSpeedStringFromSettingFile();
                    }
                    else
                    {
                        // Mode3 falls back to 250000 bps, the first entry of mode3StringTable.
                        speed = String.Format("{0,0:D} bps", mode3StringTable[0]);
                    }
                }
                else if (value == "GenericBoot")
                {
                    if (settingFile.Mode == FlowType.GenericBoot)
                    {
                        speed = GetSpeedStringFromSettingFile();
                    }
                    else
                    {
                        speed = String.Format("{0,0:D} bps", mode3StringTable[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Choices for this row come from SpeedTypeConverter. The assigned string is stored as
        /// given and is parsed only when ToByteArray runs.
        /// </summary>
        [Category("CommunicationType")]
        [PropertyOrder(2)]
        [CategoryOrder(3)]
        [TypeConverter(typeof(SpeedTypeConverter))]
        public string Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        //--------------------
        // Operation mode
        //--------------------
        [Category("OperationMode")]
        [PropertyOrder(1)]
        [CategoryOrder(4)]
        [TypeConverter(typeof(HexFileSaveSlotNoConverter))]
        public HexFileSaveSlotNo HexFileProgramFlash
        {
            // This slot is written into settingFile.ProgramArea when saving. Unlike the data flash
            // slot, it never changes with the device.
            get { return hexFileProgramFlash; }
            set { hexFileProgramFlash = value; }
        }

        [Category("OperationMode")]
        [PropertyOrder(2)]
        [CategoryOrder(4)]
        [TypeConverter(typeof(HexFileSaveSlotNoConverter))]
        public HexFileSaveSlotNo HexFileDataFlash
        {
            get { return hexFileDataFlash; }
            set { hexFileDataFlash = value; }
        }

        //-----------------------
        // Security settings
        //-----------------------
        [Category("SecuritySettings")]
        [PropertyOrder(1)]
        [CategoryOrder(5)]
        [TypeConverter(typeof(SecurityIDConverter))]
        public SecurityID SecurityID
        {
            // On load, this object is built from the raw ID bytes in the setting file. On save,
            // its DataCheckID strings are parsed back as hexadecimal bytes.
            get { return securityID; }
            set { securityID = value; }
        }

        [Category("StandAloneModeType")]
        [PropertyOrder(1)]
        [CategoryOrder(9)]
        [TypeConverter(typeof(StandAloneModeTypeConverter))]
        public StandAloneModeType StandAloneModeType
        {
            // The choices offered come from GetStandardAloneModeCollection, which depends on the
            // concrete type of the parameter file.
            get { return standAloneModeType; }
            set { standAloneModeType = value; }
        }

        [Category("StandAloneModeType")]
        [PropertyOrder(2)]
        [CategoryOrder(9)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode LogRecord
        {
            // Saved as a byte through a cast, so the enum's numeric values must fit in a byte.
            get { return logRecord;  }
            set { logRecord = value; }
        }       

        //----------------------------
        // Custom Reset time wait time
        //----------------------------
        [Category("CustomWaitTime")]
        [PropertyOrder(1)]
        [CategoryOrder(10)]
        [TypeConverter(typeof(CustomResetTimeConverter))]
        public string CustomResetTime
        {
            // No range check is done here; callers are expected to call checkCustomResetTime
            // before ToByteArray parses this value.
            get { return customResetTime; }
            set { customResetTime = value; }
        }

        [Category("CustomWaitTime")]
        [PropertyOrder(2)]
        [CategoryOrder(10)]
        [TypeConverter(typeof(CustomWaitTimeConverter))]
        public string CustomWaitTime
        {
            // Like the reset time, this is parsed with UInt32.Parse when saving, so a non-numeric
            // value makes ToByteArray throw FormatException.
            get { return customWaitTime; }
            set { customWaitTime = value; }
        }

        ///--------------
        // Instance
        ///--------------
        [Browsable(false)]
        public static PropertyHolderStandardSerial Instance
        {
            get
            {
                if (instance == null)
                {
                    // Created without any files; SetPropertyData must be called on it before its
                    // properties are used.
                    instance = new PropertyHolderStandardSerial();
                }

                return instance;
            }
        }

        [Browsable(false)]
        public override bool IsPropertyCALVILOR
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        [Browsable(false)]
        public override AbstractParameterFile PRMFile
        {
            // Returns the same object as the public parameterFile field, typed as the abstract
            // base for callers.
            get { return parameterFile; }
        }

        [Browsable(false)]
        public override SETFile SETFile
        {
            // Returns the public settingFile field, which is null until SetPropertyData has stored
            // a Renesas setting file.
            get { return settingFile; }
        }
        #endregion

        #region 外部方法
        #endregion

        #region 内部方法


        /// <summary>
        /// Initialize Device category from setting file
        /// </summary>
        private void initializeDeviceCategoryFromSettingFile()
        {
            try
            {
                // The names come straight from the setting file, and the device name is looked up
                // at the signature index stored there.
                settingFileName = settingFile.SfName;
                parameterFileName = settingFile.PfName;
                // Device names in the signature table are padded with NUL characters, which
                // Trim('\0') removes. The assignment goes through the TargetDevice property so
                // that data flash visibility is updated as part of loading.
                TargetDevice = parameterFile.Signature[settingFile.SigNo].DeviceName.Trim('\0');
            }
            catch (Exception ex)
            {
                // An exception whose exact type is Exception or SystemException is rethrown
                // unchanged. Any other type, such as an index or null reference error from the
                // lookups above, is wrapped in InvalidOperationException with the original kept as
                // the inner exception.
                if ((ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException)))
                {
                    throw;
                }

                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }

        /// <summary>
        /// Initialize voltage 
        /// </summary>
        private void initializeSupplyVoltage()
        {
            try
            {
                // The field is set directly, so the VolTageType setter and its changeVoltageType
                // call do not run. The block below does the same visibility update inline.
                volTageType = settingFile.Vdd;

                // TargetVoltageRange is shown only when the parameter file supports voltage
                // sensing and the supply comes from the target. Its value then mirrors the setting
                // file's Vstf flag: Support gives Yes, anything else gives No.
                if (parameterFile.VST == FunctionSupportState.Support)
                {
                    if (VolTageType == VolTageType.OutputTarget)
                    {
                        SetBrowsableProperty("TargetVoltageRange", true);
                        if (settingFile.Vstf == FunctionSupportState.Support)                        
                            TargetVoltageRange = YesNoType.Yes;                        
                        else                                            
                            TargetVoltageRange = YesNoType.No;                        
                    }
                    else
                    {
                        SetBrowsableProperty("TargetVoltageRange", false);
                    }
                }
                else
                {
                    // Without voltage sensing support the row stays hidden whatever the supply
                    // type is.
                    SetBrowsableProperty("TargetVoltageRange", false);
                }
            }
            catch (Exception ex)
            {
                if ((ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException)))
                {
                    throw;
                }

                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }

        /// <summary>
        /// change voltage type 
        /// </summary>
        private void changeVoltageType()
        {
            try
            {
                // Runs after every VolTageType assignment and repeats the loading logic. Switching
                // back to OutputTarget therefore resets TargetVoltageRange from settingFile.Vstf
                // rather than keeping the last edited value.
                if (parameterFile.VST == FunctionSupportState.Support)
                {
                    if (VolTageType == VolTageType.OutputTarget)
                    {
                        SetBrowsableProperty("TargetVoltageRange", true);
                        if (settingFile.Vstf == FunctionSupportState.Support)
                            TargetVoltageRange = YesNoType.Yes;
                        else
                            TargetVoltageRange = YesNoType.No;
                    }
                    else
                    {
                        SetBrowsableProperty("TargetVoltageRange", false);
                    }
                }
                else
                {
                    SetBrowsableProperty("TargetVoltageRange", false);
                }
            }
            catch (Exception ex)
            {
                // Same rethrow-or-wrap handling as the initialization methods, so a missing
                // parameter or setting file shows up as InvalidOperationException.
                if ((ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException)))
                {
                    throw;
                }

                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }

        #endregion

        #region abstract方法重写

        ///--------------------
        /// BootBlockEnd
        ///--------------------
        public override ReadOnlyCollection<string> GetBootBlockEndCollection(int step)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        ///--------------------
        /// SCK item
        ///--------------------
        public override ReadOnlyCollection<string> GetSckItemCollection()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Getstandard alone mode collection
        /// </summary>        
        public override ReadOnlyCollection<StandAloneModeType> GetStandardAloneModeCollection()
        {
            // The mode list is chosen by the runtime type of the parameter file: the standard
            // serial and generic boot types both get five modes, and any other type gets only
            // NoOperation.
            List<StandAloneModeType> dataSource = new List<StandAloneModeType>();
            if (PRMFile is PRMFileStandardSerial)
            {
                dataSource.Add(Soldevan.StickWriter.Setup.StandAloneModeType.EPV);
                dataSource.Add(Soldevan.StickWriter.Setup.StandAloneModeType.VerifyOnly);
                dataSource.Add(Soldevan.StickWriter.Setup.StandAloneModeType.EraseOnly);
                dataSource.Add(Soldevan.StickWriter.Setup.StandAloneModeType.BlankCheckOnly);
                dataSource.Add(Soldevan.StickWriter.Setup.StandAloneModeType.NoOperation);
            }
            else if (PRMFile is PRMFileGenericBoot)
            {
                dataSource.Add(Soldevan.StickWriter.Setup.StandAloneModeType.EPV);
                dataSource.Add(Soldevan.StickWriter.Setup.StandAloneModeType.VerifyOnly);
                dataSource.Add(Soldevan.StickWriter.Setup.StandAloneModeType.EraseOnly);
                dataSource.Add(Soldevan.StickWriter.Setup.StandAloneModeType.BlankCheckOnly);
                dataSource.Add(Soldevan.StickWriter.Setup.StandAloneModeType.NoOperation);
            }
            else
            {
                dataSource.Add(Soldevan.StickWriter.Setup.StandAloneModeType.NoOperation);
            }

            // Wrapped as read-only so callers cannot change the list they are given.
            return new ReadOnlyCollection<StandAloneModeType>(dataSource);
        }

        ///-------------------------
        /// Uart item
        ///-------------------------
        public override ReadOnlyCollection<string> GetUartItemCollection()
        {
            // Rates are offered only when the manufacturer type is RenesasR8C. For any other
            // manufacturer the returned collection is empty.
            List<string> dataSource = new List<string>();
            if (SetupInfoFactroty.Instance.ManufactureType == ManufactureType.RenesasR8C)
            {
                if (CommunicationType == "Mode1")
                {
                    // Mode1 offers only the five base rates, from 9600 to 115200 bps.
                    foreach (int i in mode1StringTable)
                    {
                        dataSource.Add(String.Format("{0,0:D} bps", i));
                    }
                }
                else if (CommunicationType == "Mode2")
                {
                    // Mode2 offers the five base rates followed by 230400 and 460800 bps, seven
                    // entries in all.
                    foreach (int i in mode1StringTable)
                    {
                        dataSource.Add(String.Format("{0,0:D} bps", i));
                    }

                    foreach (int i in mode2StringTable)
                    {
                        dataSource.Add(String.Format("{0,0:D} bps", i));
                    }
                }
                else if (CommunicationType == "Mode3")
                {
                    // Mode3 offers the five base rates followed by 250000 and 500000 bps, seven
                    // entries in all.
                    foreach (int i in mode1StringTable)
                    {
                        dataSource.Add(String.Format("{0,0:D} bps", i));
                    }
                    foreach (int i in mode3StringTable)
                    {
                        dataSource.Add(String.Format("{0,0:D} bps", i));
                    }
                }
                else if (CommunicationType == "Generic Boot")
                {
                    foreach (int i in mode1StringTable)
                    {
                        dataSource.Add(String.Format("{0,0:D} bps", i));
                    }
                    foreach (int i in mode3StringTable)
                    {
                        dataSource.Add(String.Format("{0,0:D} bps", i));
                    }
                }
            }

            return new ReadOnlyCollection<string>(dataSource);
        }


        /// <summary>
        /// 获取电压选项
        /// </summary>
        /// <returns></returns>
        public override ReadOnlyCollection<VolTageType> GetVoltageCollection()
        {
            List<VolTageType> dataSource = new List<VolTageType>();
            // If the device's maximum VDD byte equals the numeric value of Output33V, the 5 V
            // option is left out. Any other value lists all three supply choices.
            if (parameterFile.VddMax == Convert.ToByte(VolTageType.Output33V))
            {
                dataSource.Add(VolTageType.OutputTarget);
                dataSource.Add(VolTageType.Output33V);
            }
            else
            {
                dataSource.Add(VolTageType.OutputTarget);
                dataSource.Add(VolTageType.Output33V);
                dataSource.Add(VolTageType.Output5V);
            }

            // Building the list also refreshes TargetVoltageRange's visibility and value from the
            // current supply type, with the same rules as changeVoltageType.
            if (parameterFile.VST == FunctionSupportState.Support)
            {
                if (VolTageType == VolTageType.OutputTarget)
                {
                    SetBrowsableProperty("TargetVoltageRange", true);
                    if (settingFile.Vstf == FunctionSupportState.Support)
                        TargetVoltageRange = YesNoType.Yes;
                    else
                        TargetVoltageRange = YesNoType.No;
                }
                else
                {
                    SetBrowsableProperty("TargetVoltageRange", false);
                }
            }
            else
            {
                SetBrowsableProperty("TargetVoltageRange", false);
            }


            return new ReadOnlyCollection<VolTageType>(dataSource);
        }

        /// <summary>
        /// 获取当前配置的sig的序号
        /// </summary>
        /// <returns></returns>
        public override byte GetNowSigNo()
        {
            // Returns the index of the first signature whose trimmed name equals targetDevice. The
            // loop counter is a byte, so it assumes the table has fewer than 256 entries.
            for (byte i = 0; i < parameterFile.Signature.Length; i++)
            {
                if(parameterFile.Signature[i].DeviceName.Trim('\0') == targetDevice)
                {
                    return i;
                }
            }

            // 255 means that no signature matched the current device name.
            return 255;
        }

        /// <summary>
        /// set data form PRM file and SET file
        /// </summary>
        /// <param name="prmFile"></param>
        /// <param name="setFile"></param>
        public override void SetPropertyData(Setup.AbstractParameterFile prmFile, SETFile setFile)
        {
            // Both files are converted with "as", so a file of another type is stored as null.
            // referenceSettingFile then fails on the first dereference.
            parameterFile = prmFile as PRMFileRenesas;
            settingFile = setFile as SETFileRenesas;

            //by setting file initialize setting
            referenceSettingFile();
        }

        /// <summary>
        /// Check custom reset time setting
        /// </summary>
        /// <returns></returns>
        public override bool checkCustomResetTime()
        {
            // TryParse returns false for null, empty, negative or non-numeric text and for values
            // above UInt32.MaxValue. For example, "-5" and "abc" are rejected, while "4000" passes
            // and "4001" fails the upper bound.
            uint time;
            if (false == UInt32.TryParse(CustomResetTime, out time))
            {
                return false;
            }

            if(time > 4000)
            {
                return false;
            }

            if(time < 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check custom wait time
        /// </summary>
        /// <returns></returns>
        public override bool checkCustomWaitTime()
        {
            // Same rule as the reset time: an unsigned decimal value from 0 to 4000 inclusive.
            uint time;
            if (false == UInt32.TryParse(CustomWaitTime, out time))
            {
                return false;
            }

            if (time > 4000)
            {
                return false;
            }

            if (time < 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// get communication type string store in setting file
        /// </summary>
        /// <returns></returns>
        public string GetCommunicationTypeStringFromSettingFile()
        {
            string speed = string.Empty;

            if(SetupInfoFactroty.Instance.ManufactureType == ManufactureType.RenesasR8C)
            {
                // The stored FlowType value minus 17 gives a zero-based offset, which is then
                // shown one-based. For example, a stored value of 18 gives n = 1 and the text
                // "Mode2".
                int n = (int)settingFile.Mode - 17;
                speed = String.Format("Mode{0,1:D}", n + 1);
            }
            else if (SetupInfoFactroty.Instance.ManufactureType == ManufactureType.RenesasGenericBoot)
            {
                // Enum ToString returns the member name, here "GenericBoot", which is the same
                // text the CommunicationType setter compares against.
                speed = FlowType.GenericBoot.ToString();
            }
            
            // Manufacturer types other than R8C and GenericBoot get an empty string.
            return speed;
        }

        /// <summary>
        /// get speed string store in setting file
        /// </summary>
        /// <returns></returns>
        public string GetSpeedStringFromSettingFile()
        {
            string speed = string.Empty;

            // only R8C and Generic boot
            if ((SetupInfoFactroty.Instance.ManufactureType == ManufactureType.RenesasR8C)||
                (SetupInfoFactroty.Instance.ManufactureType == ManufactureType.RenesasGenericBoot))
            {
                // The stored baud rate is formatted the same way as the table entries, for example
                // 38400 becomes "38400 bps", so it matches an item in the speed list.
                speed = String.Format("{0,0:D} bps", settingFile.Baudrate);
            }
            

            return speed;
        }

        /// <summary>
        /// Boolean judge that target device is or not data flush
        /// </summary>
        /// <returns></returns>
        public bool IsDataFlush()
        {
            // A device counts as having data flash when its signature reports a data memory size
            // above zero.
            if (parameterFile.Signature[GetTargetDeviceNo()].DMEMSIZE > 0)
                return true;
            else
                return false;
        }

        public int GetTargetDeviceNo()
        {
            // If no signature matches, index 0 is returned, so IsDataFlush falls back to the first
            // device in the table. When names are duplicated, the first match wins.
            int i_DeviceIndex = 0;

            for (int i = 0; i < parameterFile.Signature.Length; i++)
            {
                if (parameterFile.Signature[i].DeviceName.Trim('\0') == targetDevice)
                {
                    i_DeviceIndex = i;

                    //get parameter end
                    break;
                }
            }

            return i_DeviceIndex;
        }

        /// <summary>
        /// reference to setting file
        /// </summary>
        private void referenceSettingFile()
        {
            ///-------------------------------
            /// Setting file category refer 
            ///--------------------------------            
            //getting device category
            initializeDeviceCategoryFromSettingFile();

            //getting power category
            initializeSupplyVoltage();

            //getting communcation category
            communicationType = GetCommunicationTypeStringFromSettingFile();
            // Communication and speed fields are set directly, so the CommunicationType setter's
            // default-speed logic does not run during loading.
            speed = GetSpeedStringFromSettingFile();

            //getting operation setting
            hexFileProgramFlash = settingFile.ProgramArea;
            // The saved data flash slot is kept only if the selected device has data flash;
            // otherwise it is forced to None and the row is hidden.
            if (IsDataFlush() == true)
            {
                hexFileDataFlash = settingFile.DataArea;
                SetBrowsableProperty("HexFileDataFlash", true);
            }
            else
            {
                hexFileDataFlash = HexFileSaveSlotNo.None;
                SetBrowsableProperty("HexFileDataFlash",false);
            }

            //getting ID
            securityID = new SecurityID(settingFile.Id);

            //getting other setting
            standAloneModeType = settingFile.Standalone;
            // Converts the stored count byte straight to the enum without checking the range.
            logRecord = (EnableStateMode)settingFile.Count;

            //custom wait time setting
            customResetTime = settingFile.RTime.ToString();
            // Both times are turned into decimal strings so the grid can edit them; ToByteArray
            // parses them back.
            customWaitTime = settingFile.RdTime.ToString();
        }
        /// <summary>
        /// Setting file data from DEVICE Category
        /// </summary>
        private void setSettingFileDataFromDeviceCategory()
        {
            settingFile.SfName = settingFileName;
            settingFile.PfName = parameterFileName;
            // The loop has no break, so with duplicate names the last matching signature supplies
            // the values. If no name matches, only the two file names above are written and the
            // device fields keep their earlier contents.
            for (int i = 0; i < parameterFile.Signature.Length; i++)
            {
                if (parameterFile.Signature[i].DeviceName.Trim('\0') == targetDevice)
                {
                    // The untrimmed name, padding included, is written back, so the stored name
                    // keeps the parameter file's fixed-width layout.
                    settingFile.DeviceName = parameterFile.Signature[i].DeviceName;
                    settingFile.ProgramMemorySize = parameterFile.Signature[i].PMEMSIZE;
                    settingFile.ProgramStartAddress = parameterFile.Signature[i].PSADD;
                    settingFile.ProgramEndAddress = parameterFile.Signature[i].PEADD;
                    settingFile.DataMemorySize = parameterFile.Signature[i].DMEMSIZE;
                    settingFile.DataStartAddress = parameterFile.Signature[i].DSADD;
                    settingFile.DataEndAddress = parameterFile.Signature[i].DEADD;
                    settingFile.IdAddress = parameterFile.Signature[i].IDADD;
                    // The matching index is stored as a byte;
                    // initializeDeviceCategoryFromSettingFile uses it to find the device again on
                    // the next load.
                    settingFile.SigNo = (byte)i;
                }
            }
        }

        /// <summary>
        /// Setting file data form power category
        /// </summary>
        private void setSettingFileDataFromSupplyVoltageCategory()
        {
            settingFile.Vdd = volTageType;
            // The sensing capability is copied from the parameter file so the setting file always
            // matches the loaded device family.
            settingFile.Vst = parameterFile.VST;

            if (parameterFile.VST == FunctionSupportState.Support)
            {
                // With sensing supported, a 5 V supply always sets Vstf to Support and 3.3 V
                // always sets it to NotSupport. Only the target-supplied case follows the user's
                // TargetVoltageRange choice.
                if (volTageType == VolTageType.Output5V)
                {
                    settingFile.Vstf = FunctionSupportState.Support;
                }
                else if (volTageType == VolTageType.Output33V)
                {
                    settingFile.Vstf = FunctionSupportState.NotSupport;
                }
                else
                {
                    if (targetVoltageRange == YesNoType.Yes)
                        settingFile.Vstf = FunctionSupportState.Support;
                    else
                        settingFile.Vstf = FunctionSupportState.NotSupport;
                }
            }
            else
            {
                // Without sensing support, Vstf is always NotSupport, whatever the supply type.
                settingFile.Vstf = FunctionSupportState.NotSupport;
            }
        }

        /// <summary>
        /// Setting file data from communication category
        /// </summary>
        private void setSettingFileDataFromCommunicationCategory()
        {
            //R8C mode
            if (SetupInfoFactroty.Instance.ManufactureType == ManufactureType.RenesasR8C)
            {
                // Applies only for R8C. Any string other than "Mode1" or "Mode2" is saved as
                // Mode3.
                if (communicationType == "Mode1")
                {
                    settingFile.Mode = FlowType.Mode1;
                }
                else if (communicationType == "Mode2")
                {
                    settingFile.Mode = FlowType.Mode2;
                }
                else
                {
                    settingFile.Mode = FlowType.Mode3;
                }
            }
            

            //Baud rate                     
            if (SetupInfoFactroty.Instance.ManufactureType == ManufactureType.RenesasR8C)
            {
                // Extracts the number before the first space: "115200 bps" has its space at index
                // 6, which gives "115200" and then 115200.
                int i_index = speed.IndexOf(' ');
                string s_speed = speed.Substring(0, i_index);
                settingFile.Baudrate = UInt32.Parse(s_speed);
            }
        }

        /// <summary>
        /// Setting file data from operation mode category
        /// </summary>
        private void setSettingFileDataFromOperationModeCategory()
        {
            // Both hex slots are copied unchanged. The data slot is already None for devices
            // without data flash.
            settingFile.ProgramArea = hexFileProgramFlash;
            settingFile.DataArea = hexFileDataFlash;
        }

        /// <summary>
        /// Setting file data from security setting category
        /// </summary>
        private void setSettingFileDataFromSecuritySettingsCategory()
        {
            for (int i = 0; i < settingFile.Id.Length; i++)
            {
                // Each ID string is parsed as hexadecimal, for example "A5" becomes 0xA5. Text
                // that is not hex throws FormatException, and DataCheckID needs at least as many
                // entries as settingFile.Id.
                settingFile.Id[i] = Convert.ToByte(securityID.DataCheckID[i], 16);
            }
        }

        /// <summary>
        /// Setting file data from std-alone mode category
        /// </summary>
        private void setSettingFileDataFromStandAloneCategory()
        {
            settingFile.Standalone = standAloneModeType;
            // The enum is cast back to a byte, reversing the conversion done on load.
            settingFile.Count = (byte)logRecord;
        }

        /// <summary>
        /// Setting file data from custom reset time category
        /// </summary>
        private void setSettingFileDataFromCustomResetTimeCategory()
        {
            // Both parse calls throw on empty or non-numeric text, which stops ToByteArray before
            // any serialization.
            settingFile.RTime = UInt32.Parse(customResetTime);
            settingFile.RdTime = UInt32.Parse(customWaitTime);
        }


        #endregion

        #region interface方法实现
        /// <summary>
        /// Property holder to byte array method
        /// </summary>
        /// <returns></returns>
        public override byte[] ToByteArray()
        {
            byte[] byteArray = new byte[0x4000];

            //-----------------------------------------
            // Setting file data refer to user setting
            //-----------------------------------------
            
            setSettingFileDataFromDeviceCategory();
            // Each category is copied back in turn. The device category runs first, so the
            // signature fields and SigNo match the chosen device before the later steps.
            setSettingFileDataFromSupplyVoltageCategory();
            setSettingFileDataFromCommunicationCategory();
            setSettingFileDataFromOperationModeCategory();
            setSettingFileDataFromSecuritySettingsCategory();
            setSettingFileDataFromStandAloneCategory();
            setSettingFileDataFromCustomResetTimeCategory();
            // ORing with 0x100 sets bit 8 of the version while keeping the low byte of
            // SETFile.SFVer.
            settingFile.SettingFileVersion = (UInt16)(0x100 | SETFile.SFVer);

            //-----------------------------------------------------
            //clear struct check crc
            //-----------------------------------------------------
            settingFile.SCrc = 0;

            //---------------------------------
            //edit user wait time data
            //---------------------------------
            Sg2Time sg2Time = new Sg2Time();
            // Slot 0 holds the reset time and slot 1 holds the wait time. Each becomes a 4-byte
            // Sg2Time encoding at offsets 0 and 4 of the 8-byte buffer.
            uint[] calcTime = new uint[2];            
            byte[] temp = new byte[8];
            calcTime[0] = UInt32.Parse(customResetTime);
            calcTime[1] = UInt32.Parse(customWaitTime);

            for (int i = 0; i < calcTime.Length; i++)
            {
                // The same Sg2Time object is filled again for each time, and its bytes are copied
                // into the buffer before the next pass overwrites it.
                Sg2Time.GetSg2TimeValue(calcTime[i], sg2Time);
                Array.Copy(Sg2Time.ToByteArray(sg2Time),0,temp,i * 4,4);
            }
            // BitConverter reads the bytes in the machine's byte order, so the packed reset
            // encoding becomes RTimeT and the packed wait encoding becomes RdTimeT.
            settingFile.RTimeT = BitConverter.ToUInt32(temp, 0);
            settingFile.RdTimeT = BitConverter.ToUInt32(temp, 4);

            //---------------------------------
            //edit twm (twm = twm + value)
            //---------------------------------
            settingFile.ParameterBlockTwm[0] = parameterFile.ParameterBlockTwm[0] + UInt32.Parse(customResetTime);
            // Each twm value is the parameter file's base value plus the custom time, for example
            // a base of 100 plus a wait time of 50 gives 150. The base comes from parameterFile,
            // so saving twice does not add the time twice.
            settingFile.ParameterBlockTwm[1] = parameterFile.ParameterBlockTwm[1] + UInt32.Parse(customWaitTime);

            //-----------------------------------------
            // Setting file convert to byte array
            //-----------------------------------------
            byteArray = settingFile.ToByteArray();

            // The result is whatever the setting file's serializer produces after all the fields
            // above have been updated.
            return byteArray;
        }


        // get flowtype
        public override FlowType GetFlowType()
        {
            // Any string other than "Mode1" or "Mode2", including an empty one, maps to Mode3, the
            // same as the save logic for R8C.
            if (communicationType == "Mode1")
            {
                return FlowType.Mode1;
            }
            else
            {
                if (communicationType == "Mode2")
                {
                    return FlowType.Mode2;
                }
                else
                {
                    return FlowType.Mode3;
                }
            }
        }
        #endregion
    }

    
}
