/*
 * Loads a device parameter file and a setting file into one shared set of editable properties,
 * grouped by category for a property grid, and writes the edited values back into the setting file
 * as bytes. SetPropertyData must run first. It stores both files and calls referenceSettingFile,
 * which initializes each category in a fixed order because later steps read TargetDevice, the
 * communication mode and the supply oscillator set by earlier ones. Edits to TargetDevice or
 * CommunicationType raise private events, and their handlers re-derive the values that depend on
 * them. ToByteArray clears most setting-file fields, refills them from the properties and the
 * parameter file, and returns the serialized setting file.
 */
namespace Soldevan.StickWriter.Setup
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;

    using Soldevan.StickWriter.ComponentModel;    
    using Soldevan.StickWriter.HexFileManagement;
    using Soldevan.StickWriter.Messaging;   

    internal class PropertyHolderCalvilorFlowE : PropertyHolder
    {
        /// <summary>
        /// Serial clock rates in Hz, paired by index with sckStringTable. GetSckItemCollection
        /// keeps each rate that lies within SckMin..SckMax and returns the matching label. For
        /// example, SckMax 2000000 and SckMin 125000 yield "2 MHz", "1 MHz", "500 KHz", "250 KHz"
        /// and "125 KHz".
        /// </summary>
        private static readonly int[] sckTable = new int[] { 8000000, 4000000, 2000000, 1000000, 500000, 250000, 125000, 80000, 40000, 4000 };
        /// <summary>
        /// Must stay index-aligned with sckTable; both hold ten entries, so adding a rate means
        /// adding its label at the same position.
        /// </summary>
        public static readonly string[] sckStringTable = new string[] { "8 MHz", "4 MHz", "2 MHz", "1 MHz", "500 KHz", "250 KHz", "125 KHz", "80 KHz", "40 KHz", "4 KHz", };
        /// <summary>
        /// Ordered from fastest to slowest. GetUartItemCollection depends on that order: the
        /// position of BpsMax is the upper bound of the range it emits, and the position of BpsMin
        /// is the lower bound.
        /// </summary>
        public static readonly int[] baudrateTable = new int[] { 500000, 115200, 9600 };
        /// <summary>
        /// Factor between the millisecond text kept in CustomResetTime/CustomWaitTime and the
        /// microsecond values RTime/RdTime in the setting file, e.g. "5" ms becomes 5000.
        /// </summary>
        private static readonly ushort RESET_TIME_MICROSEC_UNIT = 1000;

        /// <summary>
        /// Composite format for baud items; 115200 formats as "115200 bps". D1 only sets a minimum
        /// of one digit, so no padding is added.
        /// </summary>
        public static readonly string BaudRateUnitString = "{0:D1} bps";

        // Information of specific to F-Type
        // PLLVSE table
        private static readonly string[] pClockStringTable = new string[] { "HEAPCLK", "HEAPCLK/2", "HEAPCLK/4", };
        public static readonly string[] cClockStringTable = new string[] { "64 MHz", "80 MHz", };


        // Information of Option byte.
        public static readonly int OPTION_BYTE_NUM = 9;
        public static readonly int OPTION_BYTE_LENGTH = 4;


        #region Fields

        #region Category: TargetDevice
        /// <summary>
        /// Shown as SettingFileName. ToByteArray pads or truncates it to SET_FILENAME_MAXLEN
        /// characters for SfName.
        /// </summary>
        private string settingFileName;
        private string parameterFileName;

        /// <summary>
        /// Device name that is matched against SignatureSetting[].DEVNAME, with trailing NULs
        /// trimmed on both sides, to find the signature index in GetBootBlockEndCollection,
        /// GetNowSigNo, GetSigNo and changeTarget.
        /// </summary>
        private string targetDevice;
        #endregion

        #region Category: VolTageType 
        private VolTageType volTageType;
        #endregion

        #region Category: CommunicationType
        /// <summary>
        /// Holds the raw CSTRING from the parameter file after loading, but a NUL-trimmed value
        /// after an edit through the setter. Every comparison therefore trims both sides.
        /// </summary>
        private string communicationType;

        /// <summary>
        /// Display text taken from the SCK or UART display collection. ToByteArray turns it back
        /// into a number with ConvertTo of whichever helper matches the current CMOD.
        /// </summary>
        public string speed;

        #endregion

        #region Category: SupplyOscllatorProperty
        /// <summary>
        /// Created anew in referenceSettingFile on each load; its OnTagetChanged event is wired to
        /// supplyOscllator_OnTagetChanged, which recomputes SupplyClock.
        /// </summary>
        private SupplyOscllator supplyOscllator;
        #endregion
   
        #region Category : OperationMode
        /// <summary>
        /// Built from the first ID_NUM bytes of settingFile.OcdID; ToByteArray reads DataCheckID
        /// back as two-digit hex strings.
        /// </summary>
        private OcdIDCalvilorNewFlow ocdId;
        #endregion

        #region Category : OptionByte
        /// <summary>
        /// Each option byte is kept as eight uppercase hex digits. The setters accept only text
        /// that checkOptionByteValue approves, and ToByteArray parses these strings back with base
        /// 16.
        /// </summary>
        private string optionByte0;
        private string optionByte1;
        private string optionByte2;
        private string optionByte3;
        private string optionByte4;
        private string optionByte5;
        private string optionByte6;
        private string optionByte7;
        private string optionByte8;
        #endregion

        #region Category : CommandOptions
        /// <summary>
        /// Each field mirrors one bit of settingFile.Co: it is decoded in initializeCommandOptions
        /// and re-encoded in ToByteArray.
        /// </summary>
        private EnableStateMode blankCheckBeforeErase;
        private EnableStateMode readVerifyAfterProgram;
        private EnableStateMode securityFlagSetAfterProgram;
        private EnableStateMode checksumAfterProgram;
        private EnableStateMode optionByteSetAfterProgram;
        private EnableStateMode ocdIdSetAfterProgram;
        #endregion

        /// <summary>
        /// Copied from and back to settingFile.HexFileProgSlotType without conversion.
        /// </summary>
        private HexFileSaveSlotNoCALVILOR hexFileSlotType;

        /// <summary>
        /// Stays null until referenceSettingFile creates it; changeTarget returns at once while it
        /// is null.
        /// </summary>
        private OperationMode operationMode;

        #region Category : SecurityFlagSetting
        /// <summary>
        /// Positive-logic view of securityFlag bits: Enable means the bit is set. ToByteArray ORs
        /// them together and then inverts the byte before storing it.
        /// </summary>
        private EnableStateMode chipEraseDisabled;
        private EnableStateMode blockEraseDisabled;
        private EnableStateMode programDisabled;
        private EnableStateMode readDisabled;
        private EnableStateMode bootBlockClusterReprogrammingDisabled;
        #endregion

        /// <summary>
        /// Reset vector as six hex digits; ToByteArray splits it into the three bytes of
        /// settingFile.Rs.
        /// </summary>
        private string resetVector;
        /// <summary>
        /// Normally one entry of GetBootBlockEndCollection(1); ToByteArray maps it back to its
        /// index in that list for BootBlockCluster.
        /// </summary>
        private string bootBlockEnd;
        private FSBlock fSBlock;
        private FlashShieldWindow flashShieldWindowBlock;

        /// <summary>
        /// Copied from settingFile.Sa on load and written back to Sa unchanged.
        /// </summary>
        private StandAloneModeType standAloneModeType;
        /// <summary>
        /// Loaded from settingFile.Count by casting and stored back into Count as a byte.
        /// </summary>
        private EnableStateMode logRecord;

        /// <summary>
        /// Reset time in whole milliseconds as decimal text; checkCustomResetTime accepts
        /// 0..4000000 and ToByteArray multiplies it by RESET_TIME_MICROSEC_UNIT.
        /// </summary>
        private string customResetTime;
        /// <summary>
        /// Standby wait time in milliseconds as decimal text, converted the same way as
        /// customResetTime into RdTime.
        /// </summary>
        private string customWaitTime;

        #endregion
        
        /// <summary>
        /// Backing field for the lazily created shared object returned by Instance.
        /// </summary>
        private static PropertyHolderCalvilorFlowE instance = null;

        /// <summary>
        /// Assigned by SetPropertyData; most methods index its tables directly, so calling them
        /// before that throws NullReferenceException.
        /// </summary>
        public PRMFileCalvilorNewFlow parameterFile;
        /// <summary>
        /// ToByteArray writes every field into this object in place before serializing it, so the
        /// loaded file is changed as well.
        /// </summary>
        public SettingFileFlowE settingFile;

        /// <summary>
        /// Security flags in positive logic: new setting files are taken as stored, while older
        /// files are bitwise inverted on load. The is... helpers read this field.
        /// </summary>
        private SecurityFlagSettingCalvilorNewFlow securityFlag;

        /// <summary>
        /// Replaced with a fresh object on every load, before the communication settings are read.
        /// </summary>
        private SerialClockSpeedInformation sckInformation;
        /// <summary>
        /// Replaced with a fresh object on every load, before the communication settings are read.
        /// </summary>
        private UniversalAsynchronousReceiverTransmitterInformation uartInformation;

        /// <summary>
        /// Private, so the only way to obtain an object is the Instance property.
        /// </summary>
        private PropertyHolderCalvilorFlowE()
            : base()
        {
        }

        /// <summary>
        /// Copies the two file names and sets TargetDevice from the signature at SigNo. Going
        /// through the property raises OnTargetDeviceChanged, but changeTarget returns at once
        /// while operationMode is still null, as on a first load, because operationMode is created
        /// later in referenceSettingFile.
        /// </summary>
        private void initializeDeviceCategoryFromSettingFile()
        {
            try
            {
                this.settingFileName = this.settingFile.SfName;
                this.parameterFileName = this.settingFile.PfName;
                this.TargetDevice = this.parameterFile.SignatureSetting[this.settingFile.SigNo].DEVNAME;
            }
            catch (Exception ex)
            {
                // Exceptions of exactly Exception or SystemException are rethrown unchanged. Every
                // other type, including subclasses such as IndexOutOfRangeException from a SigNo
                // past the table, is wrapped in InvalidOperationException with the original as its
                // inner exception.
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }

        private void initializeSupplyVoltage()
        {
            try
            {
                // Plain copy through the VolTageType property, which has no side effects; a
                // failure here can only come from a missing settingFile.
                this.VolTageType = this.settingFile.Vdd;
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }

        private void initializeCommunicationIntaerfaceToDeviceFromSettingFile()
        {
            try
            {
                // For a new setting file the name comes from entry 0, and otherwise from entry
                // CMMNO. The speed logic below reads CMMNO in both cases.
                if (this.settingFile.IsNewSettingFile)
                {
                    this.communicationType = this.parameterFile.CommunicationModeSetting[0].CSTRING;
                }
                else
                {
                    this.communicationType = this.parameterFile.CommunicationModeSetting[this.settingFile.CMMNO].CSTRING;
                }

                int commModePos = this.settingFile.CMMNO;
                byte cmod = this.parameterFile.CommunicationModeSetting[commModePos].CMOD;

                // SIO and SIO with handshake are driven by a serial clock and are listed from the SCK range.
                // Every other mode uses a UART baud rate.
                if (cmod == (byte)CmodType.SIO || cmod == (byte)CmodType.SIOWithHandShake)
                {
                    // Set information.
                    this.sckInformation.MinSpped = this.parameterFile.SckMin;
                    this.sckInformation.MaxSpeed = this.parameterFile.SckMax;
                    this.sckInformation.DefaultSpeed = this.parameterFile.SckDef;
                    // Min, max, default and selected speed are stored before Initialize, which
                    // then builds the display collection from the SckMin..SckMax range.
                    this.sckInformation.SelectedSpeed = this.settingFile.Sck;

                    // The object is initialized.
                    this.sckInformation.Initialize(this.parameterFile.SckMin, this.parameterFile.SckMax);


                    // Speed setting.
                    string dispString = this.sckInformation.GetDisplayString(this.settingFile.Sck);
                    // Looks for the stored Sck's display text in the collection. If the loop ends
                    // with i equal to Count, the text is absent and the last entry is used
                    // instead. An empty collection makes Count - 1 equal -1, and the resulting
                    // exception is wrapped by the outer catch.
                    int i = 0;
                    for (; i < this.sckInformation.DisplayStringCollection.Count; i++)
                    {
                        if (dispString == this.sckInformation.DisplayStringCollection[i])
                        {
                            break;
                        }
                    }
                    if (i == this.sckInformation.DisplayStringCollection.Count)
                    {
                        this.speed = this.sckInformation.DisplayStringCollection[this.sckInformation.DisplayStringCollection.Count - 1];
                    }
                    else
                    {
                        this.speed = dispString;
                    }

                }
                else
                {
                    // Set information.
                    this.uartInformation.MinSpped = this.parameterFile.BpsMin;
                    this.uartInformation.MaxSpeed = this.parameterFile.BpsMax;
                    this.uartInformation.DefaultSpeed = this.parameterFile.BpsDef;
                    this.uartInformation.SelectedSpeed = this.settingFile.Bps;

                    uint clkX1 = this.settingFile.Clkx1;

                    // Only the UART branch catches ArgumentException, including subclasses such as
                    // ArgumentOutOfRangeException, from Initialize or GetDisplayString and falls
                    // back to the last display entry. In the SIO branch such an exception reaches
                    // the outer catch and is wrapped.
                    try
                    {
                        // The object is initialized.
                        this.uartInformation.Initialize(this.settingFile.Flow);

                        // Speed setting.
                        string dispString = this.uartInformation.GetDisplayString(this.settingFile.Bps);
                        int i = 0;
                        for (; i < this.uartInformation.DisplayStringCollection.Count; i++)
                        {
                            if (dispString == this.uartInformation.DisplayStringCollection[i])
                            {
                                break;
                            }
                        }
                        if (i == this.uartInformation.DisplayStringCollection.Count)
                        {
                            this.speed = this.uartInformation.DisplayStringCollection[this.uartInformation.DisplayStringCollection.Count - 1];
                        }
                        else
                        {
                            this.speed = dispString;
                        }
                    }
                    catch (ArgumentException)
                    {
                        this.speed = this.uartInformation.DisplayStringCollection[this.uartInformation.DisplayStringCollection.Count - 1];
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) || ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }

        private void initializeOcdIDCode()
        {
            try
            {
                // Copies exactly ID_NUM bytes. A shorter settingFile.OcdID makes Array.Copy throw
                // ArgumentException, which is wrapped as InvalidOperationException.
                byte[] idCode = new byte[OcdIDCalvilorNewFlow.ID_NUM];
                Array.Copy(this.settingFile.OcdID, 0, idCode, 0, OcdIDCalvilorNewFlow.ID_NUM);

                this.ocdId = new OcdIDCalvilorNewFlow(idCode);
            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) ||
                    ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }

        private void initializeOptionByte()
        {
            try
            {
                // Formats each 32-bit value as eight uppercase hex digits, e.g. 0x1A becomes
                // "0000001A". Reading indexes 0..8 requires OptionByteData to hold at least nine
                // entries.
                this.optionByte0 = this.settingFile.OptionByteData[0].ToString("X8");
                this.optionByte1 = this.settingFile.OptionByteData[1].ToString("X8");
                this.optionByte2 = this.settingFile.OptionByteData[2].ToString("X8");
                this.optionByte3 = this.settingFile.OptionByteData[3].ToString("X8");
                this.optionByte4 = this.settingFile.OptionByteData[4].ToString("X8");
                this.optionByte5 = this.settingFile.OptionByteData[5].ToString("X8");
                this.optionByte6 = this.settingFile.OptionByteData[6].ToString("X8");
                this.optionByte7 = this.settingFile.OptionByteData[7].ToString("X8");
                this.optionByte8 = this.settingFile.OptionByteData[8].ToString("X8");

                // An option byte is made browsable only when its flag is exactly 1; any other flag
                // value hides it.
                for (int i = 0; i < OPTION_BYTE_NUM; i++)
                {
                    string propName = "OptionByte" + i.ToString();
                    if (this.settingFile.OptionByteFlg[i] == 1)
                    {
                        this.SetBrowsableProperty(propName, true);
                    }
                    else
                    {
                        this.SetBrowsableProperty(propName, false);
                    }
                }

            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) ||
                    ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }

        /// <summary>
        /// Decodes each CommandOptionsType bit into an Enable/Disable property.
        /// ProtectBitSetAfterProgram feeds OptionByteSetAfterProgram, and ToByteArray uses the same
        /// mapping in reverse. There is no try/catch here, so failures propagate unwrapped.
        /// </summary>
        private void initializeCommandOptions()
        {
            if ((this.settingFile.Co & CommandOptionsType.BlankCheckBeforeErase) == CommandOptionsType.BlankCheckBeforeErase)
            {
                this.BlankCheckBeforeErase = EnableStateMode.Enable;
            }
            else
            {
                this.BlankCheckBeforeErase = EnableStateMode.Disable;
            }

            if ((this.settingFile.Co & CommandOptionsType.ReadVerifyAfterProgram) == CommandOptionsType.ReadVerifyAfterProgram)
            {
                this.ReadVerifyAfterProgram = EnableStateMode.Enable;
            }
            else
            {
                this.ReadVerifyAfterProgram = EnableStateMode.Disable;
            }

            if ((this.settingFile.Co & CommandOptionsType.SecurityFlagSetAfterProgram) == CommandOptionsType.SecurityFlagSetAfterProgram)
            {
                this.SecurityFlagSetAfterProgram = EnableStateMode.Enable;
            }
            else
            {
                this.SecurityFlagSetAfterProgram = EnableStateMode.Disable;
            }

            if ((this.settingFile.Co & CommandOptionsType.ChecksumAfterProgram) == CommandOptionsType.ChecksumAfterProgram)
            {
                this.ChecksumAfterProgram = EnableStateMode.Enable;
            }
            else
            {
                this.ChecksumAfterProgram = EnableStateMode.Disable;
            }

            if ((this.settingFile.Co & CommandOptionsType.ProtectBitSetAfterProgram) == CommandOptionsType.ProtectBitSetAfterProgram)
            {
                this.OptionByteSetAfterProgram = EnableStateMode.Enable;
            }
            else
            {
                this.OptionByteSetAfterProgram = EnableStateMode.Disable;
            }

            if ((this.settingFile.Co & CommandOptionsType.OcdIdSetAfterProgram) == CommandOptionsType.OcdIdSetAfterProgram)
            {
                this.OcdIdSetAfterProgram = EnableStateMode.Enable;
            }
            else
            {
                this.OcdIdSetAfterProgram = EnableStateMode.Disable;
            }
        }

        private void initializeBootBlockEnd()
        {
            try
            {
                this.SetBrowsableProperty("BootBlockEnd", true);
                // GetBootBlockEndCollection reads TargetDevice, so
                // initializeDeviceCategoryFromSettingFile must run before this method.
                ReadOnlyCollection<string> cBTemp = GetBootBlockEndCollection(1);
                if (cBTemp.Count != 0)
                {
                    this.BootBlockEnd = cBTemp[0];
                }
                else
                {
                    this.BootBlockEnd = "0";
                }

                // Replaces the default chosen above with the entry at BootBlockCluster. An index
                // at or beyond Count throws ArgumentOutOfRangeException, which is wrapped like the
                // other failures.
                this.BootBlockEnd = cBTemp[this.settingFile.BootBlockCluster];

            }
            catch (Exception ex)
            {
                if (ex.GetType() == typeof(Exception) ||
                    ex.GetType() == typeof(SystemException))
                {
                    throw;
                }
                throw new InvalidOperationException("Initialization failed.", ex);
            }
        }

        private void initializeSecurityFlagSettings()
        {
            // New setting files store flags in positive logic, and older ones store them inverted,
            // so ~ restores positive logic; for example, a stored 0xFE becomes 0x01. ToByteArray
            // always writes the inverted form.
            if (this.settingFile.IsNewSettingFile)
            {
                this.securityFlag = this.settingFile.SecurityFlag;
            }
            else
            {
                this.securityFlag = (SecurityFlagSettingCalvilorNewFlow)(byte)(~((byte)this.settingFile.SecurityFlag));
            }
            // The helpers below read this.securityFlag, so they must run after the assignment
            // above.
            this.initializeChipEraseDisableFromSettingFile();
            this.initializeBlockEraseDisabledFromSettingFile();
            this.initializeProgramDisabledFromSettingFile();
            this.initializeReadDisabledFromSettingFile();
            this.initializeBootBlockClusterReprogrammingDisabledFromSettingFile();
        }

        private void initializeChipEraseDisableFromSettingFile()
        {
            this.chipEraseDisabled = this.isChipEraseDisable();
        }

        private void initializeBlockEraseDisabledFromSettingFile()
        {
            this.blockEraseDisabled = this.isBlockEraseDisabled();
        }

        private void initializeProgramDisabledFromSettingFile()
        {
            this.programDisabled = this.isProgramDisabled();
        }

        private void initializeReadDisabledFromSettingFile()
        {
            this.readDisabled = this.isReadDisabled();
            // When TypeRd is 0 the ReadDisabled property is hidden and forced to Disable whatever
            // the flag says, so ToByteArray then never sets the ReadDisabled bit.
            if (this.settingFile.TypeRd == 0)
            {
                this.SetBrowsableProperty("ReadDisabled", false);
                this.readDisabled = EnableStateMode.Disable;
            }
        }

        private void initializeBootBlockClusterReprogrammingDisabledFromSettingFile()
        {
            this.bootBlockClusterReprogrammingDisabled = this.isBootBlockClusterReprogrammingDisabled();
        }

        private void initializeResetVector()
        {
            this.SetBrowsableProperty("ResetVector", true);
            this.resetVector = "000000";

            if (this.settingFile.TypeSe == SeType.TYPE_3 || this.settingFile.TypeSe == SeType.TYPE_14)
            {
                // Assembles the three bytes high to low; Rs = {0x34, 0x12, 0x00} gives "001234".
                this.resetVector = string.Format("{0:X6}", (settingFile.Rs[2] << 16) + (settingFile.Rs[1] << 8) + (settingFile.Rs[0]));
            }
            else
            {
                this.SetBrowsableProperty("ResetVector", false);
            }
        }

        #region Event declaration

        /// <summary>
        /// Private events whose handlers are attached lazily by the TargetDevice and
        /// CommunicationType setters the first time a changed value arrives.
        /// </summary>
        private event EventHandler OnCommunicationTypeChanged;
        private event EventHandler OnTargetDeviceChanged;

        #region Category : SecurityFlagSetting
        
        /// <summary>
        /// Public events that other objects may subscribe to; the matching setters raise them only
        /// when the value actually changes.
        /// </summary>
        public event EventHandler OnChipEraseDisabledChanged;
        public event EventHandler OnBootBlockClusterReprogrammingDisabledChanged;

        #endregion

        #endregion

        #region Method

        /// <summary>
        /// Rebuilds the speed list after a CommunicationType edit. Unlike the load path, it finds
        /// the mode by name rather than by CMMNO, and it has no outer wrapper, so only
        /// ArgumentException is handled and anything else propagates as is.
        /// </summary>
        private void initializeSpeed()
        {
            int commModePos = 0;
            byte cmod;

            // When it isn't an update inspection, it is an inspection as a new setting file.
            // The CommunicationType is specified with CommunicationModeName[0] specifically.

            // Present CommunicationType number confirmation to Parameter File.
            for (int i = 0; i < this.parameterFile.CommunicationModeSetting.Length; i++)
            {
                // CSTRING and CommunicationType may carry trailing NUL padding, so both are
                // trimmed before comparing. If no entry matches, commModePos stays 0.
                if (this.parameterFile.CommunicationModeSetting[i].CSTRING.TrimEnd(new char[] { '\0' }) == this.CommunicationType.TrimEnd(new char[] { '\0' }))
                {
                    commModePos = i;
                    break;
                }
            }

            cmod = this.parameterFile.CommunicationModeSetting[commModePos].CMOD;
            if (cmod == (byte)CmodType.SIO ||
                cmod == (byte)CmodType.SIOWithHandShake)
            {
                try
                {
                    // Set information.
                    this.sckInformation.MinSpped = this.parameterFile.SckMin;
                    this.sckInformation.MaxSpeed = this.parameterFile.SckMax;
                    this.sckInformation.DefaultSpeed = this.parameterFile.SckDef;
                    this.sckInformation.SelectedSpeed = this.settingFile.Sck;

                    // The object is initialized.
                    this.sckInformation.Initialize(this.parameterFile.SckMin, this.parameterFile.SckMax);

                    // Speed setting.
                    string dispString = this.sckInformation.GetDisplayString(this.settingFile.Sck);
                    int i = 0;
                    for (; i < this.sckInformation.DisplayStringCollection.Count; i++)
                    {
                        if (dispString == this.sckInformation.DisplayStringCollection[i])
                        {
                            break;
                        }
                    }
                    if (i == this.sckInformation.DisplayStringCollection.Count)
                    {
                        this.speed = this.sckInformation.DisplayStringCollection[this.sckInformation.DisplayStringCollection.Count - 1];
                    }
                    else
                    {
                        this.speed = dispString;
                    }

                }
                catch (ArgumentException)
                {
                    // Any ArgumentException from Initialize or GetDisplayString falls back to the
                    // last display entry, as in the UART branch.
                    this.speed = this.sckInformation.DisplayStringCollection[this.sckInformation.DisplayStringCollection.Count - 1];
                }
            }
            else
            {
                // Set information.
                this.uartInformation.MinSpped = this.parameterFile.BpsMin;
                this.uartInformation.MaxSpeed = this.parameterFile.BpsMax;
                this.uartInformation.DefaultSpeed = this.parameterFile.BpsDef;
                this.uartInformation.SelectedSpeed = this.settingFile.Bps;

                try
                {
                    // The object is initialized.
                    this.uartInformation.Initialize(this.settingFile.Flow);

                    // Speed setting.
                    string dispString = this.uartInformation.GetDisplayString(this.settingFile.Bps);
                    int i = 0;
                    for (; i < this.uartInformation.DisplayStringCollection.Count; i++)
                    {
                        if (dispString == this.uartInformation.DisplayStringCollection[i])
                        {
                            break;
                        }
                    }
                    if (i == this.uartInformation.DisplayStringCollection.Count)
                    {
                        this.speed = this.uartInformation.DisplayStringCollection[this.uartInformation.DisplayStringCollection.Count - 1];
                    }
                    else
                    {
                        this.speed = dispString;
                    }
                }
                catch (ArgumentException)
                {
                    // Same fallback as the SIO branch: the last display entry becomes the speed.
                    this.speed = this.uartInformation.DisplayStringCollection[this.uartInformation.DisplayStringCollection.Count - 1];
                }
            }
        }

        private void initializeOnTarget()
        {
            int commModePos = 0;
            // Captures OnTarget before it is recomputed so the comparison below can tell whether
            // the value changed.
            OnTargetType temp = this.supplyOscllator.OnTarget;

            // Present CommunicationType number confirmation to Parameter File.
            for (int i = 0; i < this.parameterFile.CommunicationModeSetting.Length; i++)
            {
                if (this.parameterFile.CommunicationModeSetting[i].CSTRING.TrimEnd(new char[] { '\0' }) == this.CommunicationType.TrimEnd(new char[] { '\0' }))
                {
                    commModePos = i;
                    break;
                }
            }

            // A mode whose CFLG contains NotEntry always uses the internal clock; otherwise the
            // ClkMod stored in the loaded setting file decides, not any value edited since.
            if ((this.parameterFile.CommunicationModeSetting[commModePos].CFLG & CustomFlagType.NotEntry) == CustomFlagType.NotEntry)
            {
                this.supplyOscllator.OnTarget = OnTargetType.Internal;
            }
            else
            {
                if (this.settingFile.ClkMod == ClockModeType.TARGET_CLOCK)
                {
                    this.supplyOscllator.OnTarget = OnTargetType.OnTarget;
                }
                else
                {
                    this.supplyOscllator.OnTarget = OnTargetType.Internal;
                }
            }

            // If it is same, a supply clock need to be updated.
            if (temp == this.supplyOscllator.OnTarget)
            {
                this.initilaizeSupplyClock();
            }
        }

        /// <summary>
        /// Derives SupplyClock text from the loaded Clkx1. With a target clock it is plain decimal,
        /// e.g. 5000000 gives "5000000". With the internal clock the oscillator picks a label
        /// bounded by Clkx1Max, and any exception falls back to its last display entry.
        /// </summary>
        private void initilaizeSupplyClock()
        {
            string temp = this.supplyOscllator.SupplyClock;
            
            if (this.supplyOscllator.OnTarget == OnTargetType.OnTarget)
            {
                temp = this.settingFile.Clkx1.ToString();
            }
            else
            {
                try
                {
                    temp = this.supplyOscllator.GetInternalClockSpeedString(this.settingFile.Clkx1, this.parameterFile.Clkx1Max);
                }
                catch (Exception)
                {
                    temp = this.supplyOscllator.DisplayStringCollection[this.supplyOscllator.DisplayStringCollection.Count - 1];
                }
            }

            this.supplyOscllator.SupplyClock = temp;
        }

        /// <summary>
        /// Shows the supply-oscillator category unless the current communication mode's CFLG
        /// contains NotEntry. The mode is found by name, and index 0 is used when no name matches.
        /// </summary>
        private void changeSuppryOscilatorMode()
        {
            int commModePos = 0;

            // Present CommunicationType number confirmation to Parameter File.
            for (int i = 0; i < this.parameterFile.CommunicationModeSetting.Length; i++)
            {
                if (this.parameterFile.CommunicationModeSetting[i].CSTRING.TrimEnd(new char[] { '\0' }) == this.CommunicationType.TrimEnd(new char[] { '\0' }))
                {
                    commModePos = i;
                    break;
                }
            }

            if ((this.parameterFile.CommunicationModeSetting[commModePos].CFLG & CustomFlagType.NotEntry) == CustomFlagType.NotEntry)
            {
                this.SetBrowsableProperty("SupplyOscllatorProperty", false);
            }
            else
            {
                this.SetBrowsableProperty("SupplyOscllatorProperty", true);
            }
        }

        /// <summary>
        /// Re-aligns dependent settings after the target device changes: the signature index for
        /// the operation mode and FS block, the end block, the boot block end and the flash shield
        /// window.
        /// </summary>
        private void changeTarget()
        {
            if (this.operationMode == null)
            {
                return;
            }

            int selectIndex;
            for (selectIndex = 0; selectIndex < this.parameterFile.SignatureSetting.Length; selectIndex++)
            {
                if (this.parameterFile.SignatureSetting[selectIndex].DEVNAME.TrimEnd(new char[] { '\0' })
                    == this.TargetDevice.TrimEnd(new char[] { '\0' }))
                {
                    break;
                }
            }

            // An unknown device name leaves every dependent setting untouched.
            if (selectIndex == this.parameterFile.SignatureSetting.Length)
            {
                return;
            }


            if (this.operationMode != null)
            {
                this.operationMode.setSelectedTargetDeviceNo(selectIndex);
            }

            // Update FS block information
            if (this.FSBlock != null)
            {
                this.FSBlock.setSelectedTargetDeviceNo(selectIndex);
            }


            // Start,End Confirm
            ushort tmpEblock;
            // tmpEblock is the last block index of the device, and PBLOCK 0 is clamped to 0. For
            // example, PBLOCK 64 gives 63, so End becomes "063:" followed by ProgMemoryBlock[63 +
            // PMEMBO] in six hex digits.
            if (this.parameterFile.SignatureSetting[selectIndex].PBLOCK != 0)
            {
                tmpEblock = (ushort)(this.parameterFile.SignatureSetting[selectIndex].PBLOCK - 1);
            }
            else
            {
                tmpEblock = 0;
            }
            ushort pMemBo = this.parameterFile.SignatureSetting[selectIndex].PMEMBO;
            if (this.operationMode.OperationArea == OperationAreaType.Block)
            {
                // PMEMBO is the offset of this device's first block in the shared ProgMemoryBlock
                // table, so block n is at n + PMEMBO.
                operationMode.End = tmpEblock.ToString("000") + ":" + this.parameterFile.ProgMemoryBlock[tmpEblock + pMemBo].ToString("X6");
                operationMode.Start = this.operationMode.GetStartBlockCollection(1)[0];

                this.operationMode.settmpSettingEblock(tmpEblock);
            }
            else
            {
                operationMode.End = string.Empty;
                operationMode.Start = string.Empty;
                this.operationMode.settmpSettingEblock((ushort)(this.parameterFile.SignatureSetting[selectIndex].PBLOCK - 1));
            }

            // Reset FSBlockEndCollection
            this.FSBlock.End = tmpEblock.ToString("000") + ":" + this.parameterFile.ProgMemoryBlock[tmpEblock + pMemBo].ToString("X6");
            if (this.FSBlock != null)
            {
                if (this.FSBlock.GetStartBlockCollection(1).Count > 0)
                {
                    this.FSBlock.Start = this.FSBlock.GetStartBlockCollection(1)[0];
                }
            }

            // Keeps BootBlockEnd if it still appears in the new device's list and otherwise falls
            // back to the last entry. An empty list makes Count - 1 equal -1 and throws.
            ReadOnlyCollection<string> normBootBlockEnd = GetBootBlockEndCollection(1);

            int i;
            for (i = 0; i < normBootBlockEnd.Count; i++)
            {
                if (this.BootBlockEnd == normBootBlockEnd[i])
                {
                    break;
                }
            }

            if (i >= normBootBlockEnd.Count)
            {
                this.BootBlockEnd = normBootBlockEnd[normBootBlockEnd.Count - 1];
            }

            // Flash shield Setting
            // Design Change
            this.flashShieldWindowBlock.TargetNumber = (ushort)selectIndex;
            this.flashShieldWindowBlock.StartAddressText = this.flashShieldWindowBlock.GetStartAddressCollection()[0];
            this.flashShieldWindowBlock.EndAddressText = this.flashShieldWindowBlock.GetEndAddressCollection()[0];
        }

        /// <summary>
        /// Check Multi Setting.
        /// </summary>
        /// <param name="multiParameter">Condition value</param>
        /// <param name="multiString">Setting multiple magnification</param>
        /// <returns> 
        /// true  : Fixed multiple rate.<br/> 
        /// false : Variable multiple rate.
        /// </returns>
        public static bool GetMultiParameter(byte multiParameter, ref string multiString)
        {
            // A zero multiParameter leaves multiString unchanged and returns false; 4 sets
            // multiString to "4" and returns true.
            bool ret = false;
            if (multiParameter != 0)
            {
                multiString = multiParameter.ToString();
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Multiple rate acquisition.
        /// </summary>
        /// <returns>Collection of setting multiple rate.</returns>
        public ReadOnlyCollection<string> GetMultipleStringCollection()
        {
            // Returns the nonzero Multi bytes as decimal strings in table order, or an empty
            // collection when no parameter file is loaded.
            List<string> cTemp = new List<string>();
            if (this.parameterFile != null)
            {
                foreach (byte temp in this.parameterFile.Multi)
                {
                    if (temp != 0)
                    {
                        cTemp.Add(temp.ToString());
                    }
                }
            }
            return new ReadOnlyCollection<string>(cTemp);
        }

        public bool CheckMulti(byte[] multiParameter, int multiParameterCount)
        {
            // Scans the first multiParameterCount bytes for a nonzero entry. The count must not
            // exceed the array length, or indexing throws.
            int i = 0;
            for (; i < multiParameterCount; i++)
            {
                if (multiParameter[i] != 0)
                {
                    break;
                }
            }

            if (i >= multiParameterCount)
            {   // All The Contents Surely Become[0]
                // Not Use 
                return false;
            }
            else
            {
                // Use 
                return true;
            }
        }

        public bool isOnBootBlockClusterReprogrammingDisabledChanged()
        {
            // Reports whether any handler is subscribed to the event, not whether the value has
            // changed.
            if (this.OnBootBlockClusterReprogrammingDisabledChanged == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public bool isOnChipEraseDisabledChanged()
        {
            if (this.OnChipEraseDisabledChanged == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        #endregion

        #region Overrided methods

        public override void SetPropertyData(AbstractParameterFile parameterFile, SETFile settingFile)
        {
            // The casts throw InvalidCastException if the files are of another type. Both fields
            // are assigned before referenceSettingFile, which reads them throughout.
            this.parameterFile = (PRMFileCalvilorNewFlow)parameterFile;
            this.settingFile = (SettingFileFlowE)settingFile;

            referenceSettingFile();
        }

        public override ReadOnlyCollection<string> GetSckItemCollection()
        {
            List<string> ret = new List<string>();

            uint sckMax = this.parameterFile.SckMax;
            uint sckMin = this.parameterFile.SckMin;

            // Keeps each table rate inside the inclusive SckMin..SckMax range; a range that
            // matches no entry returns an empty collection.
            for (int i = 0; i < sckTable.Length; i++)
            {
                if (sckTable[i] <= sckMax && sckTable[i] >= sckMin)
                {
                    ret.Add(sckStringTable[i]);
                }
            }

            return new ReadOnlyCollection<string>(ret);
        }

        public override ReadOnlyCollection<string> GetUartItemCollection()
        {
            // Definition of the watch which the setting possibility speed uses.
            int tableUpperPos = 0;
            int tableLowerPos = 0;

            // Search table.
            for (int i = 0; i < baudrateTable.Length; i++)
            {
                // A BpsMax that matches sets the upper position and skips the BpsMin test for the
                // same entry, and values not in the table leave their position at 0. With BpsMax
                // 500000 and BpsMin 9600, the positions are 0 and 2.
                if (this.parameterFile.BpsMax == baudrateTable[i])
                {
                    tableUpperPos = i;
                }
                else if (this.parameterFile.BpsMin == baudrateTable[i])
                {
                    tableLowerPos = i;
                }
            }

            // The loop below emits positions upper..lower inclusive. With 0 and 2, itemCount is 2
            // and three items result. With BpsMax = BpsMin = 115200, upper is 1 and lower stays 0,
            // so itemCount is raised from -1 to 1 and "115200 bps" and "9600 bps" are emitted.
            int itemCount = tableLowerPos - tableUpperPos;

            if (itemCount <= 0)
            {
                itemCount = 1;
            }

            List<string> retColle = new List<string>();

            // Item generation.
            for (int i = tableUpperPos; i <= Math.Min(tableUpperPos + itemCount, baudrateTable.Length - 1); i++)
            {
                string item = string.Format(BaudRateUnitString, baudrateTable[i]);
                retColle.Add(item);
            }

            return new ReadOnlyCollection<string>(retColle);
        }

        public override ReadOnlyCollection<VolTageType> GetVoltageCollection()
        {
            List<VolTageType> ret = new List<VolTageType>();
            if (this.IsParameterFileCalvilorFlowE)
            {
                #region Contest judgment of setting voltage output selection

                // The list is cumulative: a 5 V maximum offers the target supply, 3.3 V and 5 V; a
                // 3.3 V maximum drops 5 V; any other value offers only the target supply. With no
                // parameter file the list is empty.
                if (this.parameterFile.VddMax == (byte)VolTageType.Output5V)
                {
                    ret.Add(VolTageType.OutputTarget);
                    ret.Add(VolTageType.Output33V);
                    ret.Add(VolTageType.Output5V);
                }
                else if (this.parameterFile.VddMax == (byte)VolTageType.Output33V)
                {
                    ret.Add(VolTageType.OutputTarget);
                    ret.Add(VolTageType.Output33V);
                }
                else
                {
                    ret.Add(VolTageType.OutputTarget);
                }

                #endregion
            }
            return new ReadOnlyCollection<VolTageType>(ret);
        }

        public override ReadOnlyCollection<string> GetBootBlockEndCollection(int step)
        {
            int targetIndex = 0;

            // If TargetDevice matches no signature, targetIndex ends equal to Length and the
            // indexing below throws.
            for (; targetIndex < this.parameterFile.SignatureSetting.Length; targetIndex++)
            {
                if (this.parameterFile.SignatureSetting[targetIndex].DEVNAME.TrimEnd(new char[] { '\0' })
                    == this.TargetDevice.TrimEnd(new char[] { '\0' }))
                {
                    break;
                }
            }


            List<string> ret = new List<string>();

            if (this.IsParameterFileCalvilorFlowE)
            {
                SignatureNewFlow signatureNewFlow
                    = this.parameterFile.SignatureSetting[targetIndex];

                ushort readStart = signatureNewFlow.PMEMBO;
                ushort readEnd = (ushort)(signatureNewFlow.PMEMBO + signatureNewFlow.PBLOCK);

                ushort i = readStart;
                ushort posInCollection = 0;
                // Emits "NNN:XXXXXX" for every step-th block of the device, numbered from 0. For
                // example, step 1, PMEMBO 10 and PBLOCK 3 give "000:", "001:" and "002:" followed
                // by the six-hex-digit values of ProgMemoryBlock[10..12].
                while (i < readEnd)
                {
                    ret.Add(posInCollection.ToString("000") + ":" + this.parameterFile.ProgMemoryBlock[i].ToString("X6"));

                    i += (ushort)step;
                    posInCollection += (ushort)step;
                }
            }

            return new ReadOnlyCollection<string>(ret);
        }

        public override ReadOnlyCollection<StandAloneModeType> GetStandardAloneModeCollection()
        {
            // Fixed list of five modes that does not depend on either file.
            List<StandAloneModeType> retColle = new List<StandAloneModeType>();

            retColle.Add(StandAloneModeType.EPV);
            retColle.Add(StandAloneModeType.VerifyOnly);
            retColle.Add(StandAloneModeType.EraseOnly);
            retColle.Add(StandAloneModeType.BlankCheckOnly);
            retColle.Add(StandAloneModeType.NoOperation);

            return new ReadOnlyCollection<StandAloneModeType>(retColle);
        }

        public override byte GetNowSigNo()
        {
            for (byte i = 0; i < this.parameterFile.SignatureSetting.Length; i++)
            {
                if (this.parameterFile.SignatureSetting[i].DEVNAME.TrimEnd(new char[] { '\0' })
                    == this.targetDevice.TrimEnd(new char[] { '\0' }))
                {
                    return i;
                }
            }

            // 0xFF marks a device name that matches no signature; GetSigNo returns 0 in the same
            // case.
            return 0xFF;
        }

        public override bool checkCustomResetTime()
        {
            uint strt;
            // uint.TryParse rejects null, negatives, fractions and non-digits. The upper limit
            // keeps the ×1000 conversion in ToByteArray within uint: 4000000 × 1000 = 4000000000,
            // below 4294967295.
            if (!uint.TryParse(this.CustomResetTime, out strt))
            {
                return false;
            }

            if (strt > 4000000)
            {
                return false;
            }

            if (strt < 0)
            {
                return false;
            }
            
            return true;
        }

        public override bool checkCustomWaitTime()
        {
            uint strt;
            // Same range as checkCustomResetTime, because CustomWaitTime goes through the same
            // ×1000 conversion in ToByteArray.
            if (!uint.TryParse(this.CustomWaitTime, out strt))
            {
                return false;
            }

            if (strt > 4000000)
            {
                return false;
            }

            if (strt < 0)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Always false for this holder.
        /// </summary>
        [Browsable(false)]
        public override bool IsPropertyCALVILOR
        {
            //'If "CALVILOR" is specified The signature variable in parameter file becomes valid.
            get { return false; }
        }

        /// <summary>
        /// Convert to the byte type array.
        /// </summary>
        /// <returns>Byte type array.</returns>
        public override byte[] ToByteArray()
        {
            // Update "SettingFile".
            // Set Value Initialize
            this.settingFile.SCrc = 0;
            // Clears most identity and mode fields first, so a field keeps a value only if the
            // code below writes it again.
            this.settingFile.SfName = "";
            this.settingFile.PfName = "";
            this.settingFile.SigNo = 0;
            this.settingFile.SaveNo = 0;
            this.settingFile.Vdd = VolTageType.OutputTarget;
            this.settingFile.CMMNO = 0;
            this.settingFile.CMOD = 0;
            this.settingFile.FLMDp = 0;
            this.settingFile.CFLG = 0;
            // Clkx1 keeps its loaded value only when the clock is internal and SupplyClock is
            // empty; the Clkx1 branch further down writes nothing in exactly that case either.
            if (this.supplyOscllator.OnTarget != OnTargetType.Internal
                || this.supplyOscllator.SupplyClock != "")
            {
                this.settingFile.Clkx1 = 0;
            }
            this.settingFile.ClkMod = 0;
            this.settingFile.Multi = 0;
            this.settingFile.Co = 0;
            this.settingFile.SecurityFlag = 0;
            this.settingFile.Rs[0] = 0;
            this.settingFile.Rs[1] = 0;
            this.settingFile.Rs[2] = 0;
            this.settingFile.BType = ShowAddressType.Block;
            this.settingFile.FsStart = 0;
            this.settingFile.FsEnd = 0;
            this.settingFile.Sa = StandAloneModeType.NoOperation;
            this.settingFile.Count = 0;
            this.settingFile.RTime = 0;
            this.settingFile.RdTime = 0;
            this.settingFile.DMEMSIZE = 0;
            this.settingFile.DSBLOCK = 0;
            this.settingFile.DEBLOCK = 0;
            this.settingFile.DSADD = 0;
            this.settingFile.DBLOCK = 0;
            this.settingFile.DMEMBO = 0;

            // TO Set File version number, which got incremented from the last version.
            this.settingFile.SettingFileVersion = (ushort)(0 | this.settingFile.GetNewSetFileVer());
           
            // PfName was just blanked and is refilled from the property; SfName is rebuilt below.
            this.settingFile.PfName = this.ParameterFileName;

            // Reverse of value of setting file.
            // File name.
            char[] temp = new Char[SET_FILENAME_MAXLEN];

            // Copies the name into a fixed buffer of SET_FILENAME_MAXLEN characters, puts one NUL
            // right after it and fills the rest with spaces. "abc" becomes 'a', 'b', 'c', '\0', '
            // ', ' ', and so on. A name at or beyond the maximum is cut off with no NUL.
            for (int i = 0; i < SET_FILENAME_MAXLEN; i++)
            {
                if (i < this.settingFileName.Length)
                {
                    temp[i] = this.settingFileName[i];
                }
                else if (i == this.settingFileName.Length)
                {
                    temp[i] = '\0';
                }
                else
                {
                    temp[i] = ' ';
                }
            }
            this.settingFile.SfName = new string(temp);
            // PrmFile CRC.
            this.settingFile.SCrc = this.parameterFile.PCrc;
            // Flow
            this.settingFile.Flow = this.parameterFile.Flow;
            // TYPE_R
            this.settingFile.TypeR = this.parameterFile.TypeR;
            // TYPE_SI
            this.settingFile.TypeSi = this.parameterFile.TypeSi;   
            this.settingFile.TypeB = this.parameterFile.TypeB;
            // TYPE_E
            this.settingFile.TypeE = this.parameterFile.TypeE;
            // TYPE_SE
            this.settingFile.TypeSe = this.parameterFile.TypeSe;
            // TYPE_RD
            this.settingFile.TypeRd = this.parameterFile.TypeRd;
            // Present CommunicationType number confirmation to Parameter File.
            for (byte i = 0; i < this.parameterFile.CommunicationModeSetting.Length; i++)
            {
                // Copies FLMD, CMOD, the index and CFLG from the mode whose name matches. If none
                // matches, these stay at the zeros set above, and the SCK/BPS choice below then
                // reads mode 0.
                if (this.communicationType.TrimEnd(new char[] { '\0' })
                    == this.parameterFile.CommunicationModeSetting[i].CSTRING.TrimEnd(new char[] { '\0' }))
                {
                    //Setting Flm
                    this.settingFile.FLMDp = this.parameterFile.CommunicationModeSetting[i].FLMD;
                    // Cmode
                    this.settingFile.CMOD = (CmodType)this.parameterFile.CommunicationModeSetting[i].CMOD;
                    // CMOD.
                    this.settingFile.CMMNO = i;
                    // CommunicationMode Flag
                    this.settingFile.CFLG = this.parameterFile.CommunicationModeSetting[i].CFLG;
                    break;
                }
            }

            // Multi
            byte multiValue;
            // Accepts only a positive integer that fits in a byte. Text such as "1.0", the default
            // used when the file held 0, fails to parse and stores 10.
            if (byte.TryParse(this.supplyOscllator.MultipleRate, out multiValue) && multiValue > 0)
            {
                this.settingFile.Multi = multiValue;
            }
            else
            {
                this.settingFile.Multi = 10;
            }
            // Supply voltage
            this.settingFile.Vdd = this.VolTageType;
            // Clock Mode
            if (this.supplyOscllator.OnTarget == OnTargetType.OnTarget)
            {
                // ClkMod follows the editor's current OnTarget choice; every value other than
                // OnTarget is stored as STICKWRITER_OUTPUT.
                this.settingFile.ClkMod = ClockModeType.TARGET_CLOCK;
            }
            else
            {
                this.settingFile.ClkMod = ClockModeType.STICKWRITER_OUTPUT;
            }

            // Command options flags. 
            if (this.BlankCheckBeforeErase == EnableStateMode.Enable)
            {
                // Co was cleared above, so these ORs rebuild it solely from the current
                // properties, with the mapping used in initializeCommandOptions.
                this.settingFile.Co |= CommandOptionsType.BlankCheckBeforeErase;
            }
            if (this.ReadVerifyAfterProgram == EnableStateMode.Enable)
            {
                this.settingFile.Co |= CommandOptionsType.ReadVerifyAfterProgram;
            }
            if (this.SecurityFlagSetAfterProgram == EnableStateMode.Enable)
            {
                this.settingFile.Co |= CommandOptionsType.SecurityFlagSetAfterProgram;
            }
            if (this.ChecksumAfterProgram == EnableStateMode.Enable)
            {
                this.settingFile.Co |= CommandOptionsType.ChecksumAfterProgram;
            }
            if (this.OptionByteSetAfterProgram == EnableStateMode.Enable)
            {
                this.settingFile.Co |= CommandOptionsType.ProtectBitSetAfterProgram;
            }
            if (this.OcdIdSetAfterProgram == EnableStateMode.Enable)
            {
                this.settingFile.Co |= CommandOptionsType.OcdIdSetAfterProgram;
            }

            // Security flag.
            this.settingFile.SecurityFlag = 0;
            // Builds the flags in positive logic and then inverts the whole byte. With only
            // ChipEraseDisable enabled, its bit ends up 0 and every other bit 1.
            if (this.chipEraseDisabled == EnableStateMode.Enable)
            {
                this.settingFile.SecurityFlag |= SecurityFlagSettingCalvilorNewFlow.ChipEraseDisable;
            }

            if (this.blockEraseDisabled == EnableStateMode.Enable)
            {
                this.settingFile.SecurityFlag |= SecurityFlagSettingCalvilorNewFlow.BlockEraseDisabled;
            }

            if (this.programDisabled == EnableStateMode.Enable)
            {
                this.settingFile.SecurityFlag |= SecurityFlagSettingCalvilorNewFlow.ProgramDisabled;
            }
            if (this.readDisabled == EnableStateMode.Enable)
            {
                this.settingFile.SecurityFlag |= SecurityFlagSettingCalvilorNewFlow.ReadDisabled;
            }
            if (this.bootBlockClusterReprogrammingDisabled == EnableStateMode.Enable)
            {
                this.settingFile.SecurityFlag |= SecurityFlagSettingCalvilorNewFlow.BootBlockDisabled;
            }

            //Reverse the bits before storing
            this.settingFile.SecurityFlag = ((SecurityFlagSettingCalvilorNewFlow)(byte)(~((byte)this.settingFile.SecurityFlag)));

            // R
            uint tmpU32;
            tmpU32 = 0;
            // Splits the hex reset vector low byte first: "001234" gives Rs[2] = 0x00, Rs[1] =
            // 0x12 and Rs[0] = 0x34. Text that fails to parse leaves the zeros written at the
            // start.
            if (uint.TryParse(this.resetVector, System.Globalization.NumberStyles.AllowHexSpecifier, null, out tmpU32))
            {
                this.settingFile.Rs[2] = (byte)(tmpU32 >> 16);
                this.settingFile.Rs[1] = (byte)(tmpU32 >> 8);
                this.settingFile.Rs[0] = (byte)tmpU32;
            }
            // F.record
            this.settingFile.Count = (byte)this.LogRecord;
            // Sa
            this.settingFile.Sa = this.StandAloneModeType;
            // Bootblock end
            ReadOnlyCollection<string> tmpStringCollection = this.GetBootBlockEndCollection(1);
            // BootBlockCluster is not cleared at the start, so a BootBlockEnd missing from the
            // list leaves the previous index in place.
            for (byte i = 0; i < tmpStringCollection.Count; i++)
            {
                if (this.BootBlockEnd == tmpStringCollection[i])
                {
                    this.settingFile.BootBlockCluster = i;
                    break;
                }
            }

            // F.BcType
            this.settingFile.BcType = ShowAddressType.Block;

            // parameterFile 
            // VDD Min
            this.settingFile.VddMin = this.parameterFile.VddMin;
            // Clkx1
            if (this.supplyOscllator.OnTarget == OnTargetType.OnTarget)
            {
                // With a target clock, SupplyClock must be plain decimal; text that fails to parse
                // leaves Clkx1 at the 0 written above.
                uint tmpUint32;

                if (uint.TryParse(this.supplyOscllator.SupplyClock, out tmpUint32))
                {
                    this.settingFile.Clkx1 = tmpUint32;
                }
            }
            else
            {
                // Think taking conversion error processing into consideration.
                if (this.supplyOscllator.SupplyClock != "")
                {
                    // With the internal clock the label is converted by the oscillator. On
                    // ArgumentException the text is read as a plain decimal number, and uint.Parse
                    // then throws if it is not one.
                    try
                    {
                        this.settingFile.Clkx1 = (uint)(this.supplyOscllator.ConvertTo(this.supplyOscllator.SupplyClock));
                    }
                    catch (ArgumentException)
                    {   // Failure of convert
                        this.settingFile.Clkx1 = uint.Parse(this.supplyOscllator.SupplyClock);
                    }
                }
            }
            // Sck & Bps
            if ((this.parameterFile.CommunicationModeSetting[this.settingFile.CMMNO].CMOD == (byte)CmodType.SIO) ||
                    (this.parameterFile.CommunicationModeSetting[this.settingFile.CMMNO].CMOD == (byte)CmodType.SIOWithHandShake))
            {
                // SIO modes store the edited speed as SCK and the default BPS; every other mode
                // does the reverse. CMMNO comes from the name match above.
                this.settingFile.Sck = (uint)(this.sckInformation.ConvertTo(this.speed));
                this.settingFile.Bps = this.parameterFile.BpsDef;
            }
            else
            {
                this.settingFile.Sck = this.parameterFile.SckDef;
                this.settingFile.Bps = (uint)(this.uartInformation.ConvertTo(this.speed));
            }
            // Reset time, Standby wait time
            Sg2Time sg2Time = new Sg2Time();

            // define time: microsec = millisec * 1000
            uint tmp = uint.Parse(this.CustomResetTime);
            // uint.Parse throws on text that checkCustomResetTime rejects, so this assumes the
            // check passed. "5" ms gives RTime 5000 µs.
            this.settingFile.RTime = tmp * RESET_TIME_MICROSEC_UNIT;
            // The microseconds are encoded into sg2Time, and its first four bytes are read as one
            // uint in the machine's byte order.
            Sg2Time.GetSg2TimeValue(this.settingFile.RTime, sg2Time);
            // RTimeT holds the encoded form next to the raw microsecond value in RTime.
            this.settingFile.RTimeT = BitConverter.ToUInt32(Sg2Time.ToByteArray(sg2Time), 0);

            // Same precondition as the reset time: CustomWaitTime must pass checkCustomWaitTime or
            // uint.Parse throws.
            tmp = uint.Parse(this.CustomWaitTime);

            // define time: microsec = millisec * 1000
            this.settingFile.RdTime = tmp * RESET_TIME_MICROSEC_UNIT;
            // The same Sg2Time object is reused and refilled for the wait time.
            Sg2Time.GetSg2TimeValue(this.settingFile.RdTime, sg2Time);
            this.settingFile.RdTimeT = BitConverter.ToUInt32(Sg2Time.ToByteArray(sg2Time), 0);
            

            /*------------------------------------------------------------------------*/
            // F_S
            // .FsStart
            this.settingFile.FsStart = UInt16.Parse(this.FlashShieldWindow.StartAddressText.Substring(0, this.FlashShieldWindow.StartAddressText.IndexOf(":")));
            // .FsEnd
            this.settingFile.FsEnd = UInt16.Parse(this.FlashShieldWindow.EndAddressText.Substring(0, this.FlashShieldWindow.EndAddressText.IndexOf(":")));

            /*------------------------------------------------------------------------*/
            // F_P

            int sigNo = this.GetSigNo();

            // Selects the signature before the start and end collections are read below, so those
            // collections describe this device. sigNo is 0 when the name is unknown.
            this.OperationModeProperty.setSelectedTargetDeviceNo(sigNo);
            // .SIG
            this.settingFile.SIG = this.parameterFile.SignatureSetting[sigNo].SIG;
            // .PMEMSIZE
            this.settingFile.PMEMSIZE = this.parameterFile.SignatureSetting[sigNo].PMEMSIZE;

            // .PSBLOCK
            if (this.operationMode.Start != string.Empty)
            {
                // PSBLOCK is the position of Start in the start collection; a Start missing from
                // the list leaves the position equal to Count.
                ushort tmpVal = 0;
                ReadOnlyCollection<string> stStart = this.OperationModeProperty.GetStartBlockCollection(1);
                for (tmpVal = 0; tmpVal < stStart.Count; tmpVal++)
                {
                    if (stStart[tmpVal] == this.OperationModeProperty.Start)
                    {
                        break;
                    }
                }
                this.settingFile.PSBLOCK = tmpVal;
            }

            // .PEBLOCK
            if (this.operationMode.End != string.Empty)
            {
                // PEBLOCK is the position of End in the end collection, and EBADD is that block's
                // address, found at the device offset PMEMBO plus the position.
                ushort tmpVal = 0;
                ReadOnlyCollection<string> stEnd = this.OperationModeProperty.GetEndBlockCollection(1);
                for (tmpVal = 0; tmpVal < stEnd.Count; tmpVal++)
                {
                    if (stEnd[tmpVal] == this.OperationModeProperty.End)
                    {
                        break;
                    }
                }
                this.settingFile.PEBLOCK = tmpVal;
                this.settingFile.EBADD = this.parameterFile.ProgMemoryBlock[this.parameterFile.SignatureSetting[sigNo].PMEMBO + tmpVal];
            }
            else
            {
                // With no End selected, the last block of the end collection is used for both
                // PEBLOCK and EBADD.
                ReadOnlyCollection<string> stEnd = this.OperationModeProperty.GetEndBlockCollection(1);
                this.settingFile.PEBLOCK = (ushort)(stEnd.Count - 1);
                this.settingFile.EBADD = this.parameterFile.ProgMemoryBlock[this.parameterFile.SignatureSetting[sigNo].PMEMBO + stEnd.Count - 1];
            }


            // .SBADD
            this.settingFile.SBADD = 0;

            // .MOD
            this.settingFile.MOD = this.operationMode.OperationArea;


            // F_F_P 
            this.settingFile.SigNo = (byte)sigNo;
            this.settingFile.BType = ShowAddressType.Block;
            this.settingFile.SaveNo = (byte)sigNo;

            // Block Count
            this.settingFile.PBLOCK = this.parameterFile.SignatureSetting[sigNo].PBLOCK;
            // MEMBO receives the device's program-memory block offset PMEMBO.
            this.settingFile.MEMBO = this.parameterFile.SignatureSetting[sigNo].PMEMBO; ;

            // Decode enable information
            this.settingFile.DFWV1 = this.parameterFile.SignatureSetting[sigNo].DFWV1;
            this.settingFile.DFWV2 = this.parameterFile.SignatureSetting[sigNo].DFWV2;
            this.settingFile.DFWV3 = this.parameterFile.SignatureSetting[sigNo].DFWV3;
            this.settingFile.DFWV4 = this.parameterFile.SignatureSetting[sigNo].DFWV4;

            // DMEMSIZE
            this.settingFile.DMEMSIZE = this.parameterFile.SignatureSetting[sigNo].DMEMSIZE;

            // DATA MEMORY setting 
            if (this.settingFile.DMEMSIZE != 0)
            {
                this.settingFile.DSBLOCK = 0;
                // DSADD is the last data block's address minus DMEMSIZE plus 1. For example,
                // DataMemoryBlock[DMEMBO + DBLOCK - 1] = 8191 and DMEMSIZE 4096 give 4096.
                this.settingFile.DEBLOCK = this.parameterFile.SignatureSetting[sigNo].DBLOCK;

                // The start address of the data memory acquired with the decimal number.
                this.settingFile.DSADD = this.parameterFile.DataMemoryBlock[this.parameterFile.SignatureSetting[sigNo].DMEMBO + this.parameterFile.SignatureSetting[sigNo].DBLOCK - 1]  - this.parameterFile.SignatureSetting[sigNo].DMEMSIZE + 1;
            }
            else
            {
                this.settingFile.DSBLOCK = 0;
                this.settingFile.DEBLOCK = 0;
                this.settingFile.DSADD = 0;
            }

            this.settingFile.DBLOCK = this.parameterFile.SignatureSetting[sigNo].DBLOCK;
            this.settingFile.DMEMBO = this.parameterFile.SignatureSetting[sigNo].DMEMBO;

            // F_F_P_PK
            uint[] pkuintArray;
            pkuintArray = this.parameterFile.ProgMemoryBlock;
            int epBlock = this.parameterFile.SignatureSetting[sigNo].PBLOCK;
            int epMemBo = this.parameterFile.SignatureSetting[sigNo].PMEMBO;
            // Clears all 1024 slots, then copies this device's PBLOCK entries starting at offset
            // PMEMBO. ProgMemBlock must hold 1024 entries, and PBLOCK must not exceed that.
            for (int i = 0; i < 1024; i++)
            {
                this.settingFile.ProgMemBlock[i] = 0;
            }
            int length = epBlock ;

            for (int i = 0; i < length; i++)
            {
                this.settingFile.ProgMemBlock[i] = pkuintArray[i+epMemBo];
            }

            //F_F_P_PRM
            int prmBlock = this.parameterFile.SignatureSetting[sigNo].PRMB - 1;
            // PRMB is a 1-based row of the two-dimensional PrmBlock table, so PRMB 1 reads row 0.
            int prmCnt = this.settingFile.GetParameterTablePrmCnt();
            for (int i = 0; i < prmCnt; i++)
            {
                this.settingFile.PrmBlock[i] = this.parameterFile.PrmBlock[prmBlock, i];
            }

            //F_F_P_KTABLE
            int kTableCnt = this.settingFile.GetKTablePrmCnt();
            // Copies the first kTableCnt entries of KValueNormal; the count comes from the setting
            // file, not the parameter file.
            for (int i = 0; i < kTableCnt; i++)
            {
                this.settingFile.KTable[i] = this.parameterFile.KValueNormal[i];
            }

            this.settingFile.HexFileProgSlotType = this.hexFileSlotType;

            // Reverses the X8 formatting of initializeOptionByte. The setters only store text that
            // Convert.ToUInt32 with base 16 accepts.
            this.settingFile.OptionByteData[0] = System.Convert.ToUInt32(this.optionByte0, 16);
            this.settingFile.OptionByteData[1] = System.Convert.ToUInt32(this.optionByte1, 16);
            this.settingFile.OptionByteData[2] = System.Convert.ToUInt32(this.optionByte2, 16);
            this.settingFile.OptionByteData[3] = System.Convert.ToUInt32(this.optionByte3, 16);
            this.settingFile.OptionByteData[4] = System.Convert.ToUInt32(this.optionByte4, 16);
            this.settingFile.OptionByteData[5] = System.Convert.ToUInt32(this.optionByte5, 16);
            this.settingFile.OptionByteData[6] = System.Convert.ToUInt32(this.optionByte6, 16);
            this.settingFile.OptionByteData[7] = System.Convert.ToUInt32(this.optionByte7, 16);
            this.settingFile.OptionByteData[8] = System.Convert.ToUInt32(this.optionByte8, 16);

            // The visibility flags come from the parameter file's OptionByteSet, not from the
            // values loaded from the setting file.
            Array.Copy(this.parameterFile.OptionByteSet, this.settingFile.OptionByteFlg, OPTION_BYTE_NUM);

            uint[] dmUintArray;
            dmUintArray = this.parameterFile.DataMemoryBlock;
            int dmBlock = this.parameterFile.SignatureSetting[sigNo].DBLOCK;
            int dmMemBo = this.parameterFile.SignatureSetting[sigNo].DMEMBO;
            // Same clear-then-copy pattern as program memory: 1024 slots zeroed, then DBLOCK
            // entries copied from offset DMEMBO.
            for (int i = 0; i < 1024; i++)
            {
                this.settingFile.DataMemBlock[i] = 0;
            }

            // Copying in setting file
            for (int i = 0; i < dmBlock; i++)
            {
                this.settingFile.DataMemBlock[i] = dmUintArray[i + dmMemBo];
            }


            // .OcdID
            for (int i = 0; i < this.ocdId.IDNum; i++)
            {
                // Each DataCheckID entry is parsed as a hex byte, for example "A5" gives 0xA5;
                // text outside 00..FF throws.
                this.settingFile.OcdID[i] = System.Convert.ToByte(this.ocdId.DataCheckID[i], 16);
            }
            
            // It changes into the Byte type array.
            return this.settingFile.ToByteArray();
        }

        /// <summary>
        /// Reads the loaded setting file, so SetPropertyData must have run first.
        /// </summary>
        public override FlowType GetFlowType()
        {
            return this.settingFile.Flow;
        }

        private void referenceSettingFile()
        {
            // The order below matters: TargetDevice is set before anything reads it, both speed
            // helpers exist before the communication settings are read, and operationMode is
            // created only after TargetDevice, so the change handler raised during loading finds
            // it null.
            try
            {
                //initialized relative to DeviceCategory property 
                initializeDeviceCategoryFromSettingFile();

                // Initialization of the supply voltage
                initializeSupplyVoltage();

                // Initialization of the communication method.
                this.sckInformation = new SerialClockSpeedInformation();
                // New helper objects on every load, so no display list from a previous file
                // survives.
                this.uartInformation = new UniversalAsynchronousReceiverTransmitterInformation();
                initializeCommunicationIntaerfaceToDeviceFromSettingFile();

                // Initialization of the supply oscllator
                string clkNum = null;
                // onTarget defaults to Internal; clkNum stays null until a target clock or the
                // fallback below fills it.
                OnTargetType onTarget = OnTargetType.Internal;

                // Set default mode
                this.SetBrowsableProperty("SupplyOscllatorProperty", true);

                // Determine setting1: CFLG Entry
                if ((this.parameterFile.CommunicationModeSetting[this.settingFile.CMMNO].CFLG & CustomFlagType.NotEntry) == CustomFlagType.NotEntry)
                {
                    // A masked CFLG test: any NotEntry bit hides the supply-oscillator category.
                    // Otherwise a target clock takes Clkx1 as the clock text.
                    this.SetBrowsableProperty("SupplyOscllatorProperty", false);
                }
                else
                {
                    // Determine setting2 : ClockMode
                    if (this.settingFile.ClkMod == ClockModeType.TARGET_CLOCK)
                    {
                        clkNum = this.settingFile.Clkx1.ToString();
                    }
                }

                // Determine setting1: CFLG Entry
                if (this.parameterFile.CommunicationModeSetting[this.settingFile.CMMNO].CFLG == CustomFlagType.NotEntry)
                {
                    // Unlike the masked test above, this compares CFLG for equality, so NotEntry
                    // combined with other bits falls through to the ClkMod check.
                    onTarget = OnTargetType.Internal;
                }
                else
                {
                    /* The decision of ON_TARGET is made by Clock mode.       */
                    if (this.settingFile.ClkMod == ClockModeType.TARGET_CLOCK)
                    {
                        onTarget = OnTargetType.OnTarget;
                    }
                    else
                    {
                        onTarget = OnTargetType.Internal;
                    }
                }
                // Multi
                CheckMulti(this.parameterFile.Multi, 8);

                string multi = null;
                // A Multi of 0 leaves multi null, and it is then replaced by "1.0".
                GetMultiParameter(this.settingFile.Multi, ref multi);

                if (multi == null)
                {
                    // Why does the setting value with the setting file become 0?
                    multi = "1.0";
                }

                // If no target-clock text was set, Clkx1 is used as decimal text in every
                // remaining case.
                if (clkNum == null)
                {
                    clkNum = this.settingFile.Clkx1.ToString();
                }

                /*
                 * Operation can be given from SetValue method when setting file is read, 
                 * since priority is low, and this method is invoked by SetValue.
                 */
                this.supplyOscllator = new SupplyOscllator(clkNum, multi, onTarget, FlowType.FlowE);
                // Each load builds a new oscillator and subscribes this handler to it, so OnTarget
                // changes trigger initilaizeSupplyClock.
                this.supplyOscllator.OnTagetChanged +=
                                new EventHandler(supplyOscllator_OnTagetChanged);

                // Both bounds are rounded down by GetClkValue before use; see that method for the
                // steps.
                this.supplyOscllator.InitializeSupplyOscillatorClock(
                    GetClkValue(this.parameterFile.Clkx1Min),
                    GetClkValue(this.parameterFile.Clkx1Max));

                // For the internal clock the raw Clkx1 text is replaced by the oscillator's
                // display label.
                if (onTarget == OnTargetType.Internal)
                {   // If internal
                    initilaizeSupplyClock();
                }

                // Initialization of HEX file save slot type
                this.hexFileSlotType = this.settingFile.HexFileProgSlotType;

                // OperationMode
                this.operationMode = new OperationMode(this.parameterFile, this.settingFile);

                // OcdID
                initializeOcdIDCode();

                // OptionByte
                initializeOptionByte();

                // Command Options
                initializeCommandOptions();

                // Security Flag Settings
                initializeSecurityFlagSettings();

                // FSBolck
                this.fSBlock = new FSBlock(this.parameterFile, this.settingFile);
                // Wires the display-format handler, which rewrites bootBlockEnd when the FS block
                // switches between block and address display; the FS block itself stays hidden.
                this.fSBlock.DisplayAddressChanged += new EventHandler<DisplayFormatChangedEventArgs>(fsBlock_DisplayAddressChanged);

                this.SetBrowsableProperty("FSBlock", false);
                // Boot block 
                initializeBootBlockEnd();

                
                // Created through the property from both files; changeTarget later retargets it by
                // signature index.
                this.FlashShieldWindow = new FlashShieldWindow(this.parameterFile, this.settingFile);                
                // StandAlone mode
                this.StandAloneModeType = this.settingFile.Sa;
                // Log recording
                this.LogRecord = (EnableStateMode)this.settingFile.Count;

                // The stored microseconds are turned back into whole milliseconds with integer
                // division, e.g. RTime 5500 gives "5".
                this.SetBrowsableProperty("CustomWaitTime", true);
                int tmpTime = (int)(this.settingFile.RTime / RESET_TIME_MICROSEC_UNIT); // unit converted from microsec to milisec

                this.CustomResetTime = tmpTime.ToString();
                // CustomWaitTime is a standby wait time set in Main Menu Properties. 
                tmpTime = (int)(this.settingFile.RdTime / RESET_TIME_MICROSEC_UNIT);
                this.CustomWaitTime = tmpTime.ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Rounds a clock down to a supported step: 1500000 gives 1000000 and 7000000 gives
        /// 6000000. Exactly 8000000 and anything below 1000000 are returned unchanged, while
        /// 9000000 gives 8000000.
        /// </summary>
        uint GetClkValue(uint clk)
        {
            uint val;
            if (clk >= 1000000 && clk < 2000000)
            {
                val = 1000000;
            }
            else if (clk >= 2000000 && clk < 4000000)
            {
                val = 2000000;
            }
            else if (clk >= 4000000 && clk < 6000000)
            {
                val = 4000000;
            }
            else if (clk >= 6000000 && clk < 8000000)
            {
                val = 6000000;
            }
            else if (clk > 8000000)
            {
                val = 8000000;
            }
            else
            {
                val = clk;
            }

            return val;
        }

        #endregion

        #region Event handler

        /// <summary>
        /// Runs on every OnTarget change of the current oscillator and re-derives SupplyClock from
        /// the loaded Clkx1.
        /// </summary>
        private void supplyOscllator_OnTagetChanged(object sender, EventArgs e)
        {
            // Update SupplyClock.
            initilaizeSupplyClock();
        }

        /// <summary>
        /// Order: the speed list first, then OnTarget, then the oscillator category's visibility;
        /// all three look up the new mode by name.
        /// </summary>
        private void PropertyHolderCalvilorFlowE_OnCommunicationTypeChanged(object sender, EventArgs e)
        {
            // Update speed.
            initializeSpeed();

            // Update OnTarget.
            initializeOnTarget();

            // Update SuppryOscilatorMode
            changeSuppryOscilatorMode();
        }
     
        /// <summary>
        /// Handler attached by the TargetDevice setter on its first change.
        /// </summary>
        private void PropertyHolderCalvilorFlowE_OnTargetDeviceChanged(object sender, EventArgs e)
        {
            changeTarget();
        }

        private void fsBlock_DisplayAddressChanged(object sender, DisplayFormatChangedEventArgs e)
        {
            if (e.DisplayAddress == ShowAddressType.Block)
            {
                int tmpStartPos;
                int tmpEndPos;
                // Uses the signature at SaveNo from the loaded setting file, not the current
                // TargetDevice.
                SignatureNewFlow signatureNewFlow = this.parameterFile.SignatureSetting[this.settingFile.SaveNo];
                ushort stBlock = signatureNewFlow.PMEMBO;
                ushort enBlock = (ushort)(signatureNewFlow.PMEMBO + signatureNewFlow.PBLOCK);

                tmpStartPos = stBlock;
                tmpEndPos = 0;
                while (tmpStartPos < enBlock)
                {
                    // In block display, bootBlockEnd is read as a hex address and replaced by its
                    // block position counted from PMEMBO. With PMEMBO 10 and ProgMemoryBlock[12] =
                    // 0x1FFF, "1FFF" becomes "2". An address that is not found yields PBLOCK.
                    if (Convert.ToUInt32(this.bootBlockEnd, 16) == this.parameterFile.ProgMemoryBlock[tmpStartPos])
                    {
                        break;
                    }
                    else
                    {
                        tmpStartPos++;
                        tmpEndPos++;
                    }
                }
                this.bootBlockEnd = tmpEndPos.ToString();
            }
            else
            {
                // Otherwise bootBlockEnd is read as a decimal index into the whole ProgMemoryBlock
                // table, not offset by PMEMBO, and replaced by that entry's six hex digits.
                this.bootBlockEnd = String.Format("{0:X6}", this.parameterFile.ProgMemoryBlock[Convert.ToUInt32(this.bootBlockEnd, 10)]);
            }
        }

        #endregion

        #region Private Function

        /// <summary>
        /// Each is... helper returns Enable when its bit is set in the positive-logic securityFlag
        /// and Disable otherwise; initializeSecurityFlagSettings stores the result into the
        /// matching field.
        /// </summary>
        private EnableStateMode isChipEraseDisable()
        {
            EnableStateMode isEnable = EnableStateMode.Disable;

            if ((this.securityFlag & SecurityFlagSettingCalvilorNewFlow.ChipEraseDisable) == SecurityFlagSettingCalvilorNewFlow.ChipEraseDisable)
            {
                isEnable = EnableStateMode.Enable;
            }

            return isEnable;
        }

        private EnableStateMode isBlockEraseDisabled()
        {
            EnableStateMode isEnable = EnableStateMode.Disable;

            if ((this.securityFlag & SecurityFlagSettingCalvilorNewFlow.BlockEraseDisabled) == SecurityFlagSettingCalvilorNewFlow.BlockEraseDisabled)
            {
                isEnable = EnableStateMode.Enable;
            }

            return isEnable;
        }

        private EnableStateMode isProgramDisabled()
        {
            EnableStateMode isEnable = EnableStateMode.Disable;

            if ((this.securityFlag & SecurityFlagSettingCalvilorNewFlow.ProgramDisabled) == SecurityFlagSettingCalvilorNewFlow.ProgramDisabled)
            {
                isEnable = EnableStateMode.Enable;
            }

            return isEnable;
        }

        private EnableStateMode isReadDisabled()
        {
            EnableStateMode isEnable = EnableStateMode.Disable;

            if ((this.securityFlag & SecurityFlagSettingCalvilorNewFlow.ReadDisabled) == SecurityFlagSettingCalvilorNewFlow.ReadDisabled)
            {
                isEnable = EnableStateMode.Enable;
            }

            return isEnable;
        }

        private EnableStateMode isBootBlockClusterReprogrammingDisabled()
        {
            EnableStateMode isEnable = EnableStateMode.Disable;

            if ((this.securityFlag & SecurityFlagSettingCalvilorNewFlow.BootBlockDisabled) == SecurityFlagSettingCalvilorNewFlow.BootBlockDisabled)
            {
                isEnable = EnableStateMode.Enable;
            }

            return isEnable;
        }

        private void setSettingFileDataFromSecuritySettingsCategory()
        {
            for (int i = 0; i < this.settingFile.OcdID.Length; i++)
            {
                this.settingFile.OcdID[i] = Convert.ToByte(this.ocdId.DataCheckID[i], 16);
            }
        }

        /// <summary>
        /// Text longer than eight characters is rejected without a message. Other failures,
        /// including null and non-hex text, are caught, reported in an error box and rejected. A
        /// "0x" prefix is accepted by Convert.ToUInt32 but counts toward the eight-character limit.
        /// </summary>
        private bool checkOptionByteValue(string optByte)
        {
            try
            {
                if (optByte.Length > 8)
                {
                    return false;
                }
                UInt32 result = Convert.ToUInt32(optByte, 16);
                return true;
            }
            catch (Exception)
            {
                MessageBox.Show(StickWriterMessageResources.MessageOptionByteError,
                    StickWriterMessageResources.MessageBoxTitleError,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }
        }
        /// <summary>
        /// Used by ToByteArray; an unknown device name returns 0, the first signature, where
        /// GetNowSigNo returns 0xFF.
        /// </summary>
        private int GetSigNo()
        {
            for (byte i = 0; i < this.parameterFile.SignatureSetting.Length; i++)
            {
                if (this.parameterFile.SignatureSetting[i].DEVNAME.TrimEnd(new char[] { '\0' })
                    == this.targetDevice.TrimEnd(new char[] { '\0' }))
                {
                    return i;
                }
            }

            return 0;
        }
        #endregion

        #region Category: TargetDevice

        [Category("TargetDevice")]
        [CategoryOrder(1)]
        [PropertyOrder(1)]
        public string SettingFileName
        {
            get { return this.settingFileName; }
            set { this.settingFileName = value; }
        }

        [Category("TargetDevice")]
        [CategoryOrder(1)]
        [PropertyOrder(2)]
        [ReadOnly(true)]
        public string ParameterFileName
        {
            get { return this.parameterFileName; }
            set { this.parameterFileName = value; }
        }

        [Category("TargetDevice")]
        [CategoryOrder(1)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(TargetDeviceConverter))]
        public string TargetDevice
        {
            get
            {
                return this.targetDevice;
            }
            set
            {
                // Only a different value triggers anything. The handler is attached on the first
                // change and then called synchronously, so changeTarget finishes before the setter
                // returns.
                if (this.targetDevice != value)
                {
                    this.targetDevice = value;
                    if (OnTargetDeviceChanged == null)
                    {
                        OnTargetDeviceChanged
                            += new EventHandler(PropertyHolderCalvilorFlowE_OnTargetDeviceChanged);
                    }
                    OnTargetDeviceChanged(this, new EventArgs());
                }
            }
        }

        #endregion

        #region Category: VolTageType

        [Category("VolTageType")]
        [CategoryOrder(2)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(VolTageTypeConverter))]
        public VolTageType VolTageType
        {
            get { return this.volTageType; }
            set { this.volTageType = value; }
        }

        #endregion

        #region Category: CommunicationType

        [Category("CommunicationType")]
        [CategoryOrder(3)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(CommunicationTypeConverter))]
        public string CommunicationType
        {
            get { return this.communicationType; }
            set
            {
                // The comparison ignores trailing NULs, and the value is stored trimmed. The
                // handler re-derives speed, OnTarget and oscillator visibility before the grid is
                // told to refresh.
                if (this.communicationType.TrimEnd(new char[] { '\0' }) != value.TrimEnd(new char[] { '\0' }))
                {
                    this.communicationType = value.TrimEnd(new char[] { '\0' });

                    if (OnCommunicationTypeChanged == null)
                    {
                        OnCommunicationTypeChanged += new EventHandler(PropertyHolderCalvilorFlowE_OnCommunicationTypeChanged);
                    }
                    OnCommunicationTypeChanged(this, new EventArgs());

                    // It informs having changed the value to the cell editing display.
                    raiseForcePropertyValueChanged();
                }
            }
        }

        [Category("CommunicationType")]
        [CategoryOrder(3)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(SpeedTypeConverter))]
        public string Speed
        {
            get
            {
                return this.speed;
            }
            set
            {
                // No validation here; ToByteArray's ConvertTo interprets the text when the file is
                // built.
                this.speed = value;
            }
        }
        #endregion

        #region Supply Oscllator

        [Category("SupplyOscllatorProperty")]
        [CategoryOrder(4)]
        [TypeConverter(typeof(SupplyOscllatorTypeConverter))]
        public SupplyOscllator SupplyOscllatorProperty
        {
            get { return this.supplyOscllator; }
            set { this.supplyOscllator = value; }
        }
        
        #endregion

        #region Category : OperationMode

        [Category("OperationMode")]
        [CategoryOrder(5)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(HexFileSaveSlotNoConverter))]
        public HexFileSaveSlotNoCALVILOR HexFileSlotType
        {
            get
            {
                return this.hexFileSlotType;
            }
            set
            {
                this.hexFileSlotType = value;
            }
        }

        [Category("OperationMode")]
        [CategoryOrder(5)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(OperationModeTypeConverter))]
        public OperationMode OperationModeProperty
        {
            get { return this.operationMode; }
            set { this.operationMode = value; }
        }

        #endregion

        #region Category : SecurityIDSettings

        [Category("SecurityIDSettings")]
        [CategoryOrder(6)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(OcdIDCalvilorNewFlowConverter))]
        public OcdIDCalvilorNewFlow OcdID
        {
            get { return this.ocdId; }
            set { this.ocdId = value; }
        }

        #endregion

        #region Category: OptionByte

        [Category("OptionByte")]
        [CategoryOrder(7)]
        [PropertyOrder(1)]
        public string OptionByte0
        {
            get { return this.optionByte0; }
            set
            {
                // Invalid text is ignored, so the old value stays. Accepted text is normalized to
                // eight uppercase digits, e.g. "1a" becomes "0000001A". OptionByte1..OptionByte8
                // follow the same rule.
                if (checkOptionByteValue(value))
                {
                    string value1 = string.Format("{0:X8}", Convert.ToUInt32(value, 16));
                    this.optionByte0 = value1.ToUpper();
                    
                }
            }
        }

        [Category("OptionByte")]
        [CategoryOrder(7)]
        [PropertyOrder(2)]
        public string OptionByte1
        {
            get { return this.optionByte1; }
            set
            {
                if (checkOptionByteValue(value))
                {
                    string value1 = string.Format("{0:X8}", Convert.ToUInt32(value, 16));
                    this.optionByte1 = value1.ToUpper();
                }
            }
        }

        [Category("OptionByte")]
        [CategoryOrder(7)]
        [PropertyOrder(3)]
        public string OptionByte2
        {
            get { return this.optionByte2; }
            set
            {
                if (checkOptionByteValue(value))
                {
                    string value1 = string.Format("{0:X8}", Convert.ToUInt32(value, 16));
                    this.optionByte2 = value1.ToUpper();
                }
            }
        }

        [Category("OptionByte")]
        [CategoryOrder(7)]
        [PropertyOrder(4)]
        public string OptionByte3
        {
            get { return this.optionByte3; }
            set
            {
                if (checkOptionByteValue(value))
                {
                    string value1 = string.Format("{0:X8}", Convert.ToUInt32(value, 16));
                    this.optionByte3 = value1.ToUpper();
                }
            }
        }

        [Category("OptionByte")]
        [CategoryOrder(7)]
        [PropertyOrder(5)]
        public string OptionByte4
        {
            get { return this.optionByte4; }
            set
            {
                if (checkOptionByteValue(value))
                {
                    string value1 = string.Format("{0:X8}", Convert.ToUInt32(value, 16));
                    this.optionByte4 = value1.ToUpper();
                }
            }
        }

        [Category("OptionByte")]
        [CategoryOrder(7)]
        [PropertyOrder(6)]
        public string OptionByte5
        {
            get { return this.optionByte5; }
            set
            {
                if (checkOptionByteValue(value))
                {
                    string value1 = string.Format("{0:X8}", Convert.ToUInt32(value, 16));
                    this.optionByte5 = value1.ToUpper();
                }
            }
        }

        [Category("OptionByte")]
        [CategoryOrder(7)]
        [PropertyOrder(7)]
        public string OptionByte6
        {
            get { return this.optionByte6; }
            set
            {
                if (checkOptionByteValue(value))
                {
                    string value1 = string.Format("{0:X8}", Convert.ToUInt32(value, 16));
                    this.optionByte6 = value1.ToUpper();
                }
            }
        }

        [Category("OptionByte")]
        [CategoryOrder(7)]
        [PropertyOrder(8)]
        public string OptionByte7
        {
            get { return this.optionByte7; }
            set
            {
                if (checkOptionByteValue(value))
                {
                    string value1 = string.Format("{0:X8}", Convert.ToUInt32(value, 16));
                    this.optionByte7 = value1.ToUpper();
                }
            }
        }

        [Category("OptionByte")]
        [CategoryOrder(7)]
        [PropertyOrder(9)]
        public string OptionByte8
        {
            get { return this.optionByte8; }
            set
            {
                if (checkOptionByteValue(value))
                {
                    string value1 = string.Format("{0:X8}", Convert.ToUInt32(value, 16));
                    this.optionByte8 = value1.ToUpper();
                }
            }
        }

        #endregion

        #region Category: CommandOptions

        [Category("CommandOptions")]
        [CategoryOrder(8)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode BlankCheckBeforeErase
        {
            get { return this.blankCheckBeforeErase; }
            set { this.blankCheckBeforeErase = value; }
        }

        [Category("CommandOptions")]
        [CategoryOrder(8)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode ReadVerifyAfterProgram
        {
            get { return this.readVerifyAfterProgram; }
            set { this.readVerifyAfterProgram = value; }
        }

        [Category("CommandOptions")]
        [CategoryOrder(8)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode SecurityFlagSetAfterProgram
        {
            get { return this.securityFlagSetAfterProgram; }
            set { this.securityFlagSetAfterProgram = value; }
        }

        [Category("CommandOptions")]
        [CategoryOrder(8)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode ChecksumAfterProgram
        {
            get { return this.checksumAfterProgram; }
            set { this.checksumAfterProgram = value; }
        }

        [Category("CommandOptions")]
        [CategoryOrder(8)]
        [PropertyOrder(5)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode OptionByteSetAfterProgram
        {
            get { return this.optionByteSetAfterProgram; }
            set { this.optionByteSetAfterProgram = value; }
        }

        [Category("CommandOptions")]
        [CategoryOrder(8)]
        [PropertyOrder(6)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode OcdIdSetAfterProgram
        {
            get { return this.ocdIdSetAfterProgram; }
            set { this.ocdIdSetAfterProgram = value; }
        }

        #endregion

        #region Category : SecurityFlagSetting

        [Category("SecurityFlagSetting")]
        [CategoryOrder(9)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode ChipEraseDisabled
        {
            get
            {
                return this.chipEraseDisabled;
            }
            set
            {
                // Raises OnChipEraseDisabledChanged only when the value actually changes and a
                // handler is subscribed.
                if (this.chipEraseDisabled != value)
                {
                    this.chipEraseDisabled = value;
                    if (this.OnChipEraseDisabledChanged != null)
                    {
                        this.OnChipEraseDisabledChanged(this, new EventArgs());
                    }
                }
            }
        }

        [Category("SecurityFlagSetting")]
        [CategoryOrder(9)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode BlockEraseDisabled
        {
            // Unlike ChipEraseDisabled, this setter raises no event.
            get { return this.blockEraseDisabled; }
            set { this.blockEraseDisabled = value; }
        }

        [Category("SecurityFlagSetting")]
        [CategoryOrder(9)]
        [PropertyOrder(3)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode ProgramDisabled
        {
            get { return this.programDisabled; }
            set { this.programDisabled = value; }
        }

        [Category("SecurityFlagSetting")]
        [CategoryOrder(9)]
        [PropertyOrder(4)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode ReadDisabled
        {
            get { return this.readDisabled; }
            set { this.readDisabled = value; }
        }

        [Category("SecurityFlagSetting")]
        [CategoryOrder(9)]
        [PropertyOrder(5)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode BootBlockClusterReprogrammingDisabled
        {
            get
            {
                return this.bootBlockClusterReprogrammingDisabled;
            }
            set
            {
                // Raises its event only on a real change with a subscriber, the same way as
                // ChipEraseDisabled.
                if (this.bootBlockClusterReprogrammingDisabled != value)
                {
                    this.bootBlockClusterReprogrammingDisabled = value;
                    if (this.OnBootBlockClusterReprogrammingDisabledChanged != null)
                    {
                        this.OnBootBlockClusterReprogrammingDisabledChanged(this, new EventArgs());
                    }
                }
            }
        }


        [Category("SecurityFlagSetting")]
        [CategoryOrder(9)]
        [PropertyOrder(6)]
        [TypeConverter(typeof(FsBlockTypeConverter))]
        public FSBlock FSBlock
        {
            get
            {
                return this.fSBlock;
            }
            set
            {
                this.fSBlock = value;
            }
        }


        [Category("SecurityFlagSetting")]
        [CategoryOrder(9)]
        [PropertyOrder(7)]
        [TypeConverter(typeof(BootBlockEndTypeConverter))]
        public string BootBlockEnd
        {
            // No check here; ToByteArray and changeTarget compare it against
            // GetBootBlockEndCollection(1).
            get { return this.bootBlockEnd; }
            set { this.bootBlockEnd = value; }
        }

        [Category("SecurityFlagSetting")]
        [CategoryOrder(9)]
        [PropertyOrder(8)]
        [TypeConverter(typeof(FlashShieldWindowTypeConverter))]
        public FlashShieldWindow FlashShieldWindow
        {
            get { return this.flashShieldWindowBlock; }
            set { this.flashShieldWindowBlock = value; }
        }

        #endregion

        #region Category : StandAloneModeType

        [Category("StandAloneModeType")]
        [CategoryOrder(10)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(StandAloneModeTypeConverter))]
        public StandAloneModeType StandAloneModeType
        {
            get { return this.standAloneModeType; }
            set { this.standAloneModeType = value; }
        }

        [Category("StandAloneModeType")]
        [CategoryOrder(10)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(EnableStateModeConverter))]
        [DefaultValue(EnableStateMode.Disable)]
        public EnableStateMode LogRecord
        {
            get { return this.logRecord; }
            set { this.logRecord = value; }
        }

        #endregion

        #region Category : CustomWaitTime

        [Category("CustomWaitTime")]
        [CategoryOrder(11)]
        [PropertyOrder(1)]
        [TypeConverter(typeof(CustomResetTimeConverter))]
        public string CustomResetTime
        {
            get { return this.customResetTime; }
            set { this.customResetTime = value; }
        }

        [Category("CustomWaitTime")]
        [CategoryOrder(11)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(CustomWaitTimeConverter))]
        public string CustomWaitTime
        {
            get { return this.customWaitTime; }
            set { this.customWaitTime = value; }
        }

        #endregion

        [Browsable(false)]
        public static PropertyHolderCalvilorFlowE Instance
        {
            get
            {
                // Created on first access and the same object is returned afterwards;
                // SetPropertyData reloads its state rather than creating a new one.
                if (PropertyHolderCalvilorFlowE.instance == null)
                {
                    PropertyHolderCalvilorFlowE.instance = new PropertyHolderCalvilorFlowE();
                }
                return PropertyHolderCalvilorFlowE.instance;
            }
        }

        [Browsable(false)]
        public override AbstractParameterFile PRMFile
        {
            get { return this.parameterFile; }
        }

        [Browsable(false)]
        public override SETFile SETFile
        {
            get { return this.settingFile; }
        }

        [Browsable(false)]
        public bool IsParameterFileCalvilorFlowE
        {
            // True once SetPropertyData has stored a parameter file; GetVoltageCollection and
            // GetBootBlockEndCollection return empty lists while it is false.
            get { return this.parameterFile != null; }
        }
    }
}
