/*
 * Holds the editable settings for one serial flash-programming target as a single shared instance
 * that a property grid reads and writes, and turns those settings back into a setting-file byte
 * image. SetPropertyData stores the parameter and setting files and fills every field from them,
 * starting with the device entry number that later steps index by. Some setters cascade: a new
 * target device re-points the three area operation modes and rebuilds both lock-bit blocks, and a
 * new communication type recomputes the speed text. ToByteArray copies every field back into the
 * setting file before that object serializes itself, so SetPropertyData must run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;

using Soldevan.StickWriter.ComponentModel;
using Soldevan.StickWriter.Messaging;
using Soldevan.StickWriter.HexFileManagement;

namespace Soldevan.StickWriter.Setup.Renesas
{
	/// <summary>
	/// Renesasの設定情報保持クラスを表すクラスです。
	/// </summary>
	class PropertyHolderStandardSerialR32 : PropertyHolder
	{	
		/// <summary>
		/// ユーザーが選択した設定ファイル名を取得または設定します。
		/// </summary>
		private string settingFileName;

		/// <summary>
		/// ユーザーが選択したパラメタファイルを取得または設定します。
		/// </summary>
		private string parameterFileName;

		/// <summary>
		/// ターゲットデバイスを取得または設定します。
		/// </summary>
		private string targetDevice;

		/// <summary>
		/// 内部生成電圧を取得または設定します。
		/// </summary>
		private VolTageType volTageType;

		/// <summary>
		/// ターゲット電圧範囲を取得または設定します。
		/// </summary>
		private YesNoType targetVoltageRange;

		/// <summary>
		/// 通信モードを取得または設定します。
		/// </summary>
		private string communicationType;

		/// <summary>
		/// 転送レートを取得または設定します。。
		/// </summary>
		public string speed;

		/// <summary>
		/// 操作エリアを取得または設定します。
		/// </summary>
		private OperationAreaType operationAreaType;

		/// <summary>
		/// intrexで使用するプログラムフラッシュ用のファイル種別を取得または設定します。
		/// </summary>
		private HexFileSaveSlotNo hexFileProgramFlash;

		/// <summary>
		/// プログラムフラッシュ設定を表す操作モードを取得または設定します。
		/// </summary>
		private OperationModeRenesas operationModeParameterArea;

		/// <summary>
		/// intrexで使用するデータフラッシュ用のファイル種別を取得または設定します。
		/// </summary>
		private HexFileSaveSlotNo hexFileDataFlash;

		/// <summary>
		/// データフラッシュ設定を表す操作モードを取得または設定します。
		/// </summary>
		private OperationModeRenesas operationModeDataArea;

		/// <summary>
		/// intrexで使用するユーザーフラッシュ用のファイル種別を取得または設定します。
		/// </summary>
		private HexFileSaveSlotNo hexFileUserFlash;

		/// <summary>
		/// ユーザーフラッシュ設定を表す操作モードを取得または設定します。
		/// </summary>
		private OperationModeRenesas operationModeUserArea;

		/// <summary>
		/// 認証コードを表すセキュリティIDを取得または設定します。
		/// </summary>
		private SecurityID securityID;

		/// <summary>
		/// プログラムフラッシュのLockBitを取得または設定します。
		/// </summary>
		private LockBitRenesas lockBitProgramBlock;

		/// <summary>
		/// データフラッシュのLockBitを取得または設定します。
		/// </summary>
		private LockBitRenesas lockBitDataBlock;

		/// <summary>
		/// プログラム時に書かれたcontrolコードのセキュリティビット設定オプションの有効/無効を取得を設定します。
		/// </summary>
		private EnableStateMode lockBitFlagSetAfterProgram;

		/// <summary>
		/// プログラム時に書かれたcontrolコードの保護ビット設定オプションの有効/無効を取得を設定します。
		/// </summary>
		private EnableStateMode protectBitSetAfterProgram;

		/// <summary>
		/// 単体動作モードを取得または設定します。
		/// </summary>
		private StandAloneModeType standAloneModeType;

		/// <summary>
		/// 再試行を含め記録されたログを保存の有無を取得または設定します。
		/// </summary>
		private EnableStateMode logRecord;

		/// <summary>
		/// リセットタイムを取得または設定します。
		/// </summary>
		private string customResetTime;

		/// <summary>
		/// 待ち時間を取得または設定します。
		/// </summary>
		private string customWaitTime;

		/// <summary>
		/// モード1で使用する転送レートを表すテーブルです。
		/// </summary>
		private static readonly uint[] mode1Table = new uint[] { 4000000, 2000000, 1000000, 500000, 250000, 125000 };

		/// <summary>
		/// モード1で使用する転送レートの表示文字列を表すテーブルです。
		/// </summary>
		public static readonly string[] mode1StringTable = new string[] { "4 MHz", "2 MHz", "1 MHz", "500 KHz", "250 KHz", "125 KHz" };

		/// <summary>
		/// モード2で使用する転送レートを表すテーブルです。
		/// </summary>
		public static readonly uint[] mode2Table = new uint[] { 115200, 57600, 38400, 19200, 9600 };

		/// <summary>
		/// セキュリティIDの表示桁のバイト長を表す定数です。
		/// </summary>
		private static readonly int ID_DISP_LENGTH = 7;
		
		/// <summary>
		/// このクラスの唯一のインスタンスです。
		/// </summary>
		private static PropertyHolderStandardSerialR32 instance = null;

		/// <summary> パラメーターファイルの設定情報を表すインスタンスを取得または設定します。 </summary>
		public PRMFileStandardSerialR32 parameterFile = null;

		/// <summary> 設定ファイルの設定情報を表すインスタンスを取得または設定します。 </summary>
		public SETFileStandardSerialR32 settingFile = null;

		/// <summary>
		/// 現在使用有効エントリの番号を取得または設定します。
		/// </summary>
		private int nowSigNo = 0;

		/// <summary>
		/// 動作中CPUクロックの逓倍値テーブルを取得または設定します。
		/// </summary>
		private List<int> multipleRateCpuList = null;

		/// <summary>
		/// 動作中周辺クロックの乗算値テーブルを取得または設定します。
		/// </summary>
		private List<int> multipleRatePeripheralList = null;

		/// <summary>
		/// ユーザーが選択した設定ファイル名を取得または設定します。
		/// </summary>
		[Category("Device"), CategoryOrder(1), PropertyOrder(1)]
		public string SettingFileName
		{
			set
			{
				// Plain pass-through; setSettingFileInfo later copies this value into the setting
				// file's SfName.
				this.settingFileName = value;
			}

			get
			{
				return this.settingFileName;
			}
		}/* END of Property SettingFileName */

		/// <summary>
		/// ユーザーが選択したパラメタファイルを取得または設定します。
		/// </summary>
		[Category("Device"), CategoryOrder(1), PropertyOrder(2), ReadOnly(true)]
		public string ParameterFileName
		{
			set
			{
				// ReadOnly only stops the grid from editing it; code still assigns it from the
				// setting file's PfName, and setSettingFileInfo writes it back as PfName.
				this.parameterFileName = value;
			}

			get
			{
				return this.parameterFileName;
			}
		}/* END of Property ParameterFileName */

		/// <summary>
		/// ターゲットデバイスを取得または設定します。
		/// </summary>
		[Category("Device"), CategoryOrder(1), PropertyOrder(3)]
		[TypeConverter(typeof(TargetDeviceRenesasConverter)), RefreshProperties(RefreshProperties.All)]
		public string TargetDevice
		{
			set
			{
				// SetPropertyData must have run first, because the steps below use the parameter
				// file, the setting file and all three operation-mode objects that
				// initializeOperationMode creates. The field is stored first because
				// GetTargetDeviceNo compares against it.
				this.targetDevice = value;
				// A name not found in the signature table yields entry 0, so an unknown device
				// selects the first entry.
				int sigNo = this.GetTargetDeviceNo();
				// テーブルのインスタンスを、指定デバイスが内包するインスタンスと入れ替える
				this.operationModeParameterArea.SelectedTargetDeviceNo = sigNo;
				this.operationModeDataArea.SelectedTargetDeviceNo = sigNo;
				this.operationModeUserArea.SelectedTargetDeviceNo = sigNo;
				// Everything below reads the signature entry through NowSigNo, so this update must
				// stay ahead of the lock-bit code.
				this.NowSigNo = sigNo;

				// lockbitのインスタンスを、入れ替える
				byte[] lockBitInfo = new byte[settingFile.LockBitInfo.Length];
				// lockBitInfo is a new array of the setting file's lock-bit length, so switching
				// devices starts from cleared lock bits instead of the stored ones. The block
				// start address table comes from the new entry's BATN.
				uint[] sblockAddr = this.parameterFile.GetSBlockAddr(parameterFile.Signature[this.NowSigNo].BATN);
				// PSB and PEB bound the program flash blocks this lock-bit object covers.
				int progStartBlockNo = this.parameterFile.Signature[this.NowSigNo].PSB;
				int progEndBlockNo = this.parameterFile.Signature[this.NowSigNo].PEB;
				// The first switch made before initializeLockBit has run constructs the object.
				// Later switches update the existing instance in place, so a reference held
				// through LockBitProgramBlock stays valid.
				if (this.lockBitProgramBlock == null)
				{
					this.lockBitProgramBlock = new LockBitRenesas(lockBitInfo, sblockAddr, progStartBlockNo, progEndBlockNo);
				}
				else
				{
					this.lockBitProgramBlock.chgLockBitBlock(lockBitInfo, sblockAddr, progStartBlockNo, progEndBlockNo);
				}
				// Data flash uses the same start-address table and cleared lock-bit array, but
				// over the DSB to DEB block range.
				int dataStartBlockNo = this.parameterFile.Signature[this.NowSigNo].DSB;
				int dataEndBlockNo = this.parameterFile.Signature[this.NowSigNo].DEB;
				if (this.lockBitDataBlock == null)
				{
					this.lockBitDataBlock = new LockBitRenesas(lockBitInfo, sblockAddr, dataStartBlockNo, dataEndBlockNo);
				}
				else
				{
					this.lockBitDataBlock.chgLockBitBlock(lockBitInfo, sblockAddr, dataStartBlockNo, dataEndBlockNo);
				}
				return;
			}

			get
			{
				return this.targetDevice;
			}
		}/* END of Property TargetDevice */

		/// <summary>
		/// 内部生成電圧を取得または設定します。
		/// </summary>
		[Category("VolTageType"), CategoryOrder(2), PropertyOrder(1)]
		[TypeConverter(typeof(VolTageTypeConverter)), RefreshProperties(RefreshProperties.Repaint)]
		public VolTageType VolTageType
		{
			set
			{
				// The field must be set before changeVoltageType runs, because that method reads
				// VolTageType to decide whether the target voltage range row is shown.
				this.volTageType = value;
				// ターゲット電圧範囲のプロパティ制御
				this.changeVoltageType();
			}
			get
			{
				return this.volTageType;
			}
		}/* END of Property VolTageType */

		/// <summary>
		/// ターゲット電圧範囲を取得または設定します。
		/// </summary>
		[Category("VolTageType"), CategoryOrder(2), PropertyOrder(2)]
		[TypeConverter(typeof(YesNoTypeConverter)), DefaultValue(YesNoType.No)]
		public YesNoType TargetVoltageRange
		{
			set
			{
				this.targetVoltageRange = value;
			}

			get
			{
				return this.targetVoltageRange;
			}
		}/* END of Property TargetVoltageRange */

		/// <summary>
		/// 通信モードを取得または設定します。
		/// </summary>
		[Category("CommunicationType"), CategoryOrder(3), PropertyOrder(1)]
		[TypeConverter(typeof(CommunicationTypeConverter))]
		public string CommunicationType
		{
			set
			{
				// Stored before the speed is rebuilt because GetSpeedStringFromSettingFile
				// branches on this field. Any speed chosen earlier is replaced by one derived from
				// the setting file or from the parameter file defaults.
				this.communicationType = value;
				this.speed = this.GetSpeedStringFromSettingFile();
			}

			get
			{
				return this.communicationType;
			}
		}/* END of Property CommunicationType */

		/// <summary>
		/// 転送レートを取得または設定します。
		/// </summary>
		[Category("CommunicationType"), CategoryOrder(3), PropertyOrder(2)]
		[TypeConverter(typeof(SpeedTypeConverter)), RefreshProperties(RefreshProperties.Repaint)]
		public string Speed
		{
			set
			{
				// No check against the rate tables happens here. setGlobalParameter later parses
				// this text, so in Mode2 it must start with digits followed by a space, for
				// example '9600 bps'.
				this.speed = value;
			}

			get
			{
				return this.speed;
			}
		}/* END of Property Speed */

		/// <summary>
		/// 操作エリアを取得または設定します。
		/// </summary>
		[Category("OperationMode"), CategoryOrder(4), PropertyOrder(1)]
		[TypeConverter(typeof(OperationAreaConverter)), RefreshProperties(RefreshProperties.Repaint), Browsable(false)]
		public OperationAreaType Mod
		{
			set
			{
				// Although hidden from the grid, this value is pushed to all three area operation
				// modes, so they always share one area type.
				this.operationAreaType = value;
				this.operationModeParameterArea.OperationArea = value;
				this.operationModeDataArea.OperationArea = value;
				this.operationModeUserArea.OperationArea = value;
				// Block mode makes ChecksumAfterProgram read-only; any other area type makes it
				// editable again.
				if (value == OperationAreaType.Block)
				{
					this.SetReadOnlyProperty("ChecksumAfterProgram", true);
				}
				else
				{
					this.SetReadOnlyProperty("ChecksumAfterProgram", false);
				}
			}

			get
			{
				return this.operationAreaType;
			}
		}/* END of Property OperationArea */

		/// <summary>
		/// プログラムフラッシュ書き込みに使用するファイルを取得または設定します。
		/// </summary>
		[Category("OperationMode"), CategoryOrder(4), PropertyOrder(2)]
		[TypeConverter(typeof(HexFileSaveSlotNoConverter))]
		public HexFileSaveSlotNo HexFileProgramFlash
		{
			set
			{
				// setCommunicationModeSetting copies this value to the setting file's ProgramArea.
				// The row is shown only when the selected entry's PMEMSIZE is non-zero.
				this.hexFileProgramFlash = value;
			}

			get
			{
				return this.hexFileProgramFlash;
			}
		}/* END of Property HexFileProgramFlash */

		/// <summary>
		/// パラメータブロック設定を表すOperationModeを取得または設定します。
		/// </summary>
		[Category("OperationMode"), CategoryOrder(4), PropertyOrder(3)]
		[TypeConverter(typeof(OperationModeRenesasTypeConverter)), Browsable(false)]
		public OperationModeRenesas OperationModeParameterArea
		{
			set
			{
				// initializeOperationMode replaces this object on every SetPropertyData. The
				// TargetDevice and Mod setters then change this same object, and
				// setSignatureSetting uses its block numbers directly as indexes into the block
				// address tables.
				this.operationModeParameterArea = value;
			}

			get
			{
				return this.operationModeParameterArea;
			}
		}/* END of Property OperationModeParameterArea */

		/// <summary>
		/// データフラッシュ書き込みに使用するファイルを取得または設定します。
		/// </summary>
		[Category("OperationMode"), CategoryOrder(4), PropertyOrder(4)]
		[TypeConverter(typeof(HexFileSaveSlotNoConverter))]
		public HexFileSaveSlotNo HexFileDataFlash
		{
			set
			{
				// Copied to the setting file's DataArea on save. The row is hidden when the
				// entry's DMEMSIZE is zero.
				this.hexFileDataFlash = value;
			}

			get
			{
				return this.hexFileDataFlash;
			}
		}/* END of Property HexFileDataFlash */

		/// <summary>
		/// データフラッシュ設定を表すOperationModeを取得または設定します。
		/// </summary>
		[Category("OperationMode"), CategoryOrder(4), PropertyOrder(5)]
		[TypeConverter(typeof(OperationModeRenesasTypeConverter)), Browsable(false)]
		public OperationModeRenesas OperationModeDataArea
		{
			set
			{
				// The StartBlockNo and EndBlockNo of this object are offsets from the entry's DSB,
				// because setSignatureSetting adds DSB before indexing the address tables.
				this.operationModeDataArea = value;
			}

			get
			{
				return this.operationModeDataArea;
			}
		}/* END of Property OperationModeDataArea */

		/// <summary>
		/// ユーザーフラッシュ書き込みに使用するファイルを取得または設定します。
		/// </summary>
		[Category("OperationMode"), CategoryOrder(4), PropertyOrder(6)]
		[TypeConverter(typeof(HexFileSaveSlotNoConverter))]
		public HexFileSaveSlotNo HexFileUserFlash
		{
			set
			{
				// Copied to the setting file's UserArea on save. The row is hidden when the
				// entry's UMEMSIZE is zero.
				this.hexFileUserFlash = value;
			}

			get
			{
				return this.hexFileUserFlash;
			}
		}/* END of Property HexFileUserFlash */

		/// <summary>
		/// ユーザーフラッシュ設定を表すOperationModeを取得または設定します。
		/// </summary>
		[Category("OperationMode"), CategoryOrder(4), PropertyOrder(7)]
		[TypeConverter(typeof(OperationModeRenesasTypeConverter)), Browsable(false)]
		public OperationModeRenesas OperationModeUserArea
		{
			set
			{
				// The block numbers of this object are offsets from the entry's USB, which
				// setSignatureSetting adds before indexing.
				this.operationModeUserArea = value;
			}

			get
			{
				return this.operationModeUserArea;
			}
		}/* END of Property OperationModeUserArea */

		/// <summary>
		/// 認証コードを表すセキュリティIDを取得または設定します。
		/// </summary>
		[Category("SecuritySettings"), CategoryOrder(5), PropertyOrder(1)]
		[TypeConverter(typeof(SecurityIDConverter))]
		public SecurityID SecurityID
		{
			set
			{
				// setGlobalParameter reads the first seven DataCheckID entries of this object as
				// hexadecimal text, so any instance assigned here must supply at least that many.
				this.securityID = value;
			}

			get
			{
				return this.securityID;
			}
		}/* END of Property SecurityID */

		/// <summary>
		/// プログラムフラッシュのLockBitを取得または設定します。
		/// </summary>
		[Category("LockBitBlock"), CategoryOrder(6), PropertyOrder(1)]
		[TypeConverter(typeof(LockBitRenesasConverter))]
		public LockBitRenesas LockBitProgramBlock
		{
			set
			{
				// setLockBitStatusInfo ORs the status array of this object with the data block's,
				// so both must be non-null when ToByteArray runs.
				this.lockBitProgramBlock = value;
			}

			get
			{
				return this.lockBitProgramBlock;
			}
		}/* END of Property LockBitProgramBlock */

		/// <summary>
		/// データフラッシュのLockBitを取得または設定します。
		/// </summary>
		[Category("LockBitBlock"), CategoryOrder(6), PropertyOrder(2)]
		[TypeConverter(typeof(LockBitRenesasConverter))]
		public LockBitRenesas LockBitDataBlock
		{
			set
			{
				this.lockBitDataBlock = value;
			}

			get
			{
				return this.lockBitDataBlock;
			}
		}/* END of Property LockBitDataBlock */

		/// <summary>
		/// プログラム時に書かれたcontrolコードのセキュリティビット設定オプションの有効/無効を取得を設定します。
		/// </summary>
		[Category("CommandOptions"), CategoryOrder(7), PropertyOrder(3)]
		[TypeConverter(typeof(EnableStateModeConverter)), DefaultValue(EnableStateMode.Disable)]
		public EnableStateMode LockBitFlagSetAfterProgram
		{
			set
			{
				// initializeCommandOption hides this row and forces it to Disable when the device
				// has no lock bits. On save, Enable becomes the SecurityFlagSetAfterProgram bit.
				this.lockBitFlagSetAfterProgram = value;
			}

			get
			{
				return this.lockBitFlagSetAfterProgram;
			}
		}/* END of Property LockBitFlagSetAfterProgram */

		/// <summary>
		/// プログラム時に書かれたcontrolコードの保護ビット設定オプションの有効/無効を取得を設定します。
		/// </summary>
		[Category("CommandOptions"), CategoryOrder(7), PropertyOrder(5)]
		[TypeConverter(typeof(EnableStateModeConverter)), DefaultValue(EnableStateMode.Disable)]
		public EnableStateMode ProtectBitSetAfterProgram
		{
			set
			{
				// This option is never hidden, unlike the lock-bit flag; Enable becomes the
				// ProtectBitSetAfterProgram bit in the command options.
				this.protectBitSetAfterProgram = value;
			}

			get
			{
				return this.protectBitSetAfterProgram;
			}
		}/* END of Property ProtectBitSetAfterProgram */

		/// <summary>
		/// 単体動作モードを取得または設定します。
		/// </summary>
		[Category("StandAloneModeType"), CategoryOrder(8), PropertyOrder(1)]
		[TypeConverter(typeof(StandAloneModeTypeConverter))]
		public StandAloneModeType StandAloneModeType
		{
			set
			{
				// The values offered come from GetStandardAloneModeCollection, whose list depends
				// on the setting file's IDFlg.
				this.standAloneModeType = value;
			}

			get
			{
				return this.standAloneModeType;
			}
		}/* END of Property StandAloneModeType */

		/// <summary>
		/// 再試行を含め記録されたログを保存の有無を取得または設定します。
		/// </summary>
		[Category("StandAloneModeType"), CategoryOrder(8), PropertyOrder(2)]
		[TypeConverter(typeof(EnableStateModeConverter)), DefaultValue(EnableStateMode.Disable)]
		public EnableStateMode LogRecord
		{
			set
			{
				// Round-trips through the setting file's Count byte by plain casts in both
				// directions, so the enum's numeric values must match what that byte holds.
				this.logRecord = value;
			}

			get
			{
				return this.logRecord;
			}
		}/* END of Property LogRecord */

		/// <summary>
		/// リセットタイムを取得または設定します。
		/// 初期値は、0(Reset解除後に規定時間待たずに通信開始シグナルを発行する)です。
		/// </summary>
		[Category("CustomWaitTime"), CategoryOrder(9), PropertyOrder(1)]
		[TypeConverter(typeof(CustomResetTimeConverter))]
		public string CustomResetTime
		{
			set
			{
				// Kept as text for the grid. checkCustomResetTime accepts only whole numbers from
				// 0 to 4000, while setGlobalParameter and setParameterBlock parse it with
				// uint.Parse, which throws on anything else.
				this.customResetTime = value;
			}

			get
			{
				return this.customResetTime;
			}
		}/* END of Property CustomResetTime */

		/// <summary>
		/// 待ち時間を取得または設定します。
		/// 初期値は、0(Reset解除後に規定時間待たずに通信開始シグナルを発行する)です。
		/// </summary>
		[Category("CustomWaitTime"), CategoryOrder(9), PropertyOrder(2)]
		[TypeConverter(typeof(CustomWaitTimeConverter))]
		public string CustomWaitTime
		{
			set
			{
				// Also text. checkCustomWaitTime applies the same 0 to 4000 rule, and
				// setGlobalParameter parses it into RdTime and its converted form.
				this.customWaitTime = value;
			}

			get
			{
				return this.customWaitTime;
			}
		}/* END of Property CustomWaitTime */

		/// <summary>
		/// Renesasの設定情報保持クラスに覆うインスタンスを取得または設定します。
		/// </summary>
		[Browsable(false)]
		public static PropertyHolderStandardSerialR32 Instance
		{
			get
			{
				// インスタンスを作っていない場合は、新しく作る。
				if (instance == null)
				{
					// Created on first access and then reused, so every caller shares one holder
					// and one pair of files; calling SetPropertyData again replaces the data for
					// all of them.
					instance = new PropertyHolderStandardSerialR32();
				}

				return instance;
			}
		}/* END of Property Instance */

		/// <summary>
		/// PropertyHolderのターゲットのデバイス名が、生デバイスかハンダ層デバイスかプロパティを取得または設定します。
		/// </summary>
		[Browsable(false)]
		public override bool IsPropertyCALVILOR
		{
			get
			{
				// 必要ないけど、ABSTRACTのため定義
				throw new System.Exception("The method or operation is not implemented.");
			}
		}/* END of Property IsPropertyCALVILOR */

		/// <summary>
		/// PropertyHolderが持っているパラメーターファイルの設定情報を表すAbstractParameterFileの
		/// インスタンスを取得します。
		/// </summary>
		[Browsable(false)]
		public override AbstractParameterFile PRMFile
		{
			get
			{ 
				// Returns the stored parameter file. It is null if SetPropertyData received an
				// object of another type, because that assignment uses an as cast.
				return this.parameterFile;
			}
		}/* END of Property PRMFile */

		/// <summary>
		/// PropertyHolderが持っている設定ファイルの設定情報を表すSETFileのインスタンスを取得します。
		/// </summary>
		[Browsable(false)]
		public override SETFile SETFile
		{
			get
			{
				// Null under the same condition as PRMFile, since the setting file is also
				// assigned with an as cast.
				return this.settingFile;
			}
		}/* END of Property SETFile */



		/// <summary>
		/// 現在使用有効エントリの番号プロパティを取得または設定します。
		/// </summary>
		[Browsable(false)]
		public int NowSigNo
		{
			set
			{
				// Index into parameterFile.Signature. The setter only stores it, so callers must
				// keep it inside the table, and GetNowSigNo truncates it to a byte.
				this.nowSigNo = value;
			}

			get
			{
				return this.nowSigNo;
			}
		}/* END of Property NowSigNo */
		/// <summary>
		/// 動作中CPUクロックの逓倍値テーブルを取得します。
		/// </summary>
		[Browsable(false)]
		public ReadOnlyCollection<int> MultipleRateCpuCollection
		{
			get
			{
				// Built on the first read and reused afterwards, so a later SetPropertyData with a
				// different parameter file does not rebuild it. It reads the singleton's PRMFile,
				// which is this object's own file when this holder is the Instance.
				if (this.multipleRateCpuList == null)
				{
					this.multipleRateCpuList = new List<int>();

					// 動作中CPUクロック逓倍テーブルを取得する
					PRMFileStandardSerialR32 _prmFile
							= Instance.PRMFile as PRMFileStandardSerialR32;

					// Only non-zero bytes are kept, widened to int. For example, Mul1 bytes 0x10,
					// 0x00, 0x25 give the list 16, 37. GetMultiParameter can render such codes as
					// text.
					foreach (byte _param in _prmFile.Mul1)
					{
						// 0は配列からOFFの値を除く
						// %(パーセント)は配列からOFFの値を除く
						if ((_param != 0) && ((_param & 0xFF) > 0))
						{
							this.multipleRateCpuList.Add(_param);
						}
					}
				}
				// 変更不可能なラッパーかちゃんと追加して、返す
				return new ReadOnlyCollection<int>(this.multipleRateCpuList);
			}
		}/* END of Property MultipleRateCpuCollection */

		/// <summary>
		/// 動作中周辺クロックの逓倍値テーブルを取得します。
		/// </summary>
		[Browsable(false)]
		public ReadOnlyCollection<int> MultipleRatePeripheralCollection
		{
			get
			{
				// Uses the same build-once rule and zero filter as the CPU table, applied to Mul2.
				if (this.multipleRatePeripheralList == null)
				{
					this.multipleRatePeripheralList = new List<int>();

					// 動作中周辺クロック逓倍テーブルを取得する
					PRMFileStandardSerialR32 _prmFile
							= Instance.PRMFile as PRMFileStandardSerialR32;

					foreach (byte _param in _prmFile.Mul2)
					{
						// 0は配列からOFFの値を除く
						// %(パーセント)は配列からOFFの値を除く
						if ((_param != 0) && ((_param & 0xFF) > 0))
						{
							this.multipleRatePeripheralList.Add(_param);
						}
					}
				}
				// 変更不可能なラッパーかちゃんと追加して、返す
				return new ReadOnlyCollection<int>(this.multipleRatePeripheralList);
			}
		}/* END of Property MultipleRatePeripheralCollection */

		/// <summary>
		/// ターゲットデバイスと設定ファイル名を初期化します。
		/// </summary>
		private void initializeDeviceCategoryFromSettingFile()
		{
			try
			{
				// Both files must already be set. The setting file's SigNo picks the device name
				// and also becomes nowSigNo, which every later initialization step uses to index
				// the signature table.
				this.settingFileName = this.settingFile.SfName;
				this.parameterFileName = this.settingFile.PfName;
				this.targetDevice = this.parameterFile.Signature[this.settingFile.SigNo].DeviceName;
				this.nowSigNo = this.settingFile.SigNo;
			}
			catch (Exception exc)
			{
				// An exception whose exact type is Exception or SystemException propagates
				// unchanged. Any more specific type, such as NullReferenceException from an unset
				// file or IndexOutOfRangeException from a bad SigNo, is wrapped in
				// InvalidOperationException with the original as InnerException. Every initializer
				// and changeVoltageType repeat this pattern.
				if ((exc.GetType() == typeof(Exception)) || (exc.GetType() == typeof(SystemException)))
				{
					throw;
				}
				throw new InvalidOperationException("Initialization failed.", exc);
			}		
		}/* END of Method initializeDeviceCategoryFromSettingFile */

		/// <summary>
		/// 供給電圧情報を初期化します。
		/// </summary>
		private void initializeSupplyVoltage()
		{
			try
			{
				// Written to the field rather than through the setter, so changeVoltageType does
				// not run and the same visibility logic is repeated below.
				this.volTageType = this.settingFile.Vdd;

				// ターゲット電圧範囲を対応も見る。
				if (this.parameterFile.VST == FunctionSupportState.Support)
				{
					// The range row is shown only when the parameter file supports it and the
					// voltage comes from the target; its value is then loaded from the setting
					// file's Vstf. In every other case the row is hidden and its value is left
					// unchanged.
					if (this.VolTageType == VolTageType.OutputTarget)
					{
						this.SetBrowsableProperty("TargetVoltageRange", true);
						if (this.settingFile.Vstf == FunctionSupportState.Support)
						{
							this.TargetVoltageRange = YesNoType.Yes;
						}
						else
						{
							this.TargetVoltageRange = YesNoType.No;
						}
					}
					else
					{
						this.SetBrowsableProperty("TargetVoltageRange", false);
					}
				}
				else
				{
					this.SetBrowsableProperty("TargetVoltageRange", false);
				}
			}
			catch (Exception exc)
			{
				if ((exc.GetType() == typeof(Exception)) || (exc.GetType() == typeof(SystemException)))
				{
					throw;
				}
				throw new InvalidOperationException("Initialization failed.", exc);
			}
		}/* END of Method initializeSupplyVoltage */

		/// <summary>
		/// 通信情報を初期化します。
		/// </summary>
		private void initializeCommunication()
		{
			try
			{
				// The communication type is set first because GetSpeedStringFromSettingFile
				// chooses its branch from it.
				this.communicationType = this.GetCommunicationTypeStringFromSettingFile();
				this.speed = this.GetSpeedStringFromSettingFile();
			}
			catch (Exception exc)
			{
				if ((exc.GetType() == typeof(Exception)) || (exc.GetType() == typeof(SystemException)))
				{
					throw;
				}
				throw new InvalidOperationException("Initialization failed.", exc);
			}
		}/* END of Method initializeCommunication */

		/// <summary>
		/// 操作モード情報を初期化します。
		/// </summary>
		private void initializeOperationMode()
		{
			try
			{
				// Written to the field, so the Mod setter's propagation to the area modes and its
				// ChecksumAfterProgram toggle do not run here.
				this.operationAreaType = this.settingFile.MOD;

				this.HexFileProgramFlash = this.settingFile.ProgramArea;
				// Each area gets a new OperationModeRenesas built from the same two files with its
				// own block-type tag. The explicit casts throw InvalidCastException for an
				// incompatible object, and the handler below wraps that.
				this.OperationModeParameterArea = new OperationModeRenesas((PRMFileRenesas)this.parameterFile
																			, (SETFileRenesas)this.settingFile
																			, UseBlockType.PROGRAM_TYPE);
				this.hexFileDataFlash = this.settingFile.DataArea;
				this.OperationModeDataArea = new OperationModeRenesas((PRMFileRenesas)this.parameterFile
																		, (SETFileRenesas)this.settingFile
																		, UseBlockType.DATA_TYPE);
				this.hexFileUserFlash = this.settingFile.UserArea;
				this.OperationModeUserArea = new OperationModeRenesas((PRMFileRenesas)this.parameterFile
																		, (SETFileRenesas)this.settingFile
																		, UseBlockType.USER_TYPE);
						
				// パラメータサイズが0の場合は、操作モード/IntrexHEFファイル種別は非表示
				if (0 == this.parameterFile.Signature[this.nowSigNo].PMEMSIZE)
				{
					// An area whose size in the selected entry is zero hides both its hex-file row
					// and its operation-mode row; for example, DMEMSIZE 0 hides HexFileDataFlash
					// and OperationModeDataArea. Visibility is set both ways, so loading a device
					// that has the area shows the rows again.
					this.SetBrowsableProperty("HexFileProgramFlash", false);
					this.SetBrowsableProperty("OperationModeParameterArea", false);
				}
				else
				{
					this.SetBrowsableProperty("HexFileProgramFlash", true);
					this.SetBrowsableProperty("OperationModeParameterArea", true);
				}
		
				// データフラッシュのサイズが0の場合は、操作モード/IntrexHEFファイル種別は非表示
				if (0 == this.parameterFile.Signature[this.nowSigNo].DMEMSIZE)
				{
					this.SetBrowsableProperty("HexFileDataFlash", false);
					this.SetBrowsableProperty("OperationModeDataArea", false);
				}
				else
				{
					this.SetBrowsableProperty("HexFileDataFlash", true);
					this.SetBrowsableProperty("OperationModeDataArea", true);
				}
		
				// ユーザーフラッシュのサイズが0の場合は、操作モード/IntrexHEFファイル種別は非表示
				if (0 == this.parameterFile.Signature[this.nowSigNo].UMEMSIZE)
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
			catch (Exception exc)
			{
				if ((exc.GetType() == typeof(Exception)) || (exc.GetType() == typeof(SystemException)))
				{
					throw;
				}
				throw new InvalidOperationException("Initialization failed.", exc);
			}
		}/* END of Method initializeOperationMode */

		/// <summary>
		/// IDコード情報を初期化します。
		/// </summary>
		private void initializeIDCode()
		{
			try
			{
				// The setting file's Id bytes seed the SecurityID, and the row is shown only when
				// IDFlg reports support.
				this.securityID = new SecurityID(this.settingFile.Id);

				// IDコードの認証コードの表示制御
				if (this.settingFile.IDFlg == FunctionSupportState.Support)
				{
					this.SetBrowsableProperty("SecurityID", true);
				}
				else
				{
					this.SetBrowsableProperty("SecurityID", false);
				}
			}
			catch (Exception exc)
			{
				if ((exc.GetType() == typeof(Exception)) || (exc.GetType() == typeof(SystemException)))
				{
					throw;
				}
				throw new InvalidOperationException("Initialization failed.", exc);
			}
		}/* END of Method initializeIDCode */

		/// <summary>
		/// Renesasインスタンスを構成している。
		/// LockBit情報を初期化します。
		/// </summary>
		private void initializeLockBit()
		{
			try
			{	
				// This step uses the setting file's stored lock-bit array, unlike the TargetDevice
				// setter, so lock selections saved in the file are restored on load.
				byte[] lockBitInfo = this.settingFile.LockBitInfo;

				// プログラムフラシュに関する設定
				uint[] sblockAddr = this.parameterFile.GetSBlockAddr(parameterFile.Signature[this.nowSigNo].BATN);
				int progStartBlockNo = this.parameterFile.Signature[this.nowSigNo].PSB;
				int progEndBlockNo = this.parameterFile.Signature[this.nowSigNo].PEB;
				// The same create-or-update choice as in the TargetDevice setter keeps one
				// lock-bit object per area across repeated loads.
				if (this.lockBitProgramBlock == null)
				{
					this.lockBitProgramBlock = new LockBitRenesas(lockBitInfo, sblockAddr, progStartBlockNo, progEndBlockNo);
				}
				else
				{
					this.lockBitProgramBlock.chgLockBitBlock(lockBitInfo, sblockAddr, progStartBlockNo, progEndBlockNo);
				}
				// Both lock-bit rows are shown or hidden together, based on IsLockBitDevice.
				this.SetBrowsableProperty("LockBitProgramBlock", this.settingFile.IsLockBitDevice());

				// データフラシュに関する設定
				int dataStartBlockNo = this.parameterFile.Signature[this.nowSigNo].DSB;
				int dataEndBlockNo = this.parameterFile.Signature[this.nowSigNo].DEB;
				if (this.lockBitDataBlock == null)
				{
					this.lockBitDataBlock = new LockBitRenesas(lockBitInfo, sblockAddr, dataStartBlockNo, dataEndBlockNo);
				}
				else
				{
					this.lockBitDataBlock.chgLockBitBlock(lockBitInfo, sblockAddr, dataStartBlockNo, dataEndBlockNo);
				}
				this.SetBrowsableProperty("LockBitDataBlock", this.settingFile.IsLockBitDevice());
			}
			catch (Exception exc)
			{
				if ((exc.GetType() == typeof(Exception)) || (exc.GetType() == typeof(SystemException)))
				{
					throw;
				}
				throw new InvalidOperationException("Initialization failed.", exc);
			}
		}/* END of Method initializeLockBit */

		/// <summary>
		/// コマンドオプション情報を初期化します。
		/// </summary>
		private void initializeCommandOption()
		{
			try
			{
				// ロックビットがない場合には、ロックビット設定をグレイ表示させる
				if (!this.settingFile.IsLockBitDevice())
				{
					// On a device without lock bits the flag is hidden and also forced to Disable,
					// so an earlier Enable cannot reach the command options on save.
					this.SetBrowsableProperty("LockBitFlagSetAfterProgram", false);
					this.LockBitFlagSetAfterProgram = EnableStateMode.Disable;
				}
				else
				{
					this.SetBrowsableProperty("LockBitFlagSetAfterProgram", true);
					// Each option is a bit in the setting file's Co flags, and a set bit maps to
					// Enable. For example, a Co value holding both bits enables both rows.
					if ((this.settingFile.Co & CommandOptionsType.SecurityFlagSetAfterProgram) == CommandOptionsType.SecurityFlagSetAfterProgram)
					{
						this.LockBitFlagSetAfterProgram = EnableStateMode.Enable;
					}
					else
					{
						this.LockBitFlagSetAfterProgram = EnableStateMode.Disable;
					}
				}

				if ((this.settingFile.Co & CommandOptionsType.ProtectBitSetAfterProgram) == CommandOptionsType.ProtectBitSetAfterProgram)
				{
					this.ProtectBitSetAfterProgram = EnableStateMode.Enable;
				}
				else
				{
					this.ProtectBitSetAfterProgram = EnableStateMode.Disable;
				}
			}
			catch (Exception exc)
			{
				if ((exc.GetType() == typeof(Exception)) || (exc.GetType() == typeof(SystemException)))
				{
					throw;
				}
				throw new InvalidOperationException("Initialization failed.", exc);
			}
		}/* END of Method initializeCommandOption */

		/// <summary>
		/// 単体動作情報情報を初期化します。
		/// </summary>
		private void initializeStandAlone()
		{
			try
			{
				this.StandAloneModeType = this.settingFile.Standalone;
				// Count is cast straight to EnableStateMode, and setGlobalParameter casts it back
				// to a byte on save.
				this.LogRecord = (EnableStateMode)this.settingFile.Count;
			}
			catch (Exception exc)
			{
				if ((exc.GetType() == typeof(Exception)) || (exc.GetType() == typeof(SystemException)))
				{
					throw;
				}
				throw new InvalidOperationException("Initialization failed.", exc);
			}
		}/* END of Method initializeStandAlone */

		/// <summary>
		/// RESET-ブロック通信開始時間情報を初期化します。
		/// </summary>
		private void initializeCustumResetTime()
		{
			try
			{
				// The numeric times become text for the grid; setGlobalParameter parses them back
				// and also stores a converted form.
				this.CustomResetTime = this.settingFile.RTime.ToString();
				this.CustomWaitTime = this.settingFile.RdTime.ToString();
			}
			catch (Exception exc)
			{
				if ((exc.GetType() == typeof(Exception)) || (exc.GetType() == typeof(SystemException)))
				{
					throw;
				}
				throw new InvalidOperationException("Initialization failed.", exc);
			}
		}/* END of Method initializeCustumResetTime */

		/// <summary>
		/// ブートブロック掃除領域を返す関数。
		/// 
		/// 戻り値は、ブートブロック掃除領域文字列コレクションです。
		/// </summary>
		public override ReadOnlyCollection<string> GetBootBlockEndCollection(int step)
		{
			// 必要ないが、ABSTRACTのため定義
			throw new System.Exception("The method or operation is not implemented.");
		}/* END of Method GetBootBlockEndCollection */

		/// <summary>
		/// スピードを選択するSCK_TYPEを返す関数。
		/// 
		/// Renesasでは使用していないため、返り値はありません。
		/// </summary>
		public override ReadOnlyCollection<string> GetSckItemCollection()
		{
			// 必要ないが、ABSTRACTのため定義
			throw new System.Exception("The method or operation is not implemented.");
		}/* END of Method GetSckItemCollection */

		/// <summary>
		/// 単体動作モードコレクションを返す関数。
		/// 
		/// Renesasは独自に単体動作モードコレクションを作る。
		/// ただし、外部にオープンにしているのは、abstractクラスで定義されているため。
		/// </summary>
		/// <returns>単体動作モードコレクション</returns>
		public override ReadOnlyCollection<StandAloneModeType> GetStandardAloneModeCollection()
		{
			// Builds a new list on every call. It holds five modes when the setting file reports
			// ID authentication support, and otherwise only EPV, EraseOnly and NoOperation, in
			// that order.
			List<StandAloneModeType> loadModeTypes = new List<StandAloneModeType>();

			if (this.settingFile.IDFlg == FunctionSupportState.Support)
			{
				// IDコードの認証コードがサポートさているときには、以下のモード一覧出力
				loadModeTypes.Add(StandAloneModeType.EPV);
				loadModeTypes.Add(StandAloneModeType.VerifyOnly);
				loadModeTypes.Add(StandAloneModeType.EraseOnly);
				loadModeTypes.Add(StandAloneModeType.BlankCheckOnly);
				loadModeTypes.Add(StandAloneModeType.NoOperation);
			}
			else
			{
				// IDコードの認証コードがサポートさていないときには、以下のモード一覧出力
				loadModeTypes.Add(StandAloneModeType.EPV);
				loadModeTypes.Add(StandAloneModeType.EraseOnly);
				loadModeTypes.Add(StandAloneModeType.NoOperation);
			}
				
			return new ReadOnlyCollection<StandAloneModeType>(loadModeTypes);
		}/* END of Method GetStandardAloneModeCollection */

		/// <summary>
		/// UART用通信速度文字列コレクションを返す関数。
		/// 
		/// Renesasは独自にスピード一覧コレクションを作る。
		/// ただし、外部にオープンにしているはabstractクラスで定義されているため。
		/// </summary>
		public override ReadOnlyCollection<string> GetUartItemCollection()
		{
			// Formats each mode2Table rate without padding, giving entries from '115200 bps' down
			// to '9600 bps'. This is the same text form that setGlobalParameter later splits at
			// the space.
			List<string> speedCollection = new List<string>();

			// モード2で使用している転送レート一覧の出力(※10進数)
			foreach (uint mode in mode2Table)
			{
				int speed = (int)mode;
				speedCollection.Add(string.Format("{0,0:D} bps", speed));
			}
				
			return new ReadOnlyCollection<string>(speedCollection);
		}/* END of Method GetUartItemCollection */

		/// <summary>
		/// 電圧一覧コレクションを返す。
		/// 
		/// 内部生成電圧のコレクションリストを返す時に、ターゲット電圧範囲の設定
		/// のプロパティ制御を一緒にやります。
		/// 
		/// 戻り値は、電圧一覧コレクションをReadOnlyCollection型にキャストしたものです。
		/// </summary>
		public override ReadOnlyCollection<VolTageType> GetVoltageCollection()
		{
			// OutputTarget always comes first. The 5 V entry is added only when the parameter
			// file's VddMax differs from the byte value of Output33V.
			List<VolTageType> outputVoltage = new List<VolTageType>();
			
			if (this.parameterFile.VddMax == Convert.ToByte(VolTageType.Output33V))
			{
				// 出力電圧一覧を取得する (IntrexGTPは3.3V～1.8Vの出力までのため)
				outputVoltage.Add(VolTageType.OutputTarget);
				outputVoltage.Add(VolTageType.Output33V);
			}
			else
			{
				outputVoltage.Add(VolTageType.OutputTarget);
				outputVoltage.Add(VolTageType.Output33V);
				outputVoltage.Add(VolTageType.Output5V);
			}
			
			// ターゲット電圧範囲を対応も見る
			if (this.parameterFile.VST == FunctionSupportState.Support)
			{
				// Besides building the list, this repeats the range-row logic of changeVoltageType
				// and reloads TargetVoltageRange from the setting file's Vstf. Each request for
				// the list therefore resets that value to what the setting file holds.
				if (this.VolTageType == VolTageType.OutputTarget)
				{
					this.SetBrowsableProperty("TargetVoltageRange", true);
					if (this.settingFile.Vstf == FunctionSupportState.Support)
					{
						this.TargetVoltageRange = YesNoType.Yes;
					}
					else
					{
						this.TargetVoltageRange = YesNoType.No;
					}
				}
				else
				{
					this.SetBrowsableProperty("TargetVoltageRange", false);
				}
			}
			else
			{
				this.SetBrowsableProperty("TargetVoltageRange", false);
			}
			
			return new ReadOnlyCollection<VolTageType>(outputVoltage);
		}/* END of Method GetVoltageCollection */

		/// <summary>
		/// 初期値プロパティに投げるデータを設定します。
		/// </summary>
		/// <param name="prmFile">Property HolderパラメーターファイルのAbstractデータ。</param>
		/// <param name="setFile">設定ファイルデータ。</param>
		public override void SetPropertyData(AbstractParameterFile prmFile, SETFile setFile)
		{
			// The as casts leave a field null when the argument has another type; the first
			// initializer then fails, and its handler raises InvalidOperationException.
			this.parameterFile = prmFile as PRMFileStandardSerialR32;
			this.settingFile = setFile as SETFileStandardSerialR32;

			// Loads every field in a fixed order: device and entry number, voltage, communication,
			// operation modes, ID code, lock bits, command options, stand-alone mode and reset
			// times. The later steps index the signature table with nowSigNo, so the device step
			// must stay first.
			this.referenceSettingFile();
		}/* END of Method SetPropertyData */

		/// <summary>
		/// 有効エントリ番号を取得します。
		/// prmFile.Signature[NowSigNo].DeviceNameでターゲットデバイス情報が分かります。
		/// 
		/// 戻り値は、現在使用有効エントリの番号をbyteでキャストしたものです。
		/// </summary>
		/// <returns>現在使用有効エントリの番号</returns>
		public override byte GetNowSigNo()
		{
			// Casting to byte keeps only the low 8 bits, so an entry number of 256 would read back
			// as 0.
			return (byte)this.nowSigNo;
		}/* END of Method GetNowSigNo */

		/// <summary>
		/// 転送モードプロトコル(FlowMode)情報を取得を返す
		/// 
		/// 戻り値は、設定ファイルから読み込んだ情報にのっとったタイプのFlowType列挙型です。
		/// </summary>
		public override FlowType GetFlowType()
		{
			// The comparison is exact and case-sensitive, so any other text, including null,
			// yields Mode2.
			if (this.communicationType == "Mode1")
			{
				return FlowType.Mode1;
			}
			else
			{
				return FlowType.Mode2;
			}
		}/* END of Method GetFlowType */

		/// <summary>
		/// 設定ファイルからコミュニケーション情報を読み込み、コミュニケーション欄に表示する
		/// 文字列を作成します。
		/// 
		/// Modeごとに読みこめばいい値は、Mode1のときは、ビットレートです。
		/// Mode2のときは、Baudrateです。
		/// 
		/// 戻り値は、作成された文字列です。
		/// </summary>
		public string GetCommunicationTypeStringFromSettingFile()
		{
			// The label comes from the setting file's Mode value minus 17 plus 1, so an underlying
			// value of 17 gives 'Mode1' and 18 gives 'Mode2'. The format sets a minimum width of
			// one, so these single digits get no padding.
			string communicationType = string.Empty;

			// Modeプロパティから「Mode1」or「Mode2」の文字列を作る。
			int mode = (int)this.settingFile.Mode - 17 + 1;
			communicationType = string.Format("Mode{0,1:D}", mode);

			return communicationType;
		}/* END of Method GetCommunicationTypeStringFromSettingFile */

		/// <summary>
		/// 設定ファイルから転送速度情報を読み込み、転送速度欄に表示する文字列を作成します。
		/// 
		/// Renasasではモード1(CSI)のときは、ビットレート、モード2(UART)のときは
		/// Baudrateです。
		/// 
		/// 戻り値は、作成された文字列です。
		/// </summary>
		public string GetSpeedStringFromSettingFile()
		{
			// The result depends on the displayed communication type and on the mode stored in the
			// setting file. When the two agree, the stored Baudrate is used. When they differ, the
			// parameter file's default for the displayed mode is used instead.
			string speed;

			// モード1の場合はmode1Table要素からmode1StringTableを決めているので、対応
			// するmode1StringTable要素を取得する。モード2の場合はすんなりピットレートを
			// 切り出して出力する。
			if (this.communicationType == "Mode1")
			{
				// 読み込んだパラメータをMODE1一覧から検索する
				speed = mode1StringTable[0];
				// In Mode1 the stored rate must equal a mode1Table entry to be found, otherwise
				// the text stays '4 MHz'. For example, Baudrate 500000 gives '500 KHz', while
				// 300000 falls back to '4 MHz'.
				if (this.settingFile.Mode == FlowType.Mode1)
				{
					// 設定ファイルのビットレートからｽﾋﾟｰﾄﾞを求める
					for (int i = 0; i < mode1Table.Length; i++)
					{
						if (mode1Table[i] == this.settingFile.Baudrate)
						{
							speed = mode1StringTable[i];
						}
					}
				}
				else
				{
					// 初期値SCLKDEFからｽﾋﾟｰﾄﾞを求める
					for (int i = 0; i < mode1Table.Length; i++)
					{
						// SclkDef is looked up the same way and also falls back to the first entry
						// when it matches none.
						if (mode1Table[i] == this.parameterFile.SclkDef)
						{
							speed = mode1StringTable[i];
						}
					}
				}
				return speed;
			}
			else
			{
				// 設定ファイルがモード2の場合は、設定ファイルのビットレートを使用する
				if (this.settingFile.Mode == FlowType.Mode2)
				{
					// In Mode2 the stored rate is printed as it is, even when it is not in
					// mode2Table; 14400 gives '14400 bps'.
					speed = string.Format("{0,0:D} bps", this.settingFile.Baudrate);
				}
				else
				{
					// 初期値BpsDefからｽﾋﾟｰﾄﾞを求める
					uint defaultSpeed=PropertyHolderStandardSerialR32.mode2Table[0];
					// Defaults to the first table rate, '115200 bps', and is replaced only when
					// BpsDef equals a table entry. The rates are distinct, so at most one entry
					// matches.
					speed = string.Format("{0,0:D} bps"
						, defaultSpeed);
					for (int i = 0; i < mode2Table.Length; i++)
					{
						if (mode2Table[i] == this.parameterFile.BpsDef)
						{
							speed = string.Format("{0,0:D} bps", mode2Table[i]);
						}
					}
				}
				return speed;
			}
		}/* END of Method GetSpeedStringFromSettingFile */

		/// <summary>
		/// CSI用通信速度文字列コレクションを返す。
		/// </summary>
		public ReadOnlyCollection<string> GetCSIItemCollection()
		{
			// Copies mode1StringTable, so callers get a read-only list and cannot change the
			// shared static array through it.
			List<string> csiCollection = new List<string>();

			// モード1で使用している転送レート一覧の出力(※10進数)
			foreach (string mode in mode1StringTable)
			{
				csiCollection.Add(mode);
			}

			return new ReadOnlyCollection<string>(csiCollection);
		}/* END of Method GetCSIItemCollection */
		
		/// <summary>
		/// Renesas専用処理として、ターゲット電圧範囲のプロパティを切り替えます。
		/// 内部生成電圧プロパティを変更したときに変更ごとに呼ばれます。
		/// </summary>
		private void changeVoltageType()
		{
			// Applies the same visibility rule as initializeSupplyVoltage after each VolTageType
			// change. Choosing OutputTarget on a device with support shows the row again and
			// reloads its value from the setting file's Vstf instead of keeping the previous
			// choice.
			try
			{
				// ターゲット電圧範囲を対応も見る。
				if (this.parameterFile.VST == FunctionSupportState.Support)
				{
					if (this.VolTageType == VolTageType.OutputTarget)
					{
						this.SetBrowsableProperty("TargetVoltageRange", true);
						if (this.settingFile.Vstf == FunctionSupportState.Support)
						{
							this.TargetVoltageRange = YesNoType.Yes;
						}
						else
						{
							this.TargetVoltageRange = YesNoType.No;
						}
					}
					else
					{
						this.SetBrowsableProperty("TargetVoltageRange", false);
					}
				}
				else
				{
					this.SetBrowsableProperty("TargetVoltageRange", false);
				}
			}
			catch (Exception exc)
			{
				if ((exc.GetType() == typeof(Exception)) || (exc.GetType() == typeof(SystemException)))
				{
					throw;
				}
				throw new InvalidOperationException("Initialization failed.", exc);
			}
		}/* END of Method changeVoltageType */

		/// <summary>
		/// ターゲットデバイス番号を返します。
		/// </summary>
		public int GetTargetDeviceNo()
		{
			// Searches the signature table in order for the current targetDevice. NUL characters
			// are trimmed from both ends of each stored name before an exact comparison. The first
			// match wins, and a missing name returns 0, the same result as a match on the first
			// entry.
			int targetQty = 0;

			for (int i = 0; i < this.parameterFile.Signature.Length; i++)
			{
				// For example, a stored name 'ABC' followed by NUL padding matches a targetDevice
				// of 'ABC'.
				if (this.parameterFile.Signature[i].DeviceName.Trim('\0') == this.targetDevice)
				{
					targetQty = i;
					break;
				}
			}

			return targetQty;
		}/* ENd of Method GetTargetDeviceNo */

		/// <summary>
		/// 設定ファイルからプロパティを設定する
		/// </summary>
		private void referenceSettingFile()
		{
			// ターゲットデバイスと設定ファイル名
			this.initializeDeviceCategoryFromSettingFile();

			// 供給電圧情報
			this.initializeSupplyVoltage();

			// 通信情報
			this.initializeCommunication();

			// 操作モード情報
			this.initializeOperationMode();

			// IDコード情報、「IDに紐づくブロック」の表示制御
			this.initializeIDCode();

			// Lock Bit情報
			this.initializeLockBit();

			// コマンドオプション情報
			this.initializeCommandOption();

			// 単体動作情報情報
			this.initializeStandAlone();

			// RESET-ブロック通信開始時間情報
			this.initializeCustumResetTime();
		}/* END of Method referenceSettingFile */
		
		/// <summary>
		/// マルチ係数バインド用関数
		/// </summary>
		/// <param name="multiParameter">マルチ係数</param>
		/// <param name="multiString">マルチ係数描画文字列</param>
		public static bool GetMultiParameter(byte multiParameter, ref string multiString)
		{
			//マルチ係数が0の場合は、出力不可
			if ((multiParameter & 0xFF) != 0)
			{
				//マルチ数値に該当するならば、描画する文字列を編集して、戻します。

				// 上位4ビットを整数部、下位4ビットを小数部として
				// 描画する文字列を作ります。
				int upParameter = (multiParameter & 0xF0) >> 4;
				// The upper nibble becomes the whole part and the lower nibble the fraction, each
				// printed in decimal: 0x25 gives '2.5', and 0x1A gives '1.10' because D1 only sets
				// a minimum width. A zero byte returns false and leaves multiString unchanged.
				int downParameter = multiParameter & 0xF;

				multiString = string.Format("{0:D1}.{1:D1}",
												upParameter,
												downParameter);
				return true;
			}
			else
			{
				//マルチ数値に該当しないので、NGを戻します
				return false;
			}

		}/* END of Method GetMultiParameter */

		/// <summary>
		/// OperationAreaの値変換
		/// OperationAreaのEnum値以外の値の場合、文字列で返す
		/// ComboBoxの対象外の空文字対策
		/// </summary>
        /// <param name="str">文字列</param>
        /// <returns>オブジェクト</returns>
		public object OperationAreaConvertTo(string str)
		{
			// Compares against the enum names with exact case. Any other text, including an empty
			// string, is returned unchanged as a string, so callers must check the type of the
			// result.
			if (str == OperationAreaType.Chip.ToString())
			{
				return OperationAreaType.Chip;
			}
			else if (str == OperationAreaType.Block.ToString())
			{
				return OperationAreaType.Block;
			}
			return str;
		}/* END of Method OperationAreaConvertTo */

		/// <summary>
		/// リセットタイムの範囲チェック
		/// パラメータファイル情報インスタンス化必須
		/// </summary>
        /// <returns>リセットタイムの範囲チェック結果</returns>
		public override bool checkCustomResetTime()
		{
			uint result;

			// Passes only text that uint.TryParse accepts (digits, optionally surrounded by
			// whitespace, not null or empty) with a value up to 4000 inclusive. '4000' passes,
			// while '4001' and '-1' fail.
			if (!uint.TryParse(this.CustomResetTime, out result))
			{
				//int型にパースできない
				return false;
			}

			if (4000 < result)
			{
				//最大値オーバー
				return false;
			}

			if (result < 0)
			{
				//最小値アンダー
				return false;
			}

			return true;
		}/* END of Method checkCustomResetTime */

		/// <summary>
		/// 待ち時間CustomWaitTimeの範囲チェック
		/// パラメータファイル情報インスタンス化必須
		/// </summary>
        /// <returns>待ち時間チェック結果</returns>
		public override bool checkCustomWaitTime()
		{
			uint result;

			// Applies the same parse and 0 to 4000 range rule as checkCustomResetTime, here to
			// CustomWaitTime.
			if (!uint.TryParse(this.CustomWaitTime, out result))
			{
				//int型にパースできない
				return false;
			}

			if (4000 < result)
			{
				//最大値オーバー
				return false;
			}

			if (result < 0)
			{
				//最小値アンダー
				return false;
			}

			return true;
		}/* END of Method checkCustomWaitTime */

		/// <summary>
		/// 設定ファイルに設定ファイルバージョン情報、チェックサムを書き込みます。
		/// </summary>
		private void setSettingFileInfo()
		{
			// 設定サムに関する情報
			this.settingFile.SettingFileVersion = unchecked((ushort)(0x0300 | SETFile.SFVer));
			// This class only clears the checksum field. The file names written back are the ones
			// loaded from the file or changed in the grid.
			this.settingFile.SCrc = 0;
			this.settingFile.PfName = this.parameterFileName;
			this.settingFile.SfName = this.settingFileName;
		}/* END of Method setSettingFileInfo */

		/// <summary>
		/// 設定ファイルに通信モードとHEXファイルプロパティ情報を書き込みます。
		/// </summary>
		private void setCommunicationModeSetting()
		{
			// 通信モードとHEXファイルの書き込み
			if (this.communicationType == "Mode1")
			{
				// Only the exact text 'Mode1' selects Mode1, as in GetFlowType. This step must run
				// before setGlobalParameter, which branches on the setting file's Mode.
				this.settingFile.Mode = FlowType.Mode1;
			}
			else
			{
				this.settingFile.Mode = FlowType.Mode2;
			}
			// The three hex-file slots are copied unchanged, including those for areas hidden
			// because their size is zero.
			this.settingFile.ProgramArea = this.hexFileProgramFlash;
			this.settingFile.DataArea = this.hexFileDataFlash;
			this.settingFile.UserArea = this.hexFileUserFlash;
		}/* END of Method setCommunicationModeSetting */

		/// <summary>
		/// 設定ファイルに電圧、通信速度、時間、認証コード、コマンドオプション情報を書き込みます。
		/// </summary>
		private void setGlobalParameter()
		{
			// 電圧
			this.settingFile.Vdd = this.volTageType;
			// When the setting file's Vst reports support, Vstf follows the voltage: 5 V gives
			// Support, 3.3 V gives NotSupport, and a target-supplied voltage follows the
			// TargetVoltageRange row. Without Vst support it is always NotSupport.
			if (this.settingFile.Vst == FunctionSupportState.Support)
			{
				if (this.volTageType == VolTageType.Output5V)
				{
					this.settingFile.Vstf = FunctionSupportState.Support;
				}
				else if (this.volTageType == VolTageType.Output33V)
				{
					this.settingFile.Vstf = FunctionSupportState.NotSupport;
				}
				else if (this.targetVoltageRange == YesNoType.Yes)
				{
					this.settingFile.Vstf = FunctionSupportState.Support;
				}
				else
				{
					this.settingFile.Vstf = FunctionSupportState.NotSupport;
				}
			}
			else
			{
				this.settingFile.Vstf = FunctionSupportState.NotSupport;
			}
			
			// 記録
			this.settingFile.Count = (byte)this.logRecord;
			
			// 単体動作
			this.settingFile.Standalone = this.standAloneModeType;

			// 通信周波数
			int index = this.speed.IndexOf(' ');	// エンジニアリング値周波数 スペース ファクタ　bps表記

			//Modeごとの分岐確認
			if (this.settingFile.Mode == FlowType.Mode1)
			{
				// Mode1 maps the display text back to its rate by position in the two parallel
				// tables, so they must keep the same length and order; '1 MHz' gives 1000000. Text
				// that matches no entry leaves Baudrate unchanged.
				for (int i = 0; i < mode1StringTable.Length; i++)
				{
					if (this.speed == mode1StringTable[i])
					{
						this.settingFile.Baudrate = mode1Table[i];
						break;
					}
				}
			}
			else
			{
				//パラメータはエンジニアリング値周波数 スペース ファクタ　bps表記必須
				string drate = this.speed.Substring(0, index);
				// Mode2 uses everything before the first space, so '57600 bps' gives 57600. Text
				// without a space makes IndexOf return -1 and Substring throw
				// ArgumentOutOfRangeException, and non-numeric text makes uint.Parse throw
				// FormatException.
				this.settingFile.Baudrate = uint.Parse(drate);
			}

			//リセットタイムから
			//リセットタイムと待ち時間を指定フォーマットでバイト列化して
			this.settingFile.RTime = uint.Parse(this.CustomResetTime);
			// Both times are stored here as plain numbers and again below in converted form.
			// uint.Parse throws on any text that the matching check method would reject.
			this.settingFile.RdTime = uint.Parse(this.CustomWaitTime);

			//時間からバイト変換します
			Sg2Time toTimeConverter = new Sg2Time();
			// Each time is run through the same Sg2Time object in turn. The first four bytes of
			// its byte form are placed at offset 0 for the reset time and offset 4 for the wait
			// time in an eight-byte buffer.
			uint[] timeSorce = { uint.Parse(this.CustomResetTime)
								, uint.Parse(this.CustomWaitTime)};
			byte[] timeBinary = new byte[2 * sizeof(uint)];

			for (int i = 0; i < timeSorce.Length; i++)
			{
				Sg2Time.GetSg2TimeValue(timeSorce[i], toTimeConverter);
				Array.Copy(Sg2Time.ToByteArray(toTimeConverter), 0, timeBinary, i * 4, 4);
			}
			// BitConverter reads each four-byte group in the machine's byte order to produce
			// RTimeT and RdTimeT.
			this.settingFile.RTimeT = BitConverter.ToUInt32(timeBinary, 0);
			this.settingFile.RdTimeT = BitConverter.ToUInt32(timeBinary, sizeof(uint));

			// 認証コード 
			int index1 = 0;
			int index2 = 0;
			// Writes exactly ID_DISP_LENGTH, seven, bytes, each parsed from a DataCheckID entry as
			// base-16 text, so 'A5' becomes 165. A non-hex entry throws FormatException, and a
			// value above FF throws OverflowException. The two indexes always advance together.
			while (index1 < PropertyHolderStandardSerialR32.ID_DISP_LENGTH)
			{
				this.settingFile.Id[index2] = Convert.ToByte(this.securityID.DataCheckID[index1], 16);
				index1++;
				index2++;
			}

			// コマンドオプション
			this.settingFile.Co = CommandOptionsType.None;
			// Co is cleared first so options turned off in the grid are removed, and then each
			// enabled row ORs in its bit.
			if (this.LockBitFlagSetAfterProgram == EnableStateMode.Enable)
			{
				this.settingFile.Co |= CommandOptionsType.SecurityFlagSetAfterProgram;
			}
			if (this.ProtectBitSetAfterProgram == EnableStateMode.Enable)
			{
				this.settingFile.Co |= CommandOptionsType.ProtectBitSetAfterProgram;
			}

			//これだけパットみると、デフォルト値に戻しているように見えるけども
			//実際はSETFile型のデフォルトコンストラクタをよぶと初期値を代入するため
			//気にする必要なしです
			this.settingFile.IDr = IDRetryType.RetryOff;
		}/* END of Method setGlobalParameter */

		/// <summary>
		/// 設定ファイルにシグネチャの設定情報を書き込みます。
		/// </summary>
		private void setSignatureSetting()
		{
			////  デバイス情報
			this.settingFile.DeviceName = this.parameterFile.Signature[this.nowSigNo].DeviceName;

			// 各操作モードに適した設定の保存
			uint[] sblockAddr;
			// The start and end address tables both come from the entry's BATN. The program area
			// indexes them with its block numbers directly, while the data and user areas add the
			// entry's DSB or USB first.
			uint[] eblockAddr;

			uint[] beginEndAddrTmp = new uint[4];
			sblockAddr = this.parameterFile.GetSBlockAddr(
				this.parameterFile.Signature[this.nowSigNo].BATN);
			eblockAddr = this.parameterFile.GetEBlockAddr(
				this.parameterFile.Signature[this.nowSigNo].BATN);

			//  パラメータブロック
			//   各ブロックの開始アドレスと終了アドレスはブロック番号が逆転している
			//   場合があるため、逆転していても対応出来るように確実な開始アドレスと
			//   インデックスを求めて開始終了アドレスを決定
			beginEndAddrTmp[0] = sblockAddr[this.operationModeParameterArea.StartBlockNo];
			beginEndAddrTmp[1] = sblockAddr[this.operationModeParameterArea.EndBlockNo];
			beginEndAddrTmp[2] = eblockAddr[this.operationModeParameterArea.StartBlockNo];
			beginEndAddrTmp[3] = eblockAddr[this.operationModeParameterArea.EndBlockNo];
			// Sorting the four addresses makes the lowest the start and the highest the end,
			// whichever block lies first in memory. For start addresses 0x1000 and 0x0000 with
			// ends 0x1FFF and 0x0FFF, the range becomes 0x0000 to 0x1FFF.
			Array.Sort<uint>(beginEndAddrTmp);
			this.settingFile.ProgramMemorySize
				= this.parameterFile.Signature[this.nowSigNo].PMEMSIZE;
			this.settingFile.ProgramStartAddress = beginEndAddrTmp[0];
			this.settingFile.ProgramEndAddress = beginEndAddrTmp[3];
			// The block numbers are written as given, truncated to bytes.
			this.settingFile.PSB = (byte)this.operationModeParameterArea.StartBlockNo;
			this.settingFile.PEB = (byte)this.operationModeParameterArea.EndBlockNo;

			//  データブロック
			//   各ブロックの開始アドレスと終了アドレスはブロック番号が逆転している
			//   場合があるため、逆転していても対応出来るように確実な開始アドレスと
			//   インデックスを求めて開始終了アドレスを決定
			beginEndAddrTmp[0] = sblockAddr[
				this.parameterFile.Signature[this.nowSigNo].DSB 
				+ this.operationModeDataArea.StartBlockNo];
			// The indexes are DSB plus the relative block numbers; DSB 8 with blocks 0 to 2 reads
			// entries 8 and 10. These reads also happen when DMEMSIZE is zero, so the tables must
			// still contain those entries.
			beginEndAddrTmp[1] = sblockAddr[
				this.parameterFile.Signature[this.nowSigNo].DSB 
				+ this.operationModeDataArea.EndBlockNo];
			beginEndAddrTmp[2] = eblockAddr[
				this.parameterFile.Signature[this.nowSigNo].DSB 
				+ this.operationModeDataArea.StartBlockNo];
			beginEndAddrTmp[3] = eblockAddr[
				this.parameterFile.Signature[this.nowSigNo].DSB 
				+ this.operationModeDataArea.EndBlockNo];
			Array.Sort<uint>(beginEndAddrTmp);
			this.settingFile.DataMemorySize
				= this.parameterFile.Signature[this.nowSigNo].DMEMSIZE;
			// A zero data memory size writes zeros for the addresses and block numbers instead of
			// the sorted values.
			if (this.settingFile.DataMemorySize > 0)
			{
				this.settingFile.DataStartAddress = beginEndAddrTmp[0];
				this.settingFile.DataEndAddress = beginEndAddrTmp[3];
				this.settingFile.DSB = (byte)(
					this.parameterFile.Signature[this.nowSigNo].DSB 
					+ this.operationModeDataArea.StartBlockNo);
				this.settingFile.DEB = (byte)(
					this.parameterFile.Signature[this.nowSigNo].DSB 
					+ this.operationModeDataArea.EndBlockNo);
			}
			else
			{
				this.settingFile.DataStartAddress = 0;
				this.settingFile.DataEndAddress = 0;
				this.settingFile.DSB = 0;
				this.settingFile.DEB = 0;
			}

			//  ユーザブロック
			//   各ブロックの開始アドレスと終了アドレスはブロック番号が逆転している
			//   場合があるため、逆転していても対応出来るように確実な開始アドレスと
			//   インデックスを求めて開始終了アドレスを決定
			beginEndAddrTmp[0] = sblockAddr[
				this.parameterFile.Signature[this.nowSigNo].USB 
				+ this.operationModeUserArea.StartBlockNo];
			beginEndAddrTmp[1] = sblockAddr[
				this.parameterFile.Signature[this.nowSigNo].USB 
				+ this.operationModeUserArea.EndBlockNo];
			beginEndAddrTmp[2] = eblockAddr[
				this.parameterFile.Signature[this.nowSigNo].USB 
				+ this.operationModeUserArea.StartBlockNo];
			beginEndAddrTmp[3] = eblockAddr[
				this.parameterFile.Signature[this.nowSigNo].USB 
				+ this.operationModeUserArea.EndBlockNo];
			Array.Sort<uint>(beginEndAddrTmp);
			this.settingFile.UserMemorySize
				= this.parameterFile.Signature[this.nowSigNo].UMEMSIZE;
			// A zero user memory size writes zero addresses in the same way.
			if (this.settingFile.UserMemorySize > 0)
			{
				this.settingFile.UserStartAddress = beginEndAddrTmp[0];
				this.settingFile.UserEndAddress = beginEndAddrTmp[3];
			}
			else
			{
				this.settingFile.UserStartAddress = 0;
				this.settingFile.UserEndAddress = 0;
			}
			// USB and UEB are written even when the user area size is zero, unlike DSB and DEB.
			this.settingFile.USB = (byte)(
				this.parameterFile.Signature[this.nowSigNo].USB 
				+ this.operationModeUserArea.StartBlockNo);
			this.settingFile.UEB = (byte)(
				this.parameterFile.Signature[this.nowSigNo].USB 
				+ this.operationModeUserArea.EndBlockNo);

			// その他の設定情報
			this.settingFile.IdAddress = this.parameterFile.Signature[this.nowSigNo].IDADD;
			// The entry number is truncated to a byte, and the area type is read through Mod.
			this.settingFile.SigNo = (byte)this.nowSigNo;
			this.settingFile.MOD = this.Mod;

			this.settingFile.DeviceCode = this.parameterFile.Signature[this.nowSigNo].DevCode;
		}/* END of Method setSignatureSetting */

		/// <summary>
		/// 設定ファイルにシグネチャも含めたRESET-ブロック通信開始時間設定を書く
		/// </summary>
		private void setParameterBlock()
		{
			// RESET-ブロック通信開始時間
			//設定ファイルにそのまま反映しないと
			//待ち時間の合計を変更して、置くこと
			settingFile.ParameterBlockTwm[1]
					= parameterFile.ParameterBlockTwm[1]+uint.Parse(this.CustomResetTime);


		}/* END of Method setParameterBlock */

		/// <summary>
		/// 設定ファイルにブロックの終了アドレス情報を書き込みます。
		/// </summary>
		private void setBlockAddressInfo()
		{
			uint[] blockAddress = this.parameterFile.GetEBlockAddr(
									this.parameterFile.Signature[this.nowSigNo].BATN);
			// Stores the end-address table for the entry's BATN as the setting file's BlockAddr,
			// replacing any previous array reference.
			this.settingFile.BlockAddr = blockAddress;
		}/* END of Method setBlockAddressInfo */

		/// <summary>
		/// 設定ファイルにプログラム、データ、ユーザーフラシュのロックしている情報を書き込みます。
		/// </summary>
		private void setLockBitStatusInfo()
		{
			byte[] lockBitProgramStatus, lockBitDataStatus;

			// Merges the two areas' lock-bit states element by element with OR, and the program
			// array receives the result; the data array must be at least as long. For example,
			// program [1,0,0] and data [0,0,1] give [1,0,1].
			lockBitProgramStatus = this.lockBitProgramBlock.getLockBitAllStatus();
			lockBitDataStatus = this.lockBitDataBlock.getLockBitAllStatus();
			for (int i = 0; i < lockBitProgramStatus.Length; i++)
			{
				lockBitProgramStatus[i] |= lockBitDataStatus[i];
			}
			this.settingFile.LockBitInfo = lockBitProgramStatus;
		}/* END of Method setLockBitStatusInfo */

		/// <summary>
		/// 設定ファイルインスタンスにロックされているブロックの開始アドレスを入れます。
		/// </summary>
		private void setLockBitSettiongAddress()
		{
			uint[] addr = this.parameterFile.GetSBlockAddr(
									this.parameterFile.Signature[this.nowSigNo].BATN);
			// Must run after setLockBitStatusInfo, whose merged array it reads. It clears the
			// address list, then packs the start addresses of blocks marked exactly 1 to the
			// front: lock bits [0,1,0,1] give addr[1], addr[3], then zeros.
			int num = 0;

			// 全部初期化
			for (int i = 0; i < this.settingFile.LockBitAddress.Length; i++)
			{
				this.settingFile.LockBitAddress[i] = 0;
			}

			// The loop is bounded by the address array's length, so lock-bit entries beyond it are
			// not examined, and addr must have at least that many entries.
			for (int i = 0; i < this.settingFile.LockBitAddress.Length; i++)
			{
				if (this.settingFile.LockBitInfo[i] == 1)
				{
					this.settingFile.LockBitAddress[num] = addr[i];
					num++;
				}
			}
		}/* END of Method setLockBitSettiongAddress */

		/// <summary>
		/// SETFileのバイナリデータを返します
		/// </summary>
		public override byte[] ToByteArray()
		{
			//戻りバイト列
			byte[] returnValue = new byte[16384];

			//予約領域とかの設定を行います
			setSettingFileInfo();
			// The order matters. The communication mode is stored before setGlobalParameter
			// branches on it, setParameterBlock sets the second wait entry to the parameter file's
			// value plus the reset time, and the lock-bit status is merged before its addresses
			// are packed.
			setCommunicationModeSetting();
			setGlobalParameter();
			setSignatureSetting();
			setParameterBlock();
			setBlockAddressInfo();
			setLockBitStatusInfo();

			setLockBitSettiongAddress();

			//SettingFileクラスの中に高度に実装しているので、そこにふりまわます
			returnValue = settingFile.ToByteArray();

			// The result is whatever the setting file serializes; the 16384-byte array allocated
			// earlier is replaced, not filled.
			return returnValue;
		}/* END of Method ToByteArray */

		/// <summary>
		/// 仕様に沿っているか、メンバの確認を行います。
		/// </summary>
        /// <param name="msg">エラーメッセージ</param>
		public bool checkPropertyInput(out string msg)
		{
			msg = string.Empty;

			// Checks program flash before data flash and returns on the first failure with the
			// message for that area.
			if (!this.cheakProgramFlashBlock())
			{
				msg = StickWriterMessageResources.MessageProgramFlashBlockError;
				return false;
			}
			if (!this.cheakDataFlashBlock())
			{
				msg = StickWriterMessageResources.MessageDataFlashBlockError;
				return false;
			}
			return true;
		}/* END of Method checkPropertyInput */

		/// <summary>
		/// プログラムフラッシュのブロック設定を確認します。
		/// </summary>
        /// <returns>プログラムフラッシュのブロック設定</returns>
		public bool cheakProgramFlashBlock()
		{
			//開始ブロック番号が小さい設定チェック
			if (this.operationModeParameterArea.StartBlockNo 
				> this.operationModeParameterArea.EndBlockNo)
			{
				// Equal block numbers pass, so a single-block range is valid; only a start above
				// the end fails.
				return false;
			}

			return true;
		}/* END of Method cheakProgramFlashBlock */

		/// <summary>
		/// データフラッシュのブロック設定を確認します。
		/// </summary>
        /// <returns>データフラッシュのブロック設定</returns>
		public bool cheakDataFlashBlock()
		{
			//開始ブロック番号が小さい設定チェック
			if (this.operationModeDataArea.StartBlockNo 
				> this.operationModeDataArea.EndBlockNo)
			{
				// The same rule applies to the data area's relative block numbers: for example,
				// start 2 with end 1 fails.
				return false;
			}

			return true;
		}/* END of Method cheakDataFlashBlock */
	}/* END of Class PropertyHolderStandardSerialR32 */
} /* END of Namespace Soldevan.StickWriter.Setup.Renesas */
