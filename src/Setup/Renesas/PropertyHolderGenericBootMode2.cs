/*
 * Holds one programming flow's settings as properties grouped for a property grid, loaded from a
 * parameter file and a settings file and written back into the latter. SetPropertyData stores both
 * files and runs per-category initializers in a fixed order, several of which write backing fields
 * directly to skip setter side effects. Afterwards setters keep dependent values in step: clock,
 * peripheral multiplier or speed edits recompute the baud-rate error margin, and device or
 * operation-area edits update the flash-area operation modes, lock bits and read-only rows.
 * checkPropertyGBInput validates the values, and ToByteArray copies them into the settings object
 * and serializes it.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

using Soldevan.StickWriter.Messaging;
using Soldevan.StickWriter.OrgException;
using Soldevan.StickWriter.HexFileManagement;
using Soldevan.StickWriter.Setup.Renesas.GenericBoot;
using Soldevan.StickWriter.ComponentModel;


namespace Soldevan.StickWriter.Setup.Renesas
{
	/// <summary>
	/// One shared instance is reached through Instance. parameterFile and settingFile must be set
	/// by SetPropertyData before the TargetDevice and CommunicationType setters, the
	/// Get...Collection methods, the clock checks or ToByteArray are used, because all of these
	/// dereference both files without null checks.
	/// </summary>
	internal class PropertyHolderGenericBootMode2 : PropertyHolder
	{

		#region GenericBootMode2 static property

		/// <summary>
		///     Selectable communication speeds.
		/// </summary>
		public static readonly int[] genericModeStringTable =
		{
			9600 , 115200 , 615385 , 571429 , 533333 , 500000 ,
			470588 , 444444 , 421053 , 400000 , 380952 , 363636 ,
			347826 , 333333 , 320000 , 307692 , 296296 , 285714 ,
			275862 , 266667 , 258065 , 250000 , 242424 , 235294 ,
			228571 , 222222 , 216216 , 210526 , 205128
		};

		/// <summary>
		/// Scale between the settings file's Clk value and the SupplyClock text. Loading multiplies
		/// by it and saving divides by it, so Clk 1200 shows as "12000000" and saves back as 1200.
		/// The clock-range checks scale the parameter file's limits by it too, and GetErrorMargin
		/// returns "0.0" for a supply clock that is not above it.
		/// </summary>
		private static readonly int SPY_OSC_CONV	= 10000;

		/// <summary>
		/// Limit, in percent, for the absolute error margin in cheakErrorMargin. The comparison is
		/// &gt;=, so 3.99 passes while both 4.00 and -4.00 fail.
		/// </summary>
		private static readonly int ERROR_MARGIN_MAX = 4;

		#endregion


		#region GenericBootMode2 property definition

		/// <summary>
		///     Setting File Name.
		/// </summary>
		[PropertyOrder(1)]
		[Category("Device")]
		[CategoryOrder(1)]
		public string SettingFileName
		{
			get;
			set;
		}


		/// <summary>
		///     Parameter File Name.
		/// </summary>
		[PropertyOrder(2)]
		[Category("Device")]
		[CategoryOrder(1)]
		[ReadOnly(true)]
		public string ParameterFileName
		{
			get;
			set;
		}


		/// <summary>
		/// Backing field for TargetDevice. Loading writes it directly from the selected signature's
		/// device name, so the setter's side effects run only on later edits.
		/// </summary>
		private string targetDevice;
		/// <summary>
		///     Target Device.
		/// </summary>
		[PropertyOrder(3)]
		[Category("Device")]
		[CategoryOrder(1)]
		[TypeConverter(typeof(TargetDeviceRenesasConverter))]
		[RefreshProperties(RefreshProperties.All)]
		public string TargetDevice
		{
			get
			{
				return targetDevice;
			}
			// Assigning a device name looks up its signature index, which is 0 when no name
			// matches. All three flash-area operation modes and NowSigNo are then pointed at that
			// index, and the lock-bit object is rebuilt from that signature's block address table
			// and program block range. The operation-mode objects must already exist, which
			// initializeOperationMode ensures during loading. The lock bits start from a fresh
			// array of the settings file's lock-bit length rather than the stored bits. An
			// existing lock-bit object is reused through chgLockBitBlock.
			set
			{
				targetDevice = value;

				// Setting of the relation between the categories of TargetDevice.
				int i = GetTargetDeviceNo();
				OperationModeParameterArea.SelectedTargetDeviceNo = i;
				OperationModeDataArea.SelectedTargetDeviceNo = i;
				OperationModeUserArea.SelectedTargetDeviceNo = i;

				// The target signature number of the selected device.
				NowSigNo = i;

				// In case of No target connection when Settings form is started,
				// prepare lockBit.
				byte[] lockBitInfo = new byte[settingFile.LockBitInfo.Length];
				uint[] blockAddr   = parameterFile.GetSBlockAddr(parameterFile.Signature[NowSigNo].BATN);
				int sb = parameterFile.Signature[NowSigNo].PSB;
				int eb = parameterFile.Signature[NowSigNo].PEB;
				if(LockBitBlock == null){
					LockBitBlock = new LockBitRenesas(lockBitInfo , blockAddr , sb , eb);
				}
				else{
					LockBitBlock.chgLockBitBlock(lockBitInfo , blockAddr , sb , eb);
				}
			}
		}


		private VolTageType volTageType;
		/// <summary>
		///     Voltage Type.
		/// </summary>
		[PropertyOrder(1)]
		[Category("VolTageType")]
		[CategoryOrder(2)]
		[TypeConverter(typeof(VolTageTypeConverter))]
		[RefreshProperties(RefreshProperties.Repaint)]
		public VolTageType VolTageType
		{
			get
			{
				return volTageType;
			}
			set
			{
				// Each assignment runs changeVoltageType to show or hide TargetVoltageRange.
				// Loading writes volTageType directly and does its own visibility step instead.
				volTageType = value;
				changeVoltageType();
			}
		}


		/// <summary>
		///     Target Voltage Range.
		/// </summary>
		[PropertyOrder(2)]
		[Category("VolTageType")]
		[CategoryOrder(2)]
		[TypeConverter(typeof(YesNoTypeConverter))]
		[DefaultValue(YesNoType.No)]
		public YesNoType TargetVoltageRange
		{
			get;
			set;
		}


		private string supplyClock;
		/// <summary>
		///     Supply Clock.
		/// </summary>
		[PropertyOrder(1)]
		[Category("SupplyOscllatorProperty")]
		[CategoryOrder(3)]
		[RefreshProperties(RefreshProperties.All)]
		public string SupplyClock
		{
			get
			{
				// A null value reads as an empty string, which GetErrorMargin fails to parse and
				// so reports as "0.0".
				if(supplyClock == null){
					return "";
				}
				return supplyClock;
			}
			set
			{
				// Every assignment recomputes ErrorMargin by raising
				// OnCommunicationErrorMarginChanged. The handler is attached only while the event
				// is still null, so it is subscribed once and not once per assignment.
				supplyClock = value;

				// Error margin calculation method
				if(this.OnCommunicationErrorMarginChanged == null) {
					this.OnCommunicationErrorMarginChanged += new EventHandler(PropertyHolderGenericBoot_OnCommunicationErrorMarginChanged);
				}

				this.OnCommunicationErrorMarginChanged(this , new EventArgs());
			}
		}


		private string multipleRateCpu;
		/// <summary>
		///     Multiple Rate for the CPU of Supply Clock.
		/// </summary>
		[PropertyOrder(2)]
		[Category("SupplyOscllatorProperty")]
		[CategoryOrder(3)]
		[TypeConverter(typeof(MultipleRateCpuConverter))]
		[RefreshProperties(RefreshProperties.All)]
		public string MultipleRateCpu
		{
			get
			{
				// Null reads as "0", so saving writes a zero CPU multiplier instead of skipping
				// the field.
				if(multipleRateCpu == null){
					return "0";
				}
				return multipleRateCpu;
			}
			set
			{
				multipleRateCpu = value;
			}
		}


		private string multipleRatePeripheral;
		/// <summary>
		///     Multiple Rate for the Peripheral of Supply Clock.
		/// </summary>
		[PropertyOrder(3)]
		[Category("SupplyOscllatorProperty")]
		[CategoryOrder(3)]
		[TypeConverter(typeof(MultipleRatePeripheralConverter))]
		public string MultipleRatePeripheral
		{
			get
			{
				// Null reads as "0", which GetErrorMargin treats as no margin ("0.0") and which
				// saving writes as a zero multiplier.
				if(multipleRatePeripheral == null){
					return "0";
				}
				return multipleRatePeripheral;
			}
			set
			{
				// Unlike MultipleRateCpu, this setter also recomputes ErrorMargin, because the
				// peripheral multiplier enters the baud-rate calculation and the CPU multiplier
				// does not.
				multipleRatePeripheral = value;

				// Error margin calculation method
				if(this.OnCommunicationErrorMarginChanged == null) {
					this.OnCommunicationErrorMarginChanged += new EventHandler(PropertyHolderGenericBoot_OnCommunicationErrorMarginChanged);
				}

				this.OnCommunicationErrorMarginChanged(this , new EventArgs());
			}
		}


		private string communicationType;
		/// <summary>
		///     Communication Type.
		/// </summary>
		[PropertyOrder(1)]
		[Category("CommunicationType")]
		[CategoryOrder(4)]
		[TypeConverter(typeof(CommunicationTypeConverter))]
		public string CommunicationType
		{
			get
			{
				return communicationType;
			}
			set
			{
				// Changing the type resets speed. In the GenericBoot flow the settings file's baud
				// rate is used; otherwise the first table entry is used, giving "9600 bps". Only
				// the backing field is written, so ErrorMargin is not recomputed here.
				communicationType = value;
				if(settingFile.Mode == FlowType.GenericBoot){
					speed = GetSpeedStringFromSettingFile();
				}
				else{
					speed = string.Format("{0,0:D} bps" , genericModeStringTable[0]);
				}
			}
		}


		/// <summary>
		/// Speed text in the form "&lt;number&gt; bps". GetErrorMargin and setGlobalParameter both
		/// take the digits before the first space. Loading and the CommunicationType setter write
		/// this field directly, which bypasses the Speed setter.
		/// </summary>
		public string speed;
		/// <summary>
		///     Speed.
		/// </summary>
		[PropertyOrder(2)]
		[Category("CommunicationType")]
		[CategoryOrder(4)]
		[TypeConverter(typeof(SpeedTypeConverter))]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string Speed
		{
			get
			{
				return speed;
			}
			set
			{
				// Same pattern as SupplyClock: every assignment recomputes ErrorMargin through the
				// lazily attached handler.
				speed = value;

				// Error margin calculation method
				if(this.OnCommunicationErrorMarginChanged == null) {
					this.OnCommunicationErrorMarginChanged += new EventHandler(PropertyHolderGenericBoot_OnCommunicationErrorMarginChanged);
				}

				this.OnCommunicationErrorMarginChanged(this , new EventArgs());
			}
		}


		/// <summary>
		///     Error margin.
		/// </summary>
		[PropertyOrder(3)]
		[Category("CommunicationType")]
		[CategoryOrder(4)]
		[ReadOnly(true)]
		public string ErrorMargin
		{
			// Holds GetErrorMargin's text, such as "0.16 %" or "0.0", and is the value
			// cheakErrorMargin tests.
			get;
			set;
		}


		private OperationAreaType operationAreaType;
		/// <summary>
		///     Operation area.
		/// </summary>
		[PropertyOrder(1)]
		[Category("OperationMode")]
		[CategoryOrder(5)]
		[TypeConverter(typeof(OperationAreaConverter))]
		[RefreshProperties(RefreshProperties.Repaint)]
		public OperationAreaType Mod
		{
			get
			{
				return operationAreaType;
			}
			set
			{
				// Pushes the area to all three operation modes, then adjusts the dependent
				// options. Block forces ChecksumAfterProgram to Disable and locks it, while any
				// other area unlocks it. Only Chip leaves ClearConfigurationAfterErase editable;
				// every other area forces it to Disable and locks it.
				operationAreaType = value;

				OperationModeParameterArea.OperationArea = value;
				OperationModeDataArea.OperationArea      = value;
				OperationModeUserArea.OperationArea      = value;

				if(value == OperationAreaType.Block){
					ChecksumAfterProgram = EnableStateMode.Disable;
					SetReadOnlyProperty("ChecksumAfterProgram" , true);
				}
				else{
					SetReadOnlyProperty("ChecksumAfterProgram" , false);
				}

				if(value == OperationAreaType.Chip){
					SetReadOnlyProperty("ClearConfigurationAfterErase" , false);
				}
				else{
					ClearConfigurationAfterErase = EnableStateMode.Disable;
					SetReadOnlyProperty("ClearConfigurationAfterErase" , true);
				}
			}
		}


		/// <summary>
		///     Hex file to program the Program Flash.
		/// </summary>
		[PropertyOrder(2)]
		[Category("OperationMode")]
		[CategoryOrder(5)]
		[TypeConverter(typeof(HexFileSaveSlotNoConverter))]
		public HexFileSaveSlotNo  HexFileProgramFlash
		{
			get;
			set;
		}


		/// <summary>
		///     Operation mode to program the Program Flash.
		/// </summary>
		[PropertyOrder(3)]
		[Category("OperationMode")]
		[CategoryOrder(5)]
		[TypeConverter(typeof(OperationModeRenesasTypeConverter))]
		public OperationModeRenesas OperationModeParameterArea
		{
			// The three OperationMode...Area objects are rebuilt on every load by
			// initializeOperationMode. They hold the start and end block numbers that
			// setSignatureSetting turns into addresses.
			get;
			set;
		}


		/// <summary>
		///     Hex file to program the Data Flash.
		/// </summary>
		[PropertyOrder(4)]
		[Category("OperationMode")]
		[CategoryOrder(5)]
		[TypeConverter(typeof(HexFileSaveSlotNoConverter))]
		public HexFileSaveSlotNo  HexFileDataFlash
		{
			get;
			set;
		}


		/// <summary>
		///     Operation mode to program the Data Flash.
		/// </summary>
		[PropertyOrder(5)]
		[Category("OperationMode")]
		[CategoryOrder(5)]
		[TypeConverter(typeof(OperationModeRenesasTypeConverter))]
		public OperationModeRenesas OperationModeDataArea
		{
			get;
			set;
		}


		/// <summary>
		///     Hex file to program the User Flash.
		/// </summary>
		[PropertyOrder(6)]
		[Category("OperationMode")]
		[CategoryOrder(5)]
		[TypeConverter(typeof(HexFileSaveSlotNoConverter))]
		public HexFileSaveSlotNo  HexFileUserFlash
		{
			get;
			set;
		}


		/// <summary>
		///     Operation mode to program the User Flash.
		/// </summary>
		[PropertyOrder(7)]
		[Category("OperationMode")]
		[CategoryOrder(5)]
		[TypeConverter(typeof(OperationModeRenesasTypeConverter))]
		public OperationModeRenesas OperationModeUserArea
		{
			get;
			set;
		}


		/// <summary>
		///     Security ID Retry.
		/// </summary>
		[PropertyOrder(1)]
		[Category("SecuritySettings")]
		[CategoryOrder(6)]
		[TypeConverter(typeof(IDRetryTypeConverter))]
		[DefaultValue(IDRetryType.RetryOff)]
		public IDRetryType SecurityIDRetry
		{
			get;
			set;
		}


		/// <summary>
		///     Lock bit block.
		/// </summary>
		[PropertyOrder(1)]
		[Category("LockBitBlock")]
		[CategoryOrder(7)]
		[TypeConverter(typeof(LockBitRenesasConverter))]
		public LockBitRenesas LockBitBlock
		{
			// Created on first load or first device change, and afterwards updated in place
			// through chgLockBitBlock. setLockBitStatusInfo copies its LockBitAll into the
			// settings file on save.
			get;
			set;
		}


		/// <summary>
		///     Whether or not the Blank check is executed before Erase.
		/// </summary>
		[PropertyOrder(1)]
		[Category("CommandOptions")]
		[CategoryOrder(8)]
		[TypeConverter(typeof(EnableStateModeConverter))]
		[DefaultValue(EnableStateMode.Disable)]
		public EnableStateMode BlankCheckBeforeErase
		{
			get;
			set;
		}


		/// <summary>
		///     Whether or not the Flash CPU initialize is executed after Erase.
		/// </summary>
		[PropertyOrder(2)]
		[Category("CommandOptions")]
		[CategoryOrder(8)]
		[TypeConverter(typeof(EnableStateModeConverter))]
		[DefaultValue(EnableStateMode.Enable)]
		public EnableStateMode ClearConfigurationAfterErase
		{
			get;
			set;
		}


		/// <summary>
		///     Whether or not the unexecuted block setup is executed before Program.
		/// </summary>
		[PropertyOrder(3)]
		[Category("CommandOptions")]
		[CategoryOrder(8)]
		[TypeConverter(typeof(EnableStateModeConverter))]
		[DefaultValue(EnableStateMode.Enable)]
		public EnableStateMode ProgramFill
		{
			get;
			set;
		}


		/// <summary>
		///     Whether or not to execute the verify process during Program.
		/// </summary>
		[PropertyOrder(4)]
		[Category("CommandOptions")]
		[CategoryOrder(8)]
		[TypeConverter(typeof(EnableStateModeConverter))]
		[DefaultValue(EnableStateMode.Disable)]
		public EnableStateMode ReadVerifyAfterProgram
		{
			get;
			set;
		}


		/// <summary>
		///     Whether or not to execute the chceksum process during Program.
		/// </summary>
		[PropertyOrder(5)]
		[Category("CommandOptions")]
		[CategoryOrder(8)]
		[TypeConverter(typeof(EnableStateModeConverter))]
		[DefaultValue(EnableStateMode.Disable)]
		public EnableStateMode ChecksumAfterProgram
		{
			get;
			set;
		}


		/// <summary>
		///     Whether or not it creates the data for the Security Flags Set after PROGRAM.
		/// </summary>
		[PropertyOrder(6)]
		[Category("CommandOptions")]
		[CategoryOrder(8)]
		[TypeConverter(typeof(EnableStateModeConverter))]
		[DefaultValue(EnableStateMode.Disable)]
		public EnableStateMode LockBitFlagSetAfterProgram
		{
			get;
			set;
		}


		/// <summary>
		///     Option setting memory: SPCC.
		/// </summary>
		[PropertyOrder(1)]
		[Category("OptionSettingMemory")]
		[CategoryOrder(9)]
		[TypeConverter(typeof(OFSMEnableStateConverter))]
		[DefaultValue(OFSMEnableState.Enable)]
		public OFSMEnableState Spcc
		{
			get;
			set;
		}


		/// <summary>
		///     Option setting memory: SPCC SPE.
		/// </summary>
		[PropertyOrder(2)]
		[Category("OptionSettingMemory")]
		[CategoryOrder(9)]
		[TypeConverter(typeof(OFSMEnableStateConverter))]
		[DefaultValue(OFSMEnableState.Enable)]
		public OFSMEnableState SpccSpe
		{
			get;
			set;
		}


		/// <summary>
		///     Option setting memory: OSIS.
		/// </summary>
		[PropertyOrder(3)]
		[Category("OptionSettingMemory")]
		[CategoryOrder(9)]
		[TypeConverter(typeof(OFSMEnableStateConverter))]
		[DefaultValue(OFSMEnableState.Enable)]
		public OFSMEnableState Osis
		{
			get;
			set;
		}


		/// <summary>
		///     Option setting memory: OFS.
		/// </summary>
		[PropertyOrder(4)]
		[Category("OptionSettingMemory")]
		[CategoryOrder(9)]
		[TypeConverter(typeof(OFSMEnableStateConverter))]
		[DefaultValue(OFSMEnableState.Enable)]
		public OFSMEnableState Ofs
		{
			get;
			set;
		}


		/// <summary>
		///     Option setting memory: MDE.
		/// </summary>
		[PropertyOrder(5)]
		[Category("OptionSettingMemory")]
		[CategoryOrder(9)]
		[TypeConverter(typeof(OFSMEnableStateConverter))]
		[DefaultValue(OFSMEnableState.Enable)]
		public OFSMEnableState Mde
		{
			get;
			set;
		}


		/// <summary>
		///     Option setting memory: TMEF.
		/// </summary>
		[PropertyOrder(6)]
		[Category("OptionSettingMemory")]
		[CategoryOrder(9)]
		[TypeConverter(typeof(OFSMEnableStateConverter))]
		[DefaultValue(OFSMEnableState.Enable)]
		public OFSMEnableState  Tmef
		{
			get;
			set;
		}


		/// <summary>
		///     Option setting memory: ROM code.
		/// </summary>
		[PropertyOrder(7)]
		[Category("OptionSettingMemory")]
		[CategoryOrder(9)]
		[TypeConverter(typeof(OFSMEnableStateConverter))]
		[DefaultValue(OFSMEnableState.Enable)]
		public OFSMEnableState ROMCode
		{
			get;
			set;
		}


		/// <summary>
		///     Standalone Mode Type.
		/// </summary>
		[PropertyOrder(1)]
		[Category("StandAloneModeType")]
		[CategoryOrder(10)]
		[TypeConverter(typeof(StandAloneModeTypeConverter))]
		public StandAloneModeType StandAloneModeType
		{
			get;
			set;
		}


		/// <summary>
		///     Whether or not the Log recor is executed in STENS.
		/// </summary>
		[PropertyOrder(2)]
		[Category("StandAloneModeType")]
		[CategoryOrder(10)]
		[TypeConverter(typeof(EnableStateModeConverter))]
		[DefaultValue(EnableStateMode.Disable)]
		public EnableStateMode LogRecord
		{
			get;
			set;
		}


		/// <summary>
		///     Custom Reset Time.
		/// </summary>
		[PropertyOrder(1)]
		[Category("CustomWaitTime")]
		[CategoryOrder(11)]
		[TypeConverter(typeof(CustomResetTimeConverter))]
		public string CustomResetTime
		{
			get;
			set;
		}


		/// <summary>
		///     Custom Wait Time.
		/// </summary>
		[PropertyOrder(2)]
		[Category("CustomWaitTime")]
		[CategoryOrder(11)]
		[TypeConverter(typeof(CustomWaitTimeConverter))]
		public string CustomWaitTime
		{
			get;
			set;
		}

		#endregion


		#region ProperyHolder members

		/// <summary>
		/// Lazily created shared instance returned by Instance. The multiplier collections read
		/// their parameter file through it.
		/// </summary>
		private static PropertyHolderGenericBootMode2 instance;

		/// <summary>
		/// Set by SetPropertyData through an as-cast, so a parameter file of another type leaves
		/// this null.
		/// </summary>
		public PRMFileGenericBootMode2 parameterFile;

		/// <summary>
		/// Set the same way as parameterFile. ToByteArray writes every property back into this
		/// object, so saving changes it in place before it is serialized.
		/// </summary>
		public SETFileGenericBootMode2 settingFile;

		[Browsable(false)]
		public static  PropertyHolderGenericBootMode2 Instance
		{
			get
			{
				// Created on first access and never reassigned in this class, so all callers share
				// one object and its state across loads.
				if( instance == null ){
					instance = new PropertyHolderGenericBootMode2();
				}
				return instance;
			}
		}


		[Browsable(false)]
		public override bool                  IsPropertyCALVILOR
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}


		[Browsable(false)]
		public override AbstractParameterFile PRMFile
		{
			get
			{
				// Both overrides expose the typed fields through the base-class types and stay
				// null until SetPropertyData runs.
				return parameterFile;
			}
		}


		[Browsable(false)]
		public override SETFile               SETFile
		{
			get
			{
				return settingFile;
			}
		}


		///<summary>
		///  Target signature number .
		///</summary>
		[Browsable(false)]
		public int NowSigNo
		{
			// Index into parameterFile.Signature for the selected device. It is set from the
			// settings file on load and from GetTargetDeviceNo on a device change, and it is
			// written back as a byte on save.
			get;
			set;
		}


		private List<int> multipleRateCpuList;
		/// <summary>
		///     The Multiple Rate for the CPU of Supply Clock using target.
		/// </summary>
		[Browsable(false)]
		public ReadOnlyCollection<int> MultipleRateCpuCollection
		{
			get{
				// The list is built from the parameter file present at first read and reused until
				// SetPropertyData clears it. Zero bytes in Mul1 are skipped.
				if(multipleRateCpuList == null){
					multipleRateCpuList = new List<int>();

					// Reads through Instance, so the list reflects the shared instance's parameter
					// file and not necessarily this object's.
					PRMFileGenericBootMode2 prm = (PRMFileGenericBootMode2)(Instance.PRMFile);
					foreach(byte tmp in prm.Mul1){
						if((tmp != 0x00)&&((tmp & 0xff) > 0x00)){
							multipleRateCpuList.Add((int)tmp);
						}
					}
				}

				// Each call wraps the cached list in a new read-only view. A view taken earlier
				// keeps pointing at the old list after SetPropertyData forces a rebuild.
				return new ReadOnlyCollection<int>(multipleRateCpuList);
			}
		}


		private List<int> multipleRatePeripheralList;
		/// <summary>
		///     The Multiple Rate for the Peripheral of Supply Clock using target.
		/// </summary>
		[Browsable(false)]
		public ReadOnlyCollection<int> MultipleRatePeripheralCollection
		{
			get{
				// Built the same way as the CPU list, but from the parameter file's Mul2 bytes
				// with zeros skipped; for example, bytes 4, 8, 0 give 4 and 8.
				if(multipleRatePeripheralList == null){
					multipleRatePeripheralList = new List<int>();

					PRMFileGenericBootMode2 prm = (PRMFileGenericBootMode2)(Instance.PRMFile);
					foreach(byte tmp in prm.Mul2){
						if((tmp != 0x00)&&((tmp & 0xff) > 0x00)){
							multipleRatePeripheralList.Add((int)tmp);
						}
					}
				}

				return new ReadOnlyCollection<int>(multipleRatePeripheralList);
			}
		}


		private void initializeDeviceCategoryFromSettingFile()
		{
			// Must run first in referenceSettingFile because it sets NowSigNo, which the
			// operation-mode and lock-bit initializers use as an index. The settings file's SigNo
			// must be a valid signature index; an out-of-range value throws and is wrapped below.
			try{
				// Setting File Name
				SettingFileName     = settingFile.SfName;

				// Parameter File Name
				ParameterFileName   = settingFile.PfName;

				// Target Device
				targetDevice        = parameterFile.Signature[settingFile.SigNo].DeviceName;

				// The target signature number of the selected device.
				NowSigNo = settingFile.SigNo;
			}
			catch(Exception ex) { 
				// An exception whose exact type is Exception or SystemException is rethrown
				// unchanged. Any other type, including derived ones such as
				// NullReferenceException, is wrapped in an InvalidOperationException that carries
				// the original. A null settingFile from SetPropertyData therefore surfaces as
				// "Initialization failed.". The other initializers repeat this pattern.
				if(( ex.GetType() == typeof(Exception) ) ||
				   ( ex.GetType() == typeof(SystemException) ) ){
					throw;
				}
				throw new InvalidOperationException("Initialization failed." , ex);
			}
		}


		private void initializeSupplyVoltage()
		{
			try{
				// Voltage Type.
				volTageType = settingFile.Vdd;

				// Target Voltage Range.
				if(parameterFile.VST == FunctionSupportState.Support){
					// TargetVoltageRange is shown only when the parameter file marks VST as
					// Support and 5 V is selected. It then takes Yes exactly when the settings
					// file's Vstf is Support.
					if(this.VolTageType == VolTageType.Output5V){
						SetBrowsableProperty("TargetVoltageRange" , true);
						if(settingFile.Vstf == FunctionSupportState.Support){
							TargetVoltageRange = YesNoType.Yes;
						}
						 else{
							TargetVoltageRange = YesNoType.No;
						 }
					 }
					 else {
						SetBrowsableProperty("TargetVoltageRange" , false);
					}
				}
				else{
					SetBrowsableProperty("TargetVoltageRange" , false);
				}
			}
			catch(Exception ex) { 
				if(( ex.GetType() == typeof(Exception) ) ||
				   ( ex.GetType() == typeof(SystemException) ) ){
					throw;
				}
				throw new InvalidOperationException("Initialization failed." , ex);
			}
		}


		private void initializeSupplyOscillator()
		{
			try{
				// Supply Clock
				string strTemp  = null;
				// Scales Clk up by SPY_OSC_CONV before converting it to text, so 1600 becomes
				// "16000000". Only the backing field is written, so no error margin is computed
				// yet.
				strTemp  = (settingFile.Clk * SPY_OSC_CONV).ToString();
				// The peripheral multiplier below goes through its setter, so ErrorMargin is
				// computed here with the speed left over from before. initializeCommunication
				// recomputes it afterwards, which is why it must run after this method.
				supplyClock = strTemp;

				// Multiple Rate for the CPU
				multipleRateCpu = settingFile.Mul1.ToString();

				// Multiple Rate for the Peripheral 
				MultipleRatePeripheral = settingFile.Mul2.ToString();

				// Set Read only
				SetReadOnlyProperty("SupplyClock" , true);
				SetReadOnlyProperty("MultipleRateCpu" , true);
				SetReadOnlyProperty("MultipleRatePeripheral" , true);
			}
			catch(Exception ex) { 
				if(( ex.GetType() == typeof(Exception) ) ||
				   ( ex.GetType() == typeof(SystemException) ) ){
					throw;
				}
				throw new InvalidOperationException("Initialization failed." , ex);
			}
		}


		private void initializeCommunication()
		{
			try{
				// GetCommunicationTypeStringFromSettingFile also hides the CommunicationType row
				// and always returns this flow's name. The speed comes from the settings file's
				// baud rate whatever the file's mode, unlike in the CommunicationType setter.
				// ErrorMargin is then computed with the freshly loaded speed and oscillator
				// values.
				communicationType = GetCommunicationTypeStringFromSettingFile();
				speed = GetSpeedStringFromSettingFile();
				ErrorMargin = GetErrorMargin();
			}
			catch(Exception ex) { 
				if(( ex.GetType() == typeof(Exception) ) ||
				   ( ex.GetType() == typeof(SystemException) ) ){
					throw;
				}
				throw new InvalidOperationException("Initialization failed." , ex);
			}
		}


		private void initializeOperationMode()
		{
			try{
				// Operation area.
				operationAreaType = settingFile.MOD;

				// operationAreaType is written directly, so the Mod setter's ChecksumAfterProgram
				// handling does not run here. initializeCommandOption handles that option instead
				// by reading Mod back.
				if(operationAreaType == OperationAreaType.Chip){
					SetReadOnlyProperty("ClearConfigurationAfterErase" , false);
				}
				else{
					ClearConfigurationAfterErase = EnableStateMode.Disable;
					SetReadOnlyProperty("ClearConfigurationAfterErase" , true);
				}


				// Hex file to program the Program Flash.
				HexFileProgramFlash     = settingFile.ProgramArea;

				// Operation mode to program the Program Flash.
				OperationModeParameterArea = new OperationModeRenesas(parameterFile ,
																 settingFile ,
																 UseBlockType.PROGRAM_TYPE);

				// Hex file to program the Data Flash.
				HexFileDataFlash        = settingFile.DataArea;

				// Operation mode to program the Data Flash.
				OperationModeDataArea = new OperationModeRenesas(parameterFile ,
															settingFile ,
															UseBlockType.DATA_TYPE);

				// Hex file to program the User Flash.
				HexFileUserFlash        = settingFile.UserArea;

				// Operation mode to program the User Flash.
				OperationModeUserArea = new OperationModeRenesas(parameterFile ,
															settingFile ,
															UseBlockType.USER_TYPE);

				// Each area's hex-file and operation-mode rows are hidden when the selected
				// signature reports zero memory size for that area.
				if(parameterFile.Signature[NowSigNo].PMEMSIZE == 0x00){
					SetBrowsableProperty("HexFileProgramFlash"      , false);
					SetBrowsableProperty("OperationModeParameterArea"  , false);
				}
				else{
					SetBrowsableProperty("HexFileProgramFlash"      , true);
					SetBrowsableProperty("OperationModeParameterArea"  , true);
				}

				if(parameterFile.Signature[NowSigNo].DMEMSIZE == 0x00){
					SetBrowsableProperty("HexFileDataFlash"      , false);
					SetBrowsableProperty("OperationModeDataArea"  , false);
				}
				else{
					SetBrowsableProperty("HexFileDataFlash"      , true);
					SetBrowsableProperty("OperationModeDataArea"  , true);
				}

				if(parameterFile.Signature[NowSigNo].UMEMSIZE == 0x00){
					SetBrowsableProperty("HexFileUserFlash"      , false);
					SetBrowsableProperty("OperationModeUserArea"  , false);
				}
				else{
					SetBrowsableProperty("HexFileUserFlash"      , true);
					SetBrowsableProperty("OperationModeUserArea"  , true);
				}
			}
			catch(Exception ex) { 
				if(( ex.GetType() == typeof(Exception) ) ||
				   ( ex.GetType() == typeof(SystemException) ) ){
					throw;
				}
				else if(( ex.GetType() == typeof(ArgumentOutOfRangeException) ) ||
						  ( ex.GetType() == typeof(IndexOutOfRangeException) ) ){
					// Here, out-of-range indexes, for example a SigNo past the end of the
					// signature table, become a different exception type carrying "Setting File
					// Failed" instead of the generic wrapper.
					throw new StickWriterGuiException("Setting File Failed" , ex);
				}
				throw new InvalidOperationException("Initialization failed." , ex);
			}
		}


		private void initializeIDCode()
		{
			try{
				// Security ID Retry.
				SecurityIDRetry  = settingFile.IDr;
			}
			catch(Exception ex) { 
				if(( ex.GetType() == typeof(Exception) ) ||
				   ( ex.GetType() == typeof(SystemException) ) ){
					throw;
				}
				throw new InvalidOperationException("Initialization failed." , ex);
			}

		}

		private void initializeLockBit()
		{
			try{
				// Unlike the TargetDevice setter, loading uses the stored lock bits together with
				// the selected signature's start-block addresses and program block range.
				byte[] lockBitInfo  = settingFile.LockBitInfo;
				uint[] blockAddr    = parameterFile.GetSBlockAddr(parameterFile.Signature[NowSigNo].BATN);
				int sb     = parameterFile.Signature[NowSigNo].PSB;
				int eb     = parameterFile.Signature[NowSigNo].PEB;
				if(LockBitBlock == null){
					LockBitBlock = new LockBitRenesas(lockBitInfo , blockAddr , sb , eb);
				}
				else{
					LockBitBlock.chgLockBitBlock(lockBitInfo , blockAddr , sb , eb);
				}

				// The lock-bit row is shown only when IsSecurableDevice(true) holds.
				if(settingFile.IsSecurableDevice(true)){
					SetBrowsableProperty("LockBitBlock" , true);
				}
				else{
					SetBrowsableProperty("LockBitBlock" , false);
				}
			}
			catch(Exception ex) { 
				if(( ex.GetType() == typeof(Exception) ) ||
				   ( ex.GetType() == typeof(SystemException) ) ){
					throw;
				}
				throw new InvalidOperationException("Initialization failed." , ex);
			}

		}


		private void initializeCommandOption()
		{
			// Each option is Enable exactly when its flag bit is set in the settings file's Co
			// value, and setGlobalParameter writes the same bits back.
			// ClearConfigurationAfterErase maps to the WideVoltageMode bit and ProgramFill maps to
			// ProtectBitSetAfterProgram.
			try{

				// Whether or not the Blank check is executed before Erase.
				BlankCheckBeforeErase                     = ((settingFile.Co & CommandOptionsType.BlankCheckBeforeErase) == CommandOptionsType.BlankCheckBeforeErase ? EnableStateMode.Enable : EnableStateMode.Disable);

				// Whether or not the Flash CPU initialize is executed after Erase.
				ClearConfigurationAfterErase              = ((settingFile.Co & CommandOptionsType.WideVoltageMode) == CommandOptionsType.WideVoltageMode ? EnableStateMode.Enable : EnableStateMode.Disable);

				// Whether or not to execute the verify process during Program.
				ReadVerifyAfterProgram                    = ((settingFile.Co & CommandOptionsType.ReadVerifyAfterProgram) == CommandOptionsType.ReadVerifyAfterProgram ? EnableStateMode.Enable : EnableStateMode.Disable);

				// Whether or not to execute the chceksum process during Program.
				if(this.Mod == OperationAreaType.Chip){
					// This reads Mod, so initializeOperationMode must have run first. Only Chip
					// keeps the stored checksum option; every other area forces it to Disable and
					// locks it.
					SetReadOnlyProperty("ChecksumAfterProgram" , false);
					ChecksumAfterProgram = (((settingFile.Co & CommandOptionsType.ChecksumAfterProgram) == CommandOptionsType.ChecksumAfterProgram) ? EnableStateMode.Enable : EnableStateMode.Disable);
				}
				else{
					ChecksumAfterProgram = EnableStateMode.Disable;
					SetReadOnlyProperty("ChecksumAfterProgram" , true);
				}

				// Whether or not it creates the data for the Security Flags Set after PROGRAM.

				if(!(settingFile.IsSecurableDevice(false))){
					// On a device that is not securable the option is hidden and forced to
					// Disable, so saving clears its flag.
					SetBrowsableProperty("LockBitFlagSetAfterProgram" , false);
					LockBitFlagSetAfterProgram = EnableStateMode.Disable;
				}
				else{
					SetBrowsableProperty("LockBitFlagSetAfterProgram" , true);
					LockBitFlagSetAfterProgram = ((settingFile.Co & CommandOptionsType.SecurityFlagSetAfterProgram) == CommandOptionsType.SecurityFlagSetAfterProgram ? EnableStateMode.Enable : EnableStateMode.Disable);
				}

				// Whether or not it creates the data for the ID Code protect release bit set after PROGRAM.
				ProgramFill                                 = ((settingFile.Co & CommandOptionsType.ProtectBitSetAfterProgram) == CommandOptionsType.ProtectBitSetAfterProgram ? EnableStateMode.Enable : EnableStateMode.Disable);
			}
			catch(Exception ex) { 
				if(( ex.GetType() == typeof(Exception) ) ||
				   ( ex.GetType() == typeof(SystemException) ) ){
					throw;
				}
				throw new InvalidOperationException("Initialization failed." , ex);
			}
		}


		private void initializeOFSM()
		{
			try{
				// Uses the same bit-to-Enable mapping over OFSM: each of the seven options is
				// Enable when its bit is set, and setGlobalParameter rebuilds OFSM from them.
				Spcc     = ((settingFile.OFSM & OptionSettingMemoryOptions.SPCC    ) == OptionSettingMemoryOptions.SPCC     ? OFSMEnableState.Enable : OFSMEnableState.Disable);
				SpccSpe  = ((settingFile.OFSM & OptionSettingMemoryOptions.SPCC_SPE) == OptionSettingMemoryOptions.SPCC_SPE ? OFSMEnableState.Enable : OFSMEnableState.Disable);
				Osis     = ((settingFile.OFSM & OptionSettingMemoryOptions.OSIS    ) == OptionSettingMemoryOptions.OSIS     ? OFSMEnableState.Enable : OFSMEnableState.Disable);
				Ofs      = ((settingFile.OFSM & OptionSettingMemoryOptions.OFS     ) == OptionSettingMemoryOptions.OFS      ? OFSMEnableState.Enable : OFSMEnableState.Disable);
				Mde      = ((settingFile.OFSM & OptionSettingMemoryOptions.MDE     ) == OptionSettingMemoryOptions.MDE      ? OFSMEnableState.Enable : OFSMEnableState.Disable);
				Tmef     = ((settingFile.OFSM & OptionSettingMemoryOptions.TMEF    ) == OptionSettingMemoryOptions.TMEF     ? OFSMEnableState.Enable : OFSMEnableState.Disable);
				ROMCode  = ((settingFile.OFSM & OptionSettingMemoryOptions.ROMCODE ) == OptionSettingMemoryOptions.ROMCODE  ? OFSMEnableState.Enable : OFSMEnableState.Disable);
			}
			catch(Exception ex) { 
				if(( ex.GetType() == typeof(Exception) ) ||
				   ( ex.GetType() == typeof(SystemException) ) ){
					throw;
				}
				throw new InvalidOperationException("Initialization failed." , ex);
			}
		}


		private void initializeStandAlone()
		{
			// LogRecord is the settings file's Count byte cast to the enum; setGlobalParameter
			// casts it back to a byte on save.
			try{
				// Standalone Mode Type.
				StandAloneModeType = settingFile.Standalone;

				// Whether or not the Log recor is executed in STENS.
				LogRecord = (EnableStateMode)settingFile.Count;
			}
			catch(Exception ex) { 
				if(( ex.GetType() == typeof(Exception) ) ||
				   ( ex.GetType() == typeof(SystemException) ) ){
					throw;
				}
				throw new InvalidOperationException("Initialization failed." , ex);
			}
		}


		private void initializeCustumResetTime()
		{
			try{
				// Both times are held as decimal text. checkCustomResetTime and
				// checkCustomWaitTime accept 0 to 4000, and saving parses them with uint.Parse.
				CustomResetTime = settingFile.RTime.ToString();

				CustomWaitTime = settingFile.RdTime.ToString();
			}
			catch(Exception ex) { 
				if(( ex.GetType() == typeof(Exception) ) ||
				   ( ex.GetType() == typeof(SystemException) ) ){
					throw;
				}
				throw new InvalidOperationException("Initialization failed." , ex);
			}
		}


		/// <summary>
		/// Raised by the SupplyClock, MultipleRatePeripheral and Speed setters; its one handler
		/// recomputes ErrorMargin.
		/// </summary>
		private event EventHandler OnCommunicationErrorMarginChanged;

		#region Get Collection

		public override ReadOnlyCollection<string> GetBootBlockEndCollection(int step)
		{
			throw new Exception("The method or operation is not implemented.");
		}


		public override ReadOnlyCollection<string> GetSckItemCollection()
		{
			throw new Exception("The method or operation is not implemented.");
		}


		public override ReadOnlyCollection<StandAloneModeType> GetStandardAloneModeCollection()
		{
			List<StandAloneModeType> list = new List<StandAloneModeType>();

			// Devices whose settings file marks IDFlg as Support get five standalone modes. Others
			// get only EPV, EraseOnly and NoOperation.
			if(settingFile.IDFlg == FunctionSupportState.Support){
				// EPV
				list.Add(StandAloneModeType.EPV);

				// Verify only
				list.Add(StandAloneModeType.VerifyOnly);

				// Erase only
				list.Add(StandAloneModeType.EraseOnly);

				// Blank check only
				list.Add(StandAloneModeType.BlankCheckOnly);

				// No operation
				list.Add(StandAloneModeType.NoOperation);
			}
			else{
				// EPV
				list.Add(StandAloneModeType.EPV);

				// Erase only
				list.Add(StandAloneModeType.EraseOnly);

				// No operation
				list.Add(StandAloneModeType.NoOperation);
			}

			return new ReadOnlyCollection<StandAloneModeType>(list);
		}


		public override ReadOnlyCollection<string> GetUartItemCollection()
		{
			List<string> list = new List<string>();

			// Produces one "<number> bps" entry per table value in table order, 29 in all, for
			// example "115200 bps". These texts are what the Speed setter and setGlobalParameter
			// parse back.
			foreach( int tmp in PropertyHolderGenericBootMode2.genericModeStringTable ) {
				list.Add( string.Format("{0,0:D} bps" , tmp) );
			}

			return new ReadOnlyCollection<string>(list);
		}


		public override ReadOnlyCollection<VolTageType> GetVoltageCollection()
		{
			List<VolTageType> list = new List<VolTageType>();

			// When the parameter file's VddMax equals the byte value of Output33V, only
			// target-supplied power and 3.3 V are offered; any other VddMax adds 5 V.
			if(parameterFile.VddMax == Convert.ToByte(VolTageType.Output33V)){
				list.Add(VolTageType.OutputTarget);
				list.Add(VolTageType.Output33V);
			}
			else{
				// VDD TargetDevice
				list.Add(VolTageType.OutputTarget);

				// VDD 3.3V
				list.Add(VolTageType.Output33V);

				// VDD 5.0V
				list.Add(VolTageType.Output5V);
			}

			// Target Voltage Range.
			if(parameterFile.VST == FunctionSupportState.Support){
				// Besides building the list, this repeats the load-time visibility step for
				// TargetVoltageRange. While 5 V is selected it also resets the option's value from
				// the settings file's Vstf.
				if(this.VolTageType == VolTageType.Output5V){
					SetBrowsableProperty("TargetVoltageRange" , true);
					if(settingFile.Vstf == FunctionSupportState.Support){
						TargetVoltageRange = YesNoType.Yes;
					}
					 else{
						TargetVoltageRange = YesNoType.No;
					 }
				 }
				 else {
					SetBrowsableProperty("TargetVoltageRange" , false);
				}
			}
			else{
				SetBrowsableProperty("TargetVoltageRange" , false);
			}

			return new ReadOnlyCollection<VolTageType>(list);
		}

		#endregion


		#region Property Converter

		public override byte GetNowSigNo()
		{
			// Returns NowSigNo narrowed to a byte, the same width setSignatureSetting stores as
			// SigNo.
			return (byte)NowSigNo;
		}


		public override void SetPropertyData(AbstractParameterFile prmFile , SETFile setFile)
		{
			// The as-casts yield null for files of another type, which makes the first initializer
			// fail with an InvalidOperationException. Clearing the two multiplier caches makes the
			// next read rebuild them from the new parameter file, and referenceSettingFile then
			// fills every category.
			parameterFile = prmFile as PRMFileGenericBootMode2;
			settingFile   = setFile   as SETFileGenericBootMode2;
			multipleRateCpuList = null;
			multipleRatePeripheralList = null;

			referenceSettingFile();
		}


		public override bool checkCustomResetTime()
		{
			uint value;
			// uint.TryParse rejects empty or non-numeric text and negative numbers, so only whole
			// numbers from 0 to 4000 pass; for example, "4000" passes while "4001" and "-1" fail.
			if( uint.TryParse(this.CustomResetTime, out value) == false ){
				return false;
			}

			if(value > 4000){
				return false;
			}

			if(value < 0){
				return false;
			}

			return true;
		}


		public override bool checkCustomWaitTime()
		{
			uint value;
			// Applies the same rule as the reset time: only whole numbers from 0 to 4000 pass.
			if( uint.TryParse(this.CustomWaitTime, out value) == false ){
				return false;
			}

			if(value > 4000){
				return false;
			}

			if(value < 0){
				return false;
			}

			return true;
		}


		public override FlowType GetFlowType()
		{
			return FlowType.GenericBootMode2;
		}


		public string GetCommunicationTypeStringFromSettingFile()
		{
			// Hides the CommunicationType row as a side effect, so calling this only to read the
			// name still changes the grid.
			SetBrowsableProperty("CommunicationType" , false);
			return FlowType.GenericBootMode2.ToString();
		}


		public string GetSpeedStringFromSettingFile()
		{
			// Formats the stored baud rate as "<number> bps", so 115200 gives "115200 bps", the
			// format the rest of the class parses.
			return string.Format("{0,0:D} bps" , settingFile.Baudrate) ;
		}


		private void changeVoltageType()
		{
			try{
				// Target Voltage Range.
				if(parameterFile.VST == FunctionSupportState.Mode2){
					if(this.VolTageType == VolTageType.Output5V){
						SetBrowsableProperty("TargetVoltageRange" , true);
						if(settingFile.Vstf == FunctionSupportState.Mode2){
							TargetVoltageRange = YesNoType.Yes;
						}
						 else{
							TargetVoltageRange = YesNoType.No;
						 }
					 }
					 else {
						SetBrowsableProperty("TargetVoltageRange" , false);
					}
				}
				else{
					SetBrowsableProperty("TargetVoltageRange" , false);
				}
			}
			catch(Exception ex) { 
				if(( ex.GetType() == typeof(Exception) ) ||
				   ( ex.GetType() == typeof(SystemException) ) ){
					throw;
				}
				throw new InvalidOperationException("Initialization failed." , ex);
			}
		}


		public string GetErrorMargin()
		{
			// Every failed parse, non-positive input, supply clock not above SPY_OSC_CONV, empty
			// speed or exception yields "0.0". A computed result reads like "0.16 %".
			string errorMargin = "0.0";

			try{
				double tmpSupplyClock				= 0.0;
				double tmpMultipleRatePeripheral	= 0.0;
				double tmpSpeed						= 0.0;
				double tmpErrorRate					= 0.0;

				// Get the Supply clock in target device
				if(!double.TryParse(this.SupplyClock , out tmpSupplyClock)){
					return errorMargin;
				}
				if(tmpSupplyClock <= SPY_OSC_CONV){
					return errorMargin;
				}

				// Get the Peripheral clock
				if(!double.TryParse(this.MultipleRatePeripheral , out tmpMultipleRatePeripheral)){
					return errorMargin;
				}
				if(tmpMultipleRatePeripheral <= 0.0){
					return errorMargin;
				}

				// Get the target Baudrate
				if(! string.IsNullOrEmpty(this.speed) ){
					// Takes the digits before the first space. Speed text without a space throws
					// here and is caught below, giving "0.0".
					string speedStr = this.speed.Substring(0 , this.speed.IndexOf(' '));

					if(!double.TryParse(speedStr , out tmpSpeed)){
						return errorMargin;
					}
					if(tmpSpeed <= 0.0){
						return errorMargin;
					}

					// The divisor 64 × speed × 2^-1 equals 32 × speed, and N is the rounded clock
					// ratio minus one. For example, 12000000 × 4 = 48000000 divided by 32 × 115200
					// = 3686400 is 13.02, so N = 12. Math.Round rounds midpoints to even.
					double tmpN = Math.Round( ( (tmpSupplyClock * tmpMultipleRatePeripheral) / (64 * tmpSpeed * Math.Pow(2 , -1)) ) - 1 , 0);
					if(tmpN <= 0){
						// When N comes out zero or negative, the smaller divisor 16 × speed is
						// tried. For example, 20000000 at 615385 bps gives 1.02 − 1, rounded to 0,
						// on the first try and 2.03 − 1, rounded to 1, here. If N is still not
						// positive, "0.0" is returned.
						tmpN = Math.Round( ( (tmpSupplyClock * tmpMultipleRatePeripheral) / (32 * tmpSpeed * Math.Pow(2 , -1)) ) - 1 , 0);
						if(tmpN <= 0){
							return errorMargin;
						}
						else{
							// The error is the ratio of the actual divisor to the ideal one minus
							// one, in percent, rounded to two places. For the second example,
							// 20000000 / (9846160 × 2) − 1 ≈ 0.0156, which gives 1.56.
							tmpErrorRate = Math.Round( (tmpSupplyClock * tmpMultipleRatePeripheral / (tmpSpeed * 32 * Math.Pow(2 , -1) * (tmpN + 1) ) - 1) * 100 , 2);
						}
					}
					else{
						// For the first example, 48000000 / (3686400 × 13) − 1 ≈ 0.0016, which
						// gives 0.16; ToString("F") then yields "0.16" and " %" is appended.
						tmpErrorRate = Math.Round( (tmpSupplyClock * tmpMultipleRatePeripheral / (tmpSpeed * 64 * Math.Pow(2 , -1) * (tmpN + 1) ) - 1) * 100 , 2);
					}

					return tmpErrorRate.ToString("F") + " %";
				}

				return errorMargin;
			}
			catch{
				return errorMargin;
			}
		}


		public int GetTargetDeviceNo()
		{
			// The target signature number of the selected device.
			int selectSigNo = 0;
			// Compares each signature's device name, with NUL characters trimmed from both ends,
			// against targetDevice. The first match wins, and no match gives 0, the first
			// signature.
			for(int i = 0; i < parameterFile.Signature.Length ; i++){
				if(parameterFile.Signature[i].DeviceName.Trim(new char[] {'\0'}) == targetDevice){
					selectSigNo = i;
					break;
				}
			}

			return selectSigNo;
		}


		/// <summary>
		/// The order of steps matters. The device step sets NowSigNo for the operation-mode and
		/// lock-bit steps. The oscillator step precedes communication so the final ErrorMargin uses
		/// the loaded speed. Operation mode precedes command options, which read Mod. An exception
		/// stops the sequence, leaving later categories with their earlier values.
		/// </summary>
		private void referenceSettingFile()
		{
			// [Device] category.
			initializeDeviceCategoryFromSettingFile();

			// [SupplyVoltage] category.
			initializeSupplyVoltage();

			// [SupplyOscillator] category.
			initializeSupplyOscillator();

			// [Communicaiton] category
			initializeCommunication();

			// [OperationMode] category.
			initializeOperationMode();

			// [SecuritySettings] category.
			initializeIDCode();


			// [LockBitBlock] category.
			initializeLockBit();


			// [CommandOption] category.
			initializeCommandOption();


			// [OptionSettingMemory] category.
			initializeOFSM();


			// [StandAloneOperation] category
			initializeStandAlone();


			// [CustomResetTime] category
			initializeCustumResetTime();

		}


		public static bool GetMultiParameter(byte multiParameter, ref string multiString)
		{
			// Splits a nonzero byte into its high and low nibbles as "<high>.<low>", so 0x23 gives
			// "2.3" and 0xA1 gives "10.1". A zero byte returns false and leaves multiString
			// untouched.
			if ((multiParameter & 0xff) != 0x00){
				int tmpIpll        = (multiParameter & 0xf0) >> 4;
				int tmpSystemClock =  multiParameter & 0x0f;
				multiString        = string.Format("{0:D1}.{1:D1}" , tmpIpll , tmpSystemClock);
				return true;
			}
			else{
				return false;
			}
		}


		public object OperationAreaConvertTo(string str)
		{
			// Matches the enum names of Chip and Block exactly and case-sensitively. Any other
			// text is returned unchanged as the string itself.
			if(str == OperationAreaType.Chip.ToString()){
				return OperationAreaType.Chip;
			}
			else if(str == OperationAreaType.Block.ToString()){
				return OperationAreaType.Block;
			}

			return str;
		}


		private void PropertyHolderGenericBoot_OnCommunicationErrorMarginChanged(object sender , EventArgs e)
		{
			// Error margin calculation method
			ErrorMargin = GetErrorMargin();                            
		}


		private void setSettingFileInfo()
		{
			// Setting File Info
			settingFile.SettingFileVersion = (ushort)(0x0400 | SETFile.SFVer);
			settingFile.SCrc               = 0;
			settingFile.PfName             = ParameterFileName;
			settingFile.SfName             = SettingFileName;
		}


		private void setCommunicationModeSetting()
		{
			// Communication Mode Setting
			settingFile.Mode = FlowType.GenericBootMode2;
			settingFile.ProgramArea = HexFileProgramFlash;
			settingFile.DataArea    = HexFileDataFlash;
			settingFile.UserArea    = HexFileUserFlash;
		}


		private void setGlobalParameter()
		{
			// Voltage Type
			settingFile.Vdd = volTageType;

			// Target Voltage Range
			if(settingFile.Vst == FunctionSupportState.Support){
				if(volTageType == VolTageType.Output5V){
					// When Vst is supported, 5 V output saves Vstf from TargetVoltageRange and
					// 3.3 V always as NotSupport. The target-supplied voltage also follows
					// TargetVoltageRange.
					settingFile.Vstf = (TargetVoltageRange == YesNoType.Yes ? FunctionSupportState.Support : FunctionSupportState.NotSupport);
				}
				else if(volTageType == VolTageType.Output33V){
					settingFile.Vstf = FunctionSupportState.NotSupport;
				}
				else if(TargetVoltageRange == YesNoType.Yes){
					settingFile.Vstf = FunctionSupportState.Support;
				}
				else{
					settingFile.Vstf = FunctionSupportState.NotSupport;
				}
			}
			else{
				settingFile.Vstf = FunctionSupportState.NotSupport;
			}

			// Log record
			settingFile.Count = (byte)LogRecord;

			// Standalone
			settingFile.Standalone = StandAloneModeType;


			// Baudrate
			int index = speed.IndexOf(' ');
			// Takes the number before the first space of speed, so "115200 bps" gives 115200.
			// uint.Parse throws on non-numeric text, leaving the settings object partly updated by
			// the steps already done.
			string tmpSpeed = speed.Substring(0 , index);
			settingFile.Baudrate  = uint.Parse(tmpSpeed);

			// Supply Clock
			uint tmpClk;
			// Reverses the load scaling, so "12000000" saves as Clk 1200. The division drops any
			// remainder, so "12005000" also saves as 1200, and text that does not parse leaves Clk
			// as it was.
			if(uint.TryParse(SupplyClock , out tmpClk)){
				tmpClk = (uint)((ulong)tmpClk / (ulong)SPY_OSC_CONV);
				settingFile.Clk = (ushort) tmpClk;
			}


			// Multiple Rate for the CPU
			string tmpMul1 = MultipleRateCpu;
			// The getters turn null into "0", so these tests only skip an empty string. byte.Parse
			// throws for values outside 0 to 255.
			if(! string.IsNullOrEmpty(MultipleRateCpu)){
				settingFile.Mul1 = byte.Parse(MultipleRateCpu);
			}

			// Multiple Rate for the Peripheral
			if(! string.IsNullOrEmpty(MultipleRatePeripheral)){
				settingFile.Mul2 = byte.Parse(MultipleRatePeripheral);
			}

			// Custom Reset Time
			settingFile.RTime = uint.Parse(this.CustomResetTime);
			settingFile.RdTime = uint.Parse(this.CustomWaitTime);

			// The same two times are also stored in packed form. Each value's Sg2Time is
			// serialized into four bytes: the reset time into bytes 0 to 3 and the wait time into
			// bytes 4 to 7 of an eight-byte buffer. Each half is then read back as a UInt32 in the
			// machine's byte order for RTimeT and RdTimeT.
			Sg2Time tmpSg2Time = new Sg2Time();
			uint[] customResetTime = new uint[2];
			byte[] setTimeArry = new byte[8];

			customResetTime[0] = uint.Parse(this.CustomResetTime);
			customResetTime[1] = uint.Parse(this.CustomWaitTime);

			for(int i = 0 ; i < customResetTime.Length ; i++){
				Sg2Time.GetSg2TimeValue(customResetTime[i] , tmpSg2Time);
				Array.Copy(Sg2Time.ToByteArray(tmpSg2Time) , 0 , setTimeArry , (i * 4) ,4);
			}

			settingFile.RTimeT = BitConverter.ToUInt32(setTimeArry , 0);
			settingFile.RdTimeT = BitConverter.ToUInt32(setTimeArry , 4);



			// Command Option

			// Whether or not the Blank check is executed before Erase.
			settingFile.Co  = CommandOptionsType.None;
			// Co is rebuilt from None, so after saving only the six options below can be set and
			// any other flag read at load is dropped. The bit mapping matches
			// initializeCommandOption.
			settingFile.Co |= (BlankCheckBeforeErase == EnableStateMode.Enable ? CommandOptionsType.BlankCheckBeforeErase : 0);

			// Whether or not to execute the verify process during Program.
			settingFile.Co |= (ReadVerifyAfterProgram == EnableStateMode.Enable ? CommandOptionsType.ReadVerifyAfterProgram : 0);

			// Whether or not it creates the data for the Security Flags Set after PROGRAM.
			settingFile.Co |= (LockBitFlagSetAfterProgram == EnableStateMode.Enable ? CommandOptionsType.SecurityFlagSetAfterProgram : 0);

			// Whether or not to execute the chceksum process during Program.
			settingFile.Co |= (ChecksumAfterProgram == EnableStateMode.Enable ? CommandOptionsType.ChecksumAfterProgram : 0);

			// Whether or not the Flash CPU initialize is executed after Erase.
			settingFile.Co |= (ClearConfigurationAfterErase == EnableStateMode.Enable  ? CommandOptionsType.WideVoltageMode : 0);

			// Whether or not the unexecuted block setup is executed before Program.
			settingFile.Co |= (ProgramFill == EnableStateMode.Enable ? CommandOptionsType.ProtectBitSetAfterProgram : 0);


			// Security ID Retry.
			settingFile.IDr = SecurityIDRetry;


			// Option Setting Memory Area
			settingFile.OFSM = 0;
			// OFSM is likewise rebuilt from zero, with each option set to Enable contributing its
			// bit.
			settingFile.OFSM |= (Spcc == OFSMEnableState.Enable    ? OptionSettingMemoryOptions.SPCC    : 0);
			settingFile.OFSM |= (SpccSpe == OFSMEnableState.Enable ? OptionSettingMemoryOptions.SPCC_SPE : 0);
			settingFile.OFSM |= (Osis == OFSMEnableState.Enable    ? OptionSettingMemoryOptions.OSIS    : 0);
			settingFile.OFSM |= (Ofs == OFSMEnableState.Enable     ? OptionSettingMemoryOptions.OFS     : 0);
			settingFile.OFSM |= (Mde == OFSMEnableState.Enable     ? OptionSettingMemoryOptions.MDE     : 0);
			settingFile.OFSM |= (Tmef == OFSMEnableState.Enable    ? OptionSettingMemoryOptions.TMEF    : 0);
			settingFile.OFSM |= (ROMCode == OFSMEnableState.Enable ? OptionSettingMemoryOptions.ROMCODE : 0);
		}


		private void setSignatureSetting()
		{
			// Device name
			settingFile.DeviceName = parameterFile.Signature[NowSigNo].DeviceName;

			uint[] sBlockAddr;
			uint[] eBlockAddr;

			sBlockAddr = parameterFile.GetSBlockAddr(parameterFile.Signature[NowSigNo].BATN);
			eBlockAddr = parameterFile.GetEBlockAddr(parameterFile.Signature[NowSigNo].BATN);

			// Program area

			// Memory size
			settingFile.ProgramMemorySize = parameterFile.Signature[NowSigNo].PMEMSIZE;

			// Start address
			uint[] tmpBlockAddr = new uint[4];
			// Collects the start and end addresses of both the first and the last chosen block and
			// sorts them. The lowest becomes the start address and the highest the end address,
			// whichever order the block numbers are in. For example, blocks 2 to 5, with block 2
			// starting at 0x1000 and block 5 ending at 0x5FFF, give 0x1000 to 0x5FFF.
			tmpBlockAddr[0] = sBlockAddr[OperationModeParameterArea.StartBlockNo];
			tmpBlockAddr[1] = sBlockAddr[OperationModeParameterArea.EndBlockNo];
			tmpBlockAddr[2] = eBlockAddr[OperationModeParameterArea.StartBlockNo];
			tmpBlockAddr[3] = eBlockAddr[OperationModeParameterArea.EndBlockNo];
			Array.Sort(tmpBlockAddr);
			settingFile.ProgramStartAddress = tmpBlockAddr[0];

			// End address
			settingFile.ProgramEndAddress = tmpBlockAddr[3];

			// Checksum
			settingFile.ProgramCheckSumRev = parameterFile.Signature[NowSigNo].PSUM;

			// Block No
			settingFile.PSB = (byte)OperationModeParameterArea.StartBlockNo;
			settingFile.PEB = (byte)OperationModeParameterArea.EndBlockNo;


			// Data area

			// Start address
			tmpBlockAddr[0] = sBlockAddr[parameterFile.Signature[NowSigNo].DSB + OperationModeDataArea.StartBlockNo];
			tmpBlockAddr[1] = sBlockAddr[parameterFile.Signature[NowSigNo].DSB + OperationModeDataArea.EndBlockNo];
			tmpBlockAddr[2] = eBlockAddr[parameterFile.Signature[NowSigNo].DSB + OperationModeDataArea.StartBlockNo];
			tmpBlockAddr[3] = eBlockAddr[parameterFile.Signature[NowSigNo].DSB + OperationModeDataArea.EndBlockNo];
			Array.Sort(tmpBlockAddr);
			
			// If Hex file has not been selected, Data flash memory become unused.
			if( ( OperationModeDataArea.StartBlockNo < 0 ) &&
			    ( OperationModeDataArea.EndBlockNo   < 0 ) ){
				// Memory size
				settingFile.DataMemorySize = 0x00;
			}
			else{
				// Memory size
				settingFile.DataMemorySize = parameterFile.Signature[NowSigNo].DMEMSIZE;
			}
			// Addresses, checksum and block numbers are stored only when the data area is in use;
			// otherwise all five fields are zeroed. DSB and DEB are saved as absolute numbers, so
			// a signature DSB of 40 plus start block 1 gives 41.
			if(settingFile.DataMemorySize > 0x00){
				// Start address
				settingFile.DataStartAddress  = tmpBlockAddr[0];

				// End address
				settingFile.DataEndAddress    = tmpBlockAddr[3];

				// Checksum
				settingFile.DataCheckSumRev = parameterFile.Signature[NowSigNo].DSUM;

				// Block No
				settingFile.DSB = (byte)(parameterFile.Signature[NowSigNo].DSB + OperationModeDataArea.StartBlockNo);
				settingFile.DEB = (byte)(parameterFile.Signature[NowSigNo].DSB + OperationModeDataArea.EndBlockNo);
			}
			else{
				settingFile.DataStartAddress  = 0x00;
				settingFile.DataEndAddress    = 0x00;
				settingFile.DataCheckSumRev   = 0x00;
				settingFile.DSB               = 0x00;
				settingFile.DEB               = 0x00;
			}



			// User area

			// Start address
			tmpBlockAddr[0] = sBlockAddr[parameterFile.Signature[NowSigNo].USB + OperationModeUserArea.StartBlockNo];
			tmpBlockAddr[1] = sBlockAddr[parameterFile.Signature[NowSigNo].USB + OperationModeUserArea.EndBlockNo];
			tmpBlockAddr[2] = eBlockAddr[parameterFile.Signature[NowSigNo].USB + OperationModeUserArea.StartBlockNo];
			tmpBlockAddr[3] = eBlockAddr[parameterFile.Signature[NowSigNo].USB + OperationModeUserArea.EndBlockNo];
			Array.Sort(tmpBlockAddr);

			// Memory size
			settingFile.UserMemorySize = parameterFile.Signature[NowSigNo].UMEMSIZE;
			// User-area addresses are zeroed when the signature has no user memory, but USB and
			// UEB below are written as absolute block numbers either way.
			if(settingFile.UserMemorySize > 0x00){
				// Start address
				settingFile.UserStartAddress  = tmpBlockAddr[0];

				// End address
				settingFile.UserEndAddress    = tmpBlockAddr[3];


			}
			else{
				settingFile.UserStartAddress  = 0x00;
				settingFile.UserEndAddress    = 0x00;
			}
			settingFile.USB = (byte)(parameterFile.Signature[NowSigNo].USB + OperationModeUserArea.StartBlockNo);
			settingFile.UEB = (byte)(parameterFile.Signature[NowSigNo].USB + OperationModeUserArea.EndBlockNo);


			// ID address
			settingFile.IdAddress = parameterFile.Signature[NowSigNo].IDADD;

			// Signature number
			settingFile.SigNo = (byte)NowSigNo;

			// Operation area
			settingFile.MOD = Mod;


			// Device code
			settingFile.DeviceCode = parameterFile.Signature[NowSigNo].DevCode;
		}


		private void setParameterBlock()
		{                                                                                                                                                                                                                       
			// TWM
			settingFile.ParameterBlockTwm[1] = parameterFile.ParameterBlockTwm[1] + uint.Parse(this.CustomResetTime);
			// Twm[1] is rebuilt on each save from the parameter file's value plus the reset time.
			// Twm[2] is rebuilt likewise from the parameter file's value plus the wait time.
			settingFile.ParameterBlockTwm[2] = parameterFile.ParameterBlockTwm[2] + uint.Parse(this.CustomWaitTime);
		}
		

		private void setBlockAddressInfo()
		{
			// Block Number Address
			uint[] blockAddress = parameterFile.GetEBlockAddr(parameterFile.Signature[NowSigNo].BATN);
			// The settings file receives the end-address table of the signature's block set, the
			// same table setSignatureSetting takes end addresses from.
			settingFile.BlockAddr = blockAddress;
		}


		private void setLockBitStatusInfo()
		{
			// Security Setting
			byte[] tmp = LockBitBlock.LockBitAll;
			// After a device change, LockBitAll starts from the fresh array built in the
			// TargetDevice setter rather than from the loaded bits.
			settingFile.LockBitInfo = LockBitBlock.LockBitAll;
		}


		/// <summary>
		/// Writes every category back into settingFile in a fixed order and then serializes it. The
		/// object is changed in place, so a failure partway through, such as uint.Parse on a
		/// non-numeric time, leaves it partly updated. The initial 16384-byte buffer is replaced by
		/// the serializer's result and does not limit its size.
		/// </summary>
		public override byte[] ToByteArray()
		{
			// Setting file binary data. 
			byte[] setBinary = new byte[16384];

			// Setting file information setting.
			setSettingFileInfo();

			// The setting concerning communication mode.
			setCommunicationModeSetting();

			// Global parameter setup.
			setGlobalParameter();

			// The setting concerning signature.
			setSignatureSetting();

			// Parameter block setup
			setParameterBlock();

			// The address setting of each block.
			setBlockAddressInfo();

			// LockBit setting.
			setLockBitStatusInfo();

			// Set by the byte array.
			setBinary = settingFile.ToByteArray();
			return setBinary;
		}


		public bool checkPropertyGBInput(out string msg)
		{
			// The checks run in a fixed order and stop at the first failure, returning that
			// check's message; msg stays empty when all of them pass.
			msg = string.Empty;

			if(!checkCpuClock()){
				msg = StickWriterMessageResources.MessageCpuSupplyClkError;
				return false;
			}

			if(!checkPeripheralClock()){
				msg = StickWriterMessageResources.MessagePeripheralSupplyClkError;
				return false;
			}


			if(!cheakErrorMargin()){
				msg = StickWriterMessageResources.MessageSetupErrorMarginError;
				return false;
			}


			if(!cheakProgramFlashBlock()){
				msg = StickWriterMessageResources.MessageProgramFlashBlockError;
				return false;
			}


			if(!cheakDataFlashBlock()){
				msg = StickWriterMessageResources.MessageDataFlashBlockError;
				return false;
			}


			return true;
		}


		public bool checkCpuClock()
		{
			int clk;
			// Reads the backing fields, so a null value fails TryParse and the check fails, rather
			// than using the getters' "0".
			if(int.TryParse(supplyClock , out clk) == false){
				return false;
			}

			int mul;
			if(int.TryParse(multipleRateCpu , out mul) == false){
				return false;
			}

			// clk × mul must lie within the parameter file's CclkMin to CclkMax scaled by
			// SPY_OSC_CONV, with both ends inclusive. For example, 12000000 × 4 = 48000000 passes
			// when CclkMin ≤ 4800 ≤ CclkMax.
			int clkMul = (int)(clk * mul);

			int cclkMax     = (int)((parameterFile.CclkMax * SPY_OSC_CONV));
			int cclkMin     = (int)((parameterFile.CclkMin * SPY_OSC_CONV));

			if( (cclkMin > clkMul) || (cclkMax < clkMul)){
				return false;
			}

			return true;
		}


		public bool checkPeripheralClock()
		{
			int clk;
			if(int.TryParse(supplyClock , out clk) == false){
				return false;
			}

			int mul;
			if(int.TryParse(multipleRatePeripheral , out mul) == false){
				return false;
			}

			// Applies the same inclusive range test with the peripheral multiplier, against
			// PclkMin and PclkMax.
			int clkMul = (int)(clk * mul);

			int pclkMax     = (int)((parameterFile.PclkMax * SPY_OSC_CONV));
			int pclkMin     = (int)((parameterFile.PclkMin * SPY_OSC_CONV));

			if( (pclkMin > clkMul) || (pclkMax < clkMul)){
				return false;
			}

			return true;
		}


		public bool cheakErrorMargin()
		{
			double upperlimitErrProp = ERROR_MARGIN_MAX;
			// Only the number before the first space of ErrorMargin is checked; "0.0" has no space
			// and is parsed whole.
			int spaceIndex = this.ErrorMargin.IndexOf(' ');
			string marginStr = spaceIndex >= 0 ? this.ErrorMargin.Substring(0 , spaceIndex) : this.ErrorMargin;
			double tmpMargin;
			if( double.TryParse(marginStr , out tmpMargin) == false ){
				return false;
			}

			// Tests the absolute value, so negative margins are limited the same way as positive
			// ones.
			if(Math.Abs(tmpMargin) >= upperlimitErrProp){
				return false;
			}

			return true;
		}


		public bool cheakProgramFlashBlock()
		{
			// Equal numbers, meaning a single block, pass; only a start block after the end block
			// fails.
			if(OperationModeParameterArea.StartBlockNo > OperationModeParameterArea.EndBlockNo){
				return false;
			}

			return true;
		}


		public bool cheakDataFlashBlock()
		{
			// Same rule as the program area, so equal negative numbers, such as both -1, also
			// pass.
			if(OperationModeDataArea.StartBlockNo > OperationModeDataArea.EndBlockNo){
				return false;
			}

			return true;
		}

		#endregion

		#endregion
	}
}
