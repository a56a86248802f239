/*
 * Main window that drives the device through the StickwriterAccess singleton. Each menu item or
 * button checks its input on the UI thread, turns the controls off with ButtonEnable(false), then
 * runs one StickwriterAccess method on a BackgroundWorker; the matching completion handler reads
 * the result and either ends the application or turns the controls back on. Device and hex-slot
 * events arrive on worker threads and are passed to the UI thread by the handlers that test
 * InvokeRequired. defaultSetupInformation is the shared state that decides which device commands
 * are enabled and what the configuration boxes show. A parameter-file overwrite leaves
 * g_SetupUpdateFlg and addtion_pno behind, so that its completion handler can reload the setup
 * when the default setting file uses the overwritten file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Data;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;




using Soldevan.StickWriter.Setup;
using Soldevan.StickWriter.Messaging;
using Soldevan.StickWriter.SettingFileSelect;
using Soldevan.StickWriter.StickWriterAccess;
using Soldevan.StickWriter.IO;
using Soldevan.StickWriter.Setup.Renesas;
using Soldevan.StickWriter.HexFileManagement;

namespace Soldevan.StickWriter
{
	/// <summary>
	/// Description of MainForm.
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region コントロール名
		// Control names; each is also the MainForm.resx key prefix of its control.
		private const string NHexFileDownload = "HexFileDownloadMenuItem";
		private const string NHexFileUpload = "HexFileUploadMenuItem";
		private const string NHexFileDelete = "HexFileDeleteMenuItem";
		private const string NHexChecksum = "HexChecksumMenuItem";
		private const string NPrmDownLoad = "PrmFileDownloadMenuItem";
		private const string NSetFileDownload = "SetFileDownloadMenuItem";
		private const string NSetFileUpload = "SetFileUploadMenuItem";
		private const string NSetFileDelete = "SetFileDeleteMenuItem";
		private const string NExitMenu = "ExitMenuItem";
		private const string NLicense = "LicenseCodeMenuItem";
		private const string NLog = "LogMenuItem";
		private const string NOption = "OptionMenuItem";
		private const string MSecureMode = "secureModeMenuItem";
		private const string NFirmwareUpdate = "FirmwareUpdateMenuItem";
		private const string NBlankCheck = "BlankCheckMenuItem";
		private const string NErase = "EraseMenuItem";
		private const string NProgram = "ProgramMenuItem";
		private const string NVerify = "VerifyMenuItem";
		private const string NEpv = "EpvMenuItem";
		private const string NSerialEpv = "SerialEpvMenuItem";
		private const string NRead = "ReadMenuItem";
		private const string NSecurity = "SecurityMenuItem";
		private const string NDeviceChecksum = "DeviceChecksumMenuItem";
		private const string NSignature = "SignatureMenuItem";
		private const string NSetup = "SetupMenuItem";
		private const string NAbout = "AboutMenuItem";
		private const string NSetUpButton = "SetUpButton";
		private const string NBlankCheckButton = "BlankCheckButton";
		private const string NEraseButton = "EraseButton";
		private const string NProgramButton = "ProgramButton";
		private const string NVerifyButton = "VerifyButton";
		private const string NEpvButton = "EpvButton";
		private const string NSecurityButton = "SecurityButton";
		private const string NChecksumButton = "ChecksumButton";
		#endregion

		/// <summary>Options file, next to the program.</summary>
		private const string OPTION_FILE_NAME = "StickWriterOption.xml";

		/// <summary>The main window.</summary>
		private static MainForm instance;

		/// <summary>Setup (setting and parameter file) of the StickWriter's default setting file; null without one.</summary>
		private SetupInfo defaultSetupInformation;

		/// <summary>Set while an overwritten parameter file may require the default setup to be reloaded.</summary>
		private bool g_SetupUpdateFlg;

		/// <summary>Number of the overwritten parameter file.</summary>
		private uint addtion_pno;

		/// <summary>Options.</summary>
		private OptionObject m_option;

		/// <summary>
		/// The single main window. The device layer subscribes to its handlers.
		/// </summary>
		public static MainForm Instance
		{
			// Returns the form that the constructor last stored, and builds a new one only when
			// none exists yet.
			get
			{
				if (instance == null)
				{
					instance = new MainForm();
				}
				return instance;
			}
		}

		/// <summary>
		/// Builds the window, loads the options and joins the trace and the hex slot information
		/// to their boxes. The StickWriter is read when the window loads.
		/// </summary>
		public MainForm()
		{
			// Stored before InitializeComponent, so any code that reaches Instance while the
			// controls are being built gets this form rather than creating a second one.
			instance = this;
			InitializeComponent();

			m_option = new OptionObject();
			loadOption( OptionFilePath );

			// Tracing starts in the state the designer gives the checkbox.
			TraceLog.Instance.Enabled = traceCheckBox.Checked;
			TraceLog.Instance.TraceTextBoxChangedEvent += new TraceTextBoxChanged( TraceTextBoxChangedHandler );

			// Both hex-slot events can be raised on workers; their handlers below pass each call
			// to the UI thread before touching a box.
			HexFileManager.Instance.HexFileNameChanged += new TextBoxChange( HexFileNameChangedHandler );
			HexFileManager.Instance.HexFileInformationChanged += new HexFileInformationChangedEventHandler( HexFileInformationChangedHandler );
		}

		private static string OptionFilePath
		{
			get
			{
				// The options file sits in the executable's folder, so every user of that
				// installation shares it.
				return Path.Combine( Application.StartupPath, OPTION_FILE_NAME );
			}
		}

		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );
			// Runs after base.OnLoad, so the Load handlers have run and the window exists before
			// the device read begins.
			StickwriterStartup();
		}

		/// <summary>
		/// On closing the StickWriter gets its end command and the options are saved.
		/// </summary>
		protected override void OnFormClosed( FormClosedEventArgs e )
		{
			// Options are written first; the end command then goes out while the port is still
			// open, and Ftdi.Close runs only after it.
			saveOption( OptionFilePath );
			StickwriterAccess.Instance.SendEndCommand();
			Ftdi.Close();
			base.OnFormClosed( e );
		}

		/// <summary>
		/// オプションファイルを保存する
		/// </summary>
		/// <param name="filename">ファイル名</param>
		private void saveOption( string filename )
		{
			System.Xml.Serialization.XmlSerializer serializer =
				new System.Xml.Serialization.XmlSerializer( typeof( OptionObject ) );
			// FileMode.Create truncates an existing file, so a shorter new document leaves no old
			// bytes behind.
			using ( FileStream fs = new FileStream( filename, FileMode.Create ) )
			{
				serializer.Serialize( fs, m_option );
			}
		}

		/// <summary>
		/// Reads the StickWriter's startup data (device state, default setting file, hex slots) on
		/// a worker and shows it; the buttons are off meanwhile. Run at start and after every job
		/// that changes the device's files.
		/// </summary>
		private void StickwriterStartup()
		{
			// The controls stay off until StickwriterStartupCompleted decides the outcome, so no
			// command can start while the device state is being read.
			ButtonEnable( false );

			BackgroundWorker bgWorker = new BackgroundWorker();
			// GetStartUpData runs on a pool thread and reports through e.Result; the device events
			// it raises reach this form through the Invoke-based handlers.
			bgWorker.DoWork += new DoWorkEventHandler( StickwriterAccess.Instance.GetStartUpData );
			bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler( StickwriterStartupCompleted );
			bgWorker.RunWorkerAsync();
		}

		private void StickwriterStartupCompleted( object sender, RunWorkerCompletedEventArgs e )
		{
			// The result is null when GetStartUpData has already shown its error and asked the
			// application to exit; any result but NormalEnd ends the application as well.
			if ( ( e.Result == null ) || ( (StickwriterResult)e.Result != StickwriterResult.NormalEnd ) )
			{
				Application.Exit();
				return;
			}

			// By this point DefaultSettingFileInformationChangedHandler may have replaced
			// defaultSetupInformation, so the boxes and the per-command enable flags are both
			// rebuilt from the fresh setup.
			UpdateConfigArea( "view" );
			ButtonEnable( true );
		}

		/// <summary>
		/// Turns the menus and buttons off, or on. On, the device commands follow what the default
		/// setting file allows and are off without one.
		/// </summary>
		internal void ButtonEnable( bool enable )
		{
			// These six controls are switched both ways. The per-command items below are set only
			// when turning on; turning off relies on the disabled menuStrip and toolStrip1
			// containers.
			menuStrip.Enabled = enable;
			toolStrip1.Enabled = enable;
			DownloadButton1.Enabled = enable;
			DownloadButton2.Enabled = enable;
			DownloadButton3.Enabled = enable;
			DownloadButton4.Enabled = enable;

			// Turning off returns here, so each command item keeps its last individual state for
			// the next enable.
			if ( !enable )
			{
				return;
			}

			// Without a setting file every flag below is false, and only the containers and
			// download buttons come back on.
			SETFile setFile = ( defaultSetupInformation == null ) ? null : defaultSetupInformation.SETFile;
			bool blank = ( setFile != null ) && setFile.IsBlankDevice();
			bool erase = ( setFile != null );
			bool program = ( setFile != null ) && setFile.IsProgramDevice();
			bool verify = ( setFile != null ) && setFile.IsVerifiableDevice();
			// EPV needs both abilities. For example, a setting file that allows program but not
			// verify gives epv false, which turns off the EPV menu item, the EPV button and the
			// serial EPV item.
			bool epv = program && verify;
			bool read = ( setFile != null ) && setFile.IsReadableDevice();
			bool security = ( setFile != null ) && setFile.IsSecurableDevice();
			bool checksum = ( setFile != null ) && setFile.IsCheckSumDevice();
			bool signature = ( setFile != null ) && setFile.IsSignatureDevice();

			BlankCheckMenuItem.Enabled = blank;
			BlankCheckButton.Enabled = blank;
			EraseMenuItem.Enabled = erase;
			EraseButton.Enabled = erase;
			ProgramMenuItem.Enabled = program;
			ProgramButton.Enabled = program;
			VerifyMenuItem.Enabled = verify;
			VerifyButton.Enabled = verify;
			EpvMenuItem.Enabled = epv;
			EpvButton.Enabled = epv;
			SerialEpvMenuItem.Enabled = epv;
			ReadMenuItem.Enabled = read;
			SecurityMenuItem.Enabled = security;
			SecurityButton.Enabled = security;
			DeviceChecksumMenuItem.Enabled = checksum;
			ChecksumButton.Enabled = checksum;
			SignatureMenuItem.Enabled = signature;
			secureModeMenuItem.Enabled = ( setFile != null );
			HexChecksumMenuItem.Enabled = ( setFile != null );
		}

		/// <summary>
		/// Shows a progress message.
		/// </summary>
		private void ProgressMessageChange( string message )
		{
			progressJobNameTextBox.Text = message;
		}

		/// <summary>
		/// Shows the progress in percent.
		/// </summary>
		private void ProgressBarChange( int value )
		{
			// The value must lie between progressBar.Minimum and Maximum, or the setter throws
			// ArgumentOutOfRangeException.
			progressBar.Value = value;
		}

		/// <summary>
		/// Progress message of the device layer (the message is the sender); raised on workers.
		/// </summary>
		internal void ProgressMessageChangeHandler( object sender, EventArgs e )
		{
			if ( this.InvokeRequired )
			{
				// BeginInvoke posts the call and returns at once, so the worker is not held up.
				// The call comes back into this method on the UI thread, where InvokeRequired is
				// false.
				this.BeginInvoke( new ProgressMessageChanged( ProgressMessageChangeHandler ), sender, e );
				return;
			}
			ProgressMessageChange( (string)sender );
		}

		/// <summary>
		/// Progress in percent of the device layer (the int percentage is the sender); raised on workers.
		/// </summary>
		internal void ProgressBarChangedHandler( object sender, EventArgs e )
		{
			if ( this.InvokeRequired )
			{
				this.BeginInvoke( new ProgressBarChanged( ProgressBarChangedHandler ), sender, e );
				return;
			}
			ProgressBarChange( (int)sender );
		}

		/// <summary>
		/// The default setting file changed (the SetupInfo is the sender, null without a default
		/// setting file); raised on workers, which wait until it is shown.
		/// </summary>
		internal void DefaultSettingFileInformationChangedHandler( object sender, EventArgs e )
		{
			if ( this.InvokeRequired )
			{
				// Invoke, unlike the other handlers' BeginInvoke, holds the worker until the new
				// setup is stored and shown. The worker's completion handler, which runs after
				// DoWork ends, therefore always sees the new defaultSetupInformation in
				// ButtonEnable.
				this.Invoke( new DefaultSettingFileInformationChanged( DefaultSettingFileInformationChangedHandler ), sender, e );
				return;
			}
			// The `as` cast gives null for any sender that is not a SetupInfo; the boxes are then
			// emptied and the device commands turned off.
			defaultSetupInformation = sender as SetupInfo;
			UpdateConfigArea( "view" );
		}

		/// <summary>
		/// Shows the default setting file's setup and the hex slots.
		/// </summary>
		/// <param name="mode">"view"</param>
		internal void UpdateConfigArea( string mode )
		{
			SETFile setFile = ( defaultSetupInformation == null ) ? null : defaultSetupInformation.SETFile;

			// Without a setting file every configuration box is emptied, but the hex slot boxes
			// below are still refreshed.
			if ( setFile == null )
			{
				SettingFileNameTextBox.Text = "";
				ParameterFileNameTextBox.Text = "";
				TargetDeviceTextBox.Text = "";
				SupplyVoltageTextBox.Text = "";
				SupplyOscillatorTextBox.Text = "";
				CommunicationTextBox.Text = "";
				CommunicationSpeedTextBox.Text = "";
				OperationModeTextBox.Text = "";
				useHexFileSlotProgramFlashTextBox.Text = "";
				useHexFileSlotDataFlashTextBox.Text = "";
				useHexFileSlotUserFlashTextBox.Text = "";
				textBoxConfiguration.Text = "";
			}
			else
			{
				SettingFileNameTextBox.Text = setFile.SfName;
				ParameterFileNameTextBox.Text = setFile.PfName;
				// The device name is looked up in the parameter file by the setting file's
				// signature number.
				TargetDeviceTextBox.Text = defaultSetupInformation.PRMFile.GetDeviceName( setFile.SigNo );
				SupplyVoltageTextBox.Text = new VolTageTypeConverter( typeof( VolTageType ) ).ConvertToString( setFile.Vdd );
				SupplyOscillatorTextBox.Text = setFile.GetSupplyOscillatorString();
				CommunicationTextBox.Text = setFile.GetModeString();
				CommunicationSpeedTextBox.Text = setFile.GetCommunicationSpeed();
				OperationModeTextBox.Text = setFile.GetOperationModeString();
				useHexFileSlotProgramFlashTextBox.Text = setFile.GetProgramFlashUseHexFileSlotString();
				useHexFileSlotDataFlashTextBox.Text = setFile.GetDataFlashUseHexFileSlotString();
				useHexFileSlotUserFlashTextBox.Text = setFile.GetUserFlashUseHexFileSlotString();
				// Enum.GetName returns null for a value that is not a defined StandAloneModeType
				// member, and the box then shows nothing.
				textBoxConfiguration.Text = Enum.GetName( typeof( StandAloneModeType ), setFile.GetStandAloneMode() );
			}

			// The hex slots are shown whether or not a setting file exists, because they do not
			// depend on it.
			ShowHexFileInformation( HexFileSaveSlotNo.Slot1 );
			ShowHexFileInformation( HexFileSaveSlotNo.Slot2 );
			ShowHexFileInformation( HexFileSaveSlotNo.Slot3 );
			ShowHexFileInformation( HexFileSaveSlotNo.Slot4 );
		}

		/// <summary>
		/// Shows the date and size HexFileManager holds for a hex slot in the slot's boxes (the
		/// name box follows HexFileNameChanged).
		/// </summary>
		private void ShowHexFileInformation( HexFileSaveSlotNo slotNo )
		{
			TextBox[] dateBoxes = { HexFileDateTextBox1, HexFileDateTextBox2, HexFileDateTextBox3, HexFileDateTextBox4 };
			TextBox[] sizeBoxes = { HexFileCrcTextBox1, HexFileCrcTextBox2, HexFileCrcTextBox3, HexFileCrcTextBox4 };
			// The slot value is used directly as the array index, so Slot1 to Slot4 must convert
			// to 0 to 3.
			int index = (int)slotNo;

			DateTime? recordedDate = HexFileManager.Instance.GetRecordedDate( slotNo );
			// A slot with no recorded date is treated as empty, and both of its boxes are cleared
			// together.
			if ( recordedDate.HasValue )
			{
				// The invariant culture gives a four-digit year, slashes and 24-hour time on every
				// system locale.
				dateBoxes[index].Text = recordedDate.Value.ToString( "yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture );
				// The "#,##0" pattern groups thousands with invariant commas; for example, 1234567
				// becomes "1,234,567 byte".
				sizeBoxes[index].Text = HexFileManager.Instance.GetFileSize( slotNo ).ToString( "#,##0", CultureInfo.InvariantCulture ) + " byte";
			}
			else
			{
				dateBoxes[index].Text = "";
				sizeBoxes[index].Text = "";
			}
		}

		/// <summary>
		/// A hex slot's file name changed (slot index, file name); raised on workers too.
		/// </summary>
		private void HexFileNameChangedHandler( int no, string filename )
		{
			if ( this.InvokeRequired )
			{
				this.BeginInvoke( new TextBoxChange( HexFileNameChangedHandler ), no, filename );
				return;
			}
			// no picks the box directly, so it must be 0 to 3; any other value throws
			// IndexOutOfRangeException.
			TextBox[] nameBoxes = { HexFileNameTextBox1, HexFileNameTextBox2, HexFileNameTextBox3, HexFileNameTextBox4 };
			nameBoxes[no].Text = filename;
		}

		/// <summary>
		/// A hex slot's information changed (the slot is the sender); raised on workers too.
		/// </summary>
		private void HexFileInformationChangedHandler( object sender, EventArgs e )
		{
			if ( this.InvokeRequired )
			{
				this.BeginInvoke( new HexFileInformationChangedEventHandler( HexFileInformationChangedHandler ), sender, e );
				return;
			}
			ShowHexFileInformation( (HexFileSaveSlotNo)sender );
		}

		/// <summary>
		/// A trace line to add (the line is the sender), or a clear (null); raised on workers too.
		/// </summary>
		private void TraceTextBoxChangedHandler( object sender, EventArgs e )
		{
			if ( this.InvokeRequired )
			{
				this.BeginInvoke( new TraceTextBoxChanged( TraceTextBoxChangedHandler ), sender, e );
				return;
			}
			// A null sender is the clear signal; any other sender is cast to string.
			if ( sender == null )
			{
				traceTextBox.Clear();
			}
			else
			{
				// AppendText adds each line at the end with its own newline and scrolls the box
				// down to it.
				traceTextBox.AppendText( (string)sender + Environment.NewLine );
			}
		}

		/// <summary>
		/// Checks a parameter file, asks for confirmation according to how the device would
		/// register its number, and sends it on a worker in 512-byte blocks.
		/// </summary>
		private void ParameterFileDownLoad( string filePath )
		{
			byte[] fileBytes;
			try
			{
				//ファイルサイズチェック
				FileInfo fi = new FileInfo( filePath );
				// Requiring exactly 16 * 1024 = 16384 bytes also keeps the number read at offset 6
				// and the 512-byte split below inside the array.
				if ( fi.Length != (16 * 1024) )
				{
					MessageBox.Show( StickWriterMessageResources.PrmFileCheckError1
						, StickWriterMessageResources.MessageBoxTitleError
						, MessageBoxButtons.OK
						, MessageBoxIcon.Error );
					return;
				}

				fileBytes = File.ReadAllBytes( filePath );

				//パラメータファイルフォーマットバージョンのチェック
				ushort ver = fileBytes[0];
				if ( ver > ParameterFileManager.CompliantPFVer )
				{
					MessageBox.Show( StickWriterMessageResources.PrmFileCheckError2
						, StickWriterMessageResources.MessageBoxTitleError
						, MessageBoxButtons.OK
						, MessageBoxIcon.Warning );
					return;
				}

				//CRCチェック
				if ( !ParameterFileManager.ParameterFileCrcCheck( fileBytes ) )
				{
					MessageBox.Show( StickWriterMessageResources.PrmFileCheckError1
						, StickWriterMessageResources.MessageBoxTitleError
						, MessageBoxButtons.OK
						, MessageBoxIcon.Error );
					return;
				}

			}
			catch ( IOException )
			{
				MessageBox.Show( "IOException", StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK );
				return;
			}



			//ダウンロード確認
			string str;
			// The parameter file number is the four bytes starting at offset 6, and it alone
			// decides the registration type below.
			uint pno = BitConverter.ToUInt32( fileBytes, 6 );

			ParameterFileRegisterType registType = StickwriterInfo.Instance.GetParameterFileRegisterType( pno );

			progressJobNameTextBox.Text = "";

			if ( registType == ParameterFileRegisterType.ExistOverWrite )
			{
				str = string.Format( CultureInfo.CurrentCulture
					, StickWriterMessageResources.PrmFileOverwrite
					, System.IO.Path.GetFileName( filePath ) );

				if ( System.Windows.Forms.DialogResult.Cancel == MessageBox.Show( str
					, StickWriterMessageResources.MessageBoxTitlePrmRegist
					, System.Windows.Forms.MessageBoxButtons.OKCancel
					, System.Windows.Forms.MessageBoxIcon.Question ) )
				{
					return;
				}

				//下段で処理を追加する前に全ての条件が整っていると、メッセージ出力直後に設定ファイルの更新を行うため、上段に変更した
				g_SetupUpdateFlg = true;
				addtion_pno = pno;
			}
			else if ( registType == ParameterFileRegisterType.LicenseLessNew )
			{
				// A license-less new registration asks only for confirmation and is not counted
				// against the license.
				str = string.Format( CultureInfo.CurrentCulture
					, StickWriterMessageResources.PrmFileNewRegistInquireLicenseLess
					, System.IO.Path.GetFileName( filePath ) );

				if ( System.Windows.Forms.DialogResult.Cancel == MessageBox.Show( str
					, StickWriterMessageResources.MessageBoxTitlePrmRegist
					, System.Windows.Forms.MessageBoxButtons.OKCancel
					, System.Windows.Forms.MessageBoxIcon.Question ) )
				{
					return;
				}
			}
			else
			{
				int license = StickwriterInfo.Instance.License;
				int regNum = StickwriterInfo.Instance.RegisteredParameterFileNo;

				// A new registration needs a free license. For example, License 3 with 3
				// registered is refused; License 5 with 2 registered proceeds, and the question
				// below reports 5 - (2 + 1) = 2 left after this file.
				if ( license <= regNum )
				{
					str = string.Format( CultureInfo.CurrentCulture
						, StickWriterMessageResources.PrmFileLicenseError, license );

					MessageBox.Show( str, StickWriterMessageResources.MessageBoxTitlePrmRegist, MessageBoxButtons.OK, MessageBoxIcon.Information );
					return;
				}

				str = string.Format( CultureInfo.CurrentCulture
					, StickWriterMessageResources.PrmFileNewRegistInquire
					, System.IO.Path.GetFileName( filePath )
					, ( license - ( regNum + 1 ) ) );

				if ( System.Windows.Forms.DialogResult.Cancel == MessageBox.Show( str
					, StickWriterMessageResources.MessageBoxTitlePrmRegist
					, System.Windows.Forms.MessageBoxButtons.OKCancel
					, System.Windows.Forms.MessageBoxIcon.Question ) )
				{
					return;
				}
			}

			//送信用データの作成（512byte区切りの作成）
			List<byte[]> data = new List<byte[]>();
			// A 16384-byte file gives offsets 0, 512, and so on up to 15872, which is 32 full
			// blocks; every Array.Copy of 512 bytes stays in range because the size divides
			// exactly.
			for ( int i = 0; i < fileBytes.Length; i += 512 )
			{
				byte[] tmpData = new byte[512];
				Array.Copy( fileBytes, i, tmpData, 0, 512 );
				data.Add( tmpData );
			}

			// The controls go off only after every dialog, so each cancel or refusal above leaves
			// them usable.
			ButtonEnable( false );
			ParameterFileDownloadData parameterFileData = new ParameterFileDownloadData();
			parameterFileData.PNo = pno;
			parameterFileData.Data = data;

			BackgroundWorker bgWorker = new BackgroundWorker();
			bgWorker.DoWork += new DoWorkEventHandler( StickwriterAccess.Instance.ParameterFileDownload );
			bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler( ParameterFileDownloadCompleted );
			bgWorker.RunWorkerAsync( parameterFileData );
		}

		private void ParameterFileDownloadCompleted( object sender, RunWorkerCompletedEventArgs e )
		{
			// Any result other than NormalEnd ends the application without turning the controls
			// back on.
			if ( (StickwriterResult)e.Result != StickwriterResult.NormalEnd )
			{
				Application.Exit();
				return;
			}
			else
			{
				//リロード処理
				StickWriterAccessResult rtn = StickwriterInfo.Instance.PrmFileNameListReload();

				//エラー表示
				if ( rtn.AccessStickWriterResult != StickwriterResult.NormalEnd )
				{
					StickWriterAccessErrProc errorProc = new StickWriterAccessErrProc( rtn );
					errorProc.resultDialogMsgDisp();
					Application.Exit();
					return;
				}

				//設定ファイルの登録チェック
				if ( g_SetupUpdateFlg )
				{
					if ( defaultSetupInformation != null )
					{
						//通常の間は接続設定ファイルに指定されたパラメータファイルが登録されているため、
						//エラー表示はスルーする
						//NSR系
						uint no = 0x00;
						// Each branch reads the same PNo from its own setting-file type; the last
						// branch takes every other SETFile as SETFileRenesas.
						if ( defaultSetupInformation.SETFile is SETFileCALVILOR )
						{
							SETFileCALVILOR settingData = (SETFileCALVILOR)defaultSetupInformation.SETFile;
							no = settingData.PNo;
						}
						//フローE系
						else if ( defaultSetupInformation.SETFile is SettingFileFlowE )
						{
							SettingFileFlowE settingData = (SettingFileFlowE)defaultSetupInformation.SETFile;
							no = settingData.PNo;
						}
						//ＦＷ電子系
						else if ( defaultSetupInformation.SETFile is SETFileCalvilorFlowF )
						{
							SETFileCalvilorFlowF settingData = (SETFileCalvilorFlowF)defaultSetupInformation.SETFile;
							no = settingData.PNo;
						}
						//ルネサス
						else
						{
							SETFileRenesas settingData = (SETFileRenesas)defaultSetupInformation.SETFile;
							no = settingData.PNo;
						}

						// The setup is reloaded only when the overwritten file is the one the
						// default setting file uses. For example, overwriting number 7 while the
						// default uses 7 reloads it, while overwriting 7 when the default uses 3
						// does nothing.
						if ( this.addtion_pno == no )
						{
							this.addtion_pno = 0;

							//接続設定ファイルの更新
							SetUpButtonClick( this, new EventArgs() );
						}
					}
					// The flag is cleared whether or not the numbers matched, so the next download
					// starts with no pending reload.
					g_SetupUpdateFlg = false;
				}
			}
			ButtonEnable( true );
		}

		private void SetFileDownloadMenuItemClick( object sender, EventArgs e )
		{
			//デバイスに見つからなかったパラメータファイルが登録されている場合、処理中止
			if ( StickwriterInfo.Instance.License <= 0 )
			{
				MessageBox.Show( StickWriterMessageResources.DialogNoPrmFile
					, StickWriterMessageResources.MessageBoxTitleNoPrmFile
					, MessageBoxButtons.OK
					, MessageBoxIcon.Warning );

				return;
			}

			DisplayClear();
			this.openFileDialog.Title = StickWriterMessageResources.MessageBoxTitleSetFileDownload;
			this.openFileDialog.Filter = StickWriterMessageResources.FilterSetFile;
			this.openFileDialog.FileName = "";
			// The dialog accepts any typed name; the extension and existence checks follow it.
			this.openFileDialog.CheckFileExists = false;

			if ( System.Windows.Forms.DialogResult.OK != openFileDialog.ShowDialog() )
			{
				return;
			}

			// The extension test is case-sensitive, so ".SET" fails. On Yes the method calls
			// itself again with a fresh dialog, and each refusal adds one more level.
			if ( ( Path.GetExtension( openFileDialog.FileName ) != ".set" ) || !File.Exists( openFileDialog.FileName ) )
			{
				if ( DialogResult.Yes == MessageBox.Show( StickWriterMessageResources.MessageSettingFileConfirmation,
					StickWriterMessageResources.MessageBoxTitleConfirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question ) )
				{
					SetFileDownloadMenuItemClick( this, e );
				}
				return;
			}

			byte[] setupData = File.ReadAllBytes( openFileDialog.FileName );

			//パラメータファイルが登録されているか？
			uint pno = BitConverter.ToUInt32( setupData, 6 );
			if ( !StickwriterInfo.Instance.IsPrmFileContain( pno ) )
			{
				MessageBox.Show( StickWriterMessageResources.MessageParameterFileNotContain,
					StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}

			//バージョンのチェック
			if ( !SETFile.IsConfirmVersion( setupData[0], setupData[1] ) )
			{
				MessageBox.Show( StickWriterMessageResources.SetFileCheckError2
					, StickWriterMessageResources.MessageBoxTitleError
					, MessageBoxButtons.OK );
				return;
			}

			//CRCチェック
			ushort ver = setupData[0];
			if ( ver >= SETFile.CHG_SFVer )
			{
				if ( false == SettingFileManager.CrcCheck( setupData ) )
				{
					MessageBox.Show( StickWriterMessageResources.SetFileCheckError1
						, StickWriterMessageResources.MessageBoxTitleError
						, MessageBoxButtons.OK );
					return;
				}
			}

			//ダウンロード先を確認する為、選択画面表示
			SelectFileInformation info = new SelectFileInformation();
			// The selection dialog starts on the device's current default slot and writes the
			// chosen slot into info.No.
			info.SetSelectedItem( (int)StickwriterInfo.Instance.DefaultSetFileNo, "", "" );

			SettingFileSelectionForm selectForm =
				new SettingFileSelectionForm( SelectType.Download, info );

			if ( System.Windows.Forms.DialogResult.OK == selectForm.ShowDialog() )
			{
				ButtonEnable( false );
				SettingFileDownloadData data = new SettingFileDownloadData();
				data.No = info.No;
				data.Data = setupData;

				BackgroundWorker bgWorker = new BackgroundWorker();
				bgWorker.DoWork += new DoWorkEventHandler( StickwriterAccess.Instance.SetSettingFileData );
				bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler( SetFileDownloadCompleted );
				bgWorker.RunWorkerAsync( data );
			}
		}

		private void SetFileDownloadCompleted( object sender, RunWorkerCompletedEventArgs e )
		{
			if ( (StickwriterResult)e.Result != StickwriterResult.NormalEnd )
			{
				Application.Exit();
				return;
			}
			else
			{
				// After a successful download only the setting-file table is refreshed; the
				// startup read is not run again here.
				SettingFileManager.Instance.TableReflesh();//テーブルの更新
			}

			ButtonEnable( true );
		}

		private void SetFileUploadMenuItemClick( object sender, EventArgs e )
		{
			DisplayClear();
			this.saveFileDialog.Title = StickWriterMessageResources.MessageBoxTitleSetFileUpload;
			this.saveFileDialog.Filter = StickWriterMessageResources.FilterSetFile;

			SelectFileInformation info = new SelectFileInformation();
			info.SetSelectedItem( (int)StickwriterInfo.Instance.DefaultSetFileNo, "", "" );

			SettingFileSelectionForm selectForm =
				new SettingFileSelectionForm( SelectType.Upload, info );

			if ( System.Windows.Forms.DialogResult.OK == selectForm.ShowDialog() )
			{
				if ( CheckDialogInputFileName() )
				{
					ButtonEnable( false );
					BackgroundWorker bgWorker = new BackgroundWorker();
					bgWorker.DoWork += new DoWorkEventHandler( StickwriterAccess.Instance.GetSettingFileData );
					bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler( SetFileUploadCompleted );
					// The worker receives only the slot number. If either dialog fails, the
					// controls were never turned off, so there is nothing to restore.
					bgWorker.RunWorkerAsync( info.No );
				}
			}
		}

		private void SetFileUploadCompleted( object sender, RunWorkerCompletedEventArgs e )
		{
			try
			{
				// When the worker threw, reading e.Result raises TargetInvocationException, and
				// the catch below shows the worker's own exception message.
				if ( (StickwriterResult)e.Result != StickwriterResult.NormalEnd )
				{
					Application.Exit();
					return;
				}
			}
			catch
			{
				MessageBox.Show( e.Error.Message, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Error );
			}

			// Reached after success and after a caught error, so the controls come back in both
			// cases.
			ButtonEnable( true );
		}

		private void SetFileDeleteMenuItemClick( object sender, EventArgs e )
		{
			DisplayClear();

			SelectFileInformation info = new SelectFileInformation();
			info.SetSelectedItem( (int)StickwriterInfo.Instance.DefaultSetFileNo, "", "" );
			SettingFileSelectionForm selectForm =
				new SettingFileSelectionForm( SelectType.Erase, info );

			if ( System.Windows.Forms.DialogResult.OK == selectForm.ShowDialog() )
			{
				// Erase runs on the UI thread; the slot table and, through the startup sequence,
				// the device state are reloaded afterwards.
				StickwriterAccess.Instance.EraseSettingFile( info.No );
				SettingFileManager.Instance.TableReflesh();
				StickwriterStartup();
			}
		}

		private void ExitMenuItemClick( object sender, EventArgs e )
		{
			DisplayClear();
			// Close runs OnFormClosed, which saves the options and sends the end command.
			this.Close();
		}

		private void LicenseCodeMenuItemClick( object sender, EventArgs e )
		{
			var licenseForm = new LicenseForm();

			DisplayClear();
			//シリアル番号の設定
			licenseForm.SerialKey = StickwriterInfo.Instance.SerialNo.Replace( "-", "" ) + "apply";
			//登録数
			licenseForm.EntryCount = StickwriterInfo.Instance.RegisteredParameterFileNo;
			//デバイス接続数（ライセンス数）
			licenseForm.LicenseCount = StickwriterInfo.Instance.License;

			var result = licenseForm.ShowDialog(); ;

			if ( result == DialogResult.OK )
			{
				// The new count is stored locally before the device has accepted it.
				StickwriterInfo.Instance.License = licenseForm.LicenseCount;

				ButtonEnable( false );

				// The 21 bytes are the first 19 ASCII characters of the hyphen-free serial at 0 to
				// 18, the registered count at 19 and the license at 20. GetBytes throws if the
				// serial has fewer than 19 characters, and each count keeps only its low byte; for
				// example, 300 becomes 44.
				byte[] notifyData = new byte[21];

				Encoding.ASCII.GetBytes( StickwriterInfo.Instance.SerialNoWithoutHyphen,
					0,
					19,
					notifyData,
					0 );

				notifyData[19] = (byte)StickwriterInfo.Instance.RegisteredParameterFileNo;
				notifyData[20] = (byte)StickwriterInfo.Instance.License;

				BackgroundWorker bgWorker = new BackgroundWorker();
				bgWorker.DoWork += new DoWorkEventHandler( StickwriterAccess.Instance.SetSystemInformation );
				bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler( LicenseCodeCommandCompleted );
				bgWorker.RunWorkerAsync( notifyData );
			}
		}

		private void LicenseCodeCommandCompleted( object sender, RunWorkerCompletedEventArgs e )
		{
			StickWriterAccessResult rtn = (StickWriterAccessResult)e.Result;

			if ( rtn.AccessStickWriterResult != StickwriterResult.NormalEnd )
			{
				StickWriterAccessErrProc errorProc = new StickWriterAccessErrProc( rtn );
				errorProc.resultDialogMsgDisp();

				// ExitFlg decides whether the error ends the application; otherwise the controls
				// come back after the message.
				if ( errorProc.ExitFlg )
				{
					Application.Exit();
					return;
				}
			}

			ButtonEnable( true );
		}

		private void DisplayClear()
		{
			progressJobNameTextBox.Text = "";
			// Clearing also empties the trace box, through the null signal that
			// TraceTextBoxChangedHandler handles.
			TraceLog.Instance.Clear();
			HintLabel.Text = "";
		}

		private void LogMenuItemClick( object sender, EventArgs e )
		{
			DisplayClear();

			ButtonEnable( false );
			// Set directly because this code is still on the UI thread.
			ProgressMessageChange( StickWriterMessageResources.ProgressLogHistoryUpload );


			BackgroundWorker bgWorker = new BackgroundWorker();
			bgWorker.DoWork += new DoWorkEventHandler( StickwriterAccess.Instance.GetNgLog );
			bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler( LogHistoryUploadCompleted );
			bgWorker.RunWorkerAsync();
		}


		private void LogHistoryUploadCompleted( object sender, RunWorkerCompletedEventArgs e )
		{
			StickWriterAccessResult rtn = (StickWriterAccessResult)e.Result;

			if ( rtn.AccessStickWriterResult != StickwriterResult.NormalEnd )
			{
				StickWriterAccessErrProc errorProc = new StickWriterAccessErrProc( rtn );
				errorProc.resultDialogMsgDisp();
				if ( errorProc.ExitFlg )
				{
					Application.Exit();
					return;
				}
			}
			else
			{
				// On success ReturnObject holds the log entries as a list of ushort; an empty list
				// opens no window.
				List<ushort> ngData = (List<ushort>)rtn.ReturnObject;

				if ( ngData.Count > 0 )
				{
					LogHistory.LogHistoryForm logHistoryForm = new LogHistory.LogHistoryForm( ngData );
					logHistoryForm.ShowDialog();
				}
			}

			ButtonEnable( true );
		}

		private void OptionMenuItemClick( object sender, EventArgs e )
		{
			progressJobNameTextBox.Text = "";
			OptionForm optionForm = new OptionForm();
			optionForm.OptionData = m_option;
			if ( optionForm.ShowDialog() == DialogResult.OK )
			{
				// The reference is replaced only on OK; the options are written to disk when the
				// window closes.
				m_option = optionForm.OptionData;
			}
		}

		private void FirmwareUpdateMenuItemClick( object sender, EventArgs e )
		{
			DisplayClear();
			progressJobNameTextBox.Text = "";
			// The signature depends on the connected device type; it is searched for at a fixed
			// offset inside a hex data block.
			byte[] SGN = StickwriterInfo.Instance.Device == Devices.JG3 ? new byte[] { 0x53, 0x74, 0x69, 0x63, 0x6b, 0x2d, 0x4a, 0x47, 0x33, 0xda } : new byte[] { 0x54, 0x45, 0x53, 0x53, 0x45, 0x52, 0x41, 0xbf, 0x53, 0xda };
			const int exceptHeaderSize = 112;

			DialogResult fileSelect = DialogResult.OK;
			// A StickWriterEventArgs supplies the file without a dialog; a missing file shows an
			// error and falls through as Cancel, so nothing is sent.
			if ( e is StickWriterEventArgs )
			{
				var args = e as StickWriterEventArgs;
				openFileDialog.FileName = args.filePath + "\\" + args.fileName;
				if ( File.Exists( this.openFileDialog.FileName ) )
				{
					fileSelect = DialogResult.OK;
				}
				else
				{
					fileSelect = DialogResult.Cancel;
					MessageBox.Show( StickWriterMessageResources.MessageFirmwareFileNotFound, StickWriterMessageResources.MessageBoxTitleWarning, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
			else
			{
				this.openFileDialog.FileName = "";
				this.openFileDialog.Title = StickWriterMessageResources.DialogTitleFirmwareUpdate;
				this.openFileDialog.Filter = StickWriterMessageResources.FilterStickWriterFirmware2;
				fileSelect = this.openFileDialog.ShowDialog();
			}


			if ( DialogResult.OK == fileSelect )
			{
				List<byte[]> fwFileData = new List<byte[]>();
				try
				{
					HexFile hexFile = new HexFile( openFileDialog.FileName );

					// A return of 0 from Analyze is the only value treated as success.
					var ret = hexFile.Analyze();
					if ( ret == 0 )
					{
						foreach ( HexData target in hexFile.HexData )
						{
							// A block needs at least 112 + 10 = 122 bytes before its ten signature
							// bytes can be compared.
							if ( target.Data.Length >= ( SGN.Length + exceptHeaderSize ) )
							{
								if ( target.Data[exceptHeaderSize] == SGN[0] &&
									target.Data[exceptHeaderSize + 1] == SGN[1] &&
									target.Data[exceptHeaderSize + 2] == SGN[2] &&
									target.Data[exceptHeaderSize + 3] == SGN[3] &&
									target.Data[exceptHeaderSize + 4] == SGN[4] &&
									target.Data[exceptHeaderSize + 5] == SGN[5] &&
									target.Data[exceptHeaderSize + 6] == SGN[6] &&
									target.Data[exceptHeaderSize + 7] == SGN[7] &&
									target.Data[exceptHeaderSize + 8] == SGN[8] &&
									target.Data[exceptHeaderSize + 9] == SGN[9] )
								{
									fwFileData = new List<byte[]>();
									// The matching block is cut into 512-byte pieces, and the last
									// short piece is filled with 0xFF first. For example, a
									// 1300-byte block gives 512, 512, and then 276 data bytes plus
									// 236 bytes of 0xFF.
									for ( int i = 0; i < target.Data.Length; i += 512 )
									{
										byte[] tmpData = new byte[512];

										if ( ( target.Data.Length - i ) < 512 )
										{
											int tmpI = 0;
											while ( tmpI < 512 )
											{
												tmpData[tmpI] = 0xFF;
												tmpI++;
											}
										}
										Array.Copy( target.Data, i, tmpData, 0, ( ( target.Data.Length - i ) < 512 ) ? ( target.Data.Length - i ) : 512 );
										fwFileData.Add( tmpData );
									}
									// Only the first block that matches is sent; later blocks are
									// not checked.
									break;
								}
							}
						}

						// No matching block leaves the list empty, and nothing is sent.
						if ( fwFileData.Count == 0 )
						{
							MessageBox.Show( StickWriterMessageResources.FirmUpdateFileCheckError2
							, StickWriterMessageResources.MessageBoxTitleWarning
							, MessageBoxButtons.OK
							, MessageBoxIcon.Error );
							return;
						}

					}
					else
					{
						MessageBox.Show( StickWriterMessageResources.HexFileAnalysisFailureError
							, StickWriterMessageResources.MessageBoxTitleWarning
							, MessageBoxButtons.OK
							, MessageBoxIcon.Error );
						return;
					}
				}
				catch
				{
					MessageBox.Show( StickWriterMessageResources.FirmWareUpdateError
						, StickWriterMessageResources.MessageBoxTitleWarning
						, MessageBoxButtons.OK
						, MessageBoxIcon.Error );
					return;
				}

				// The controls go off only once a valid image is ready, so every earlier return
				// leaves them on.
				ButtonEnable( false );

				// 画面右下にも状態表示
				ProgressMessageChange( StickWriterMessageResources.ProgressFirmwareUpdate + " " + StickWriterMessageResources.ProgressCommandRunning );

				BackgroundWorker bgWorker = new BackgroundWorker();
				bgWorker.DoWork += new DoWorkEventHandler( StickwriterAccess.Instance.FirmWareVersionUp );
				bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler( FirmwareUpdateCompleted );
				bgWorker.RunWorkerAsync( fwFileData );
			}
		}

		private void FirmwareUpdateCompleted( object sender, RunWorkerCompletedEventArgs e )
		{
			StickWriterAccessResult rtn = (StickWriterAccessResult)e.Result;

			if ( rtn.AccessStickWriterResult != StickwriterResult.NormalEnd )
			{
				StickWriterAccessErrProc errorProc = new StickWriterAccessErrProc( rtn );
				errorProc.resultDialogMsgDisp();

				if ( errorProc.ExitFlg )
				{
					Application.Exit();
					return;
				}
			}

			// A failure that does not end the application shows the error processor's message and
			// then this general failure message as well.
			if ( rtn.AccessStickWriterResult == StickwriterResult.NormalEnd )
			{
				// 画面右下にも状態表示
				ProgressMessageChange( StickWriterMessageResources.ProgressFirmwareUpdate + " Completion" );

				MessageBox.Show( StickWriterMessageResources.FirmwareUpdateComplete
					, StickWriterMessageResources.MessageBoxTitleFirmwareUpdateComplete
					, MessageBoxButtons.OK
					, MessageBoxIcon.Warning );
			}
			else
			{
				// 画面右下にも状態表示
				ProgressMessageChange( StickWriterMessageResources.ProgressFirmwareUpdate + " Failure" );

				MessageBox.Show( StickWriterMessageResources.FirmWareUpdateError
					, StickWriterMessageResources.MessageBoxTitleError
					, MessageBoxButtons.OK
					, MessageBoxIcon.Error );
			}
			// Every path that does not exit rereads the device, and the startup read turns the
			// controls back on.
			StickwriterStartup();
		}

		/// <summary>
		/// Each command button clears the display and passes its own TargetCommandCode to
		/// targetCommandExecute.
		/// </summary>
		private void blankCheckButtonClick( object sender, EventArgs e )
		{
			DisplayClear();
			targetCommandExecute( TargetCommandCode.BlankCheck );
		}

		private void eraseButtonClick( object sender, EventArgs e )
		{
			DisplayClear();
			targetCommandExecute( TargetCommandCode.Erase );
		}

		private void programButtonClick( object sender, EventArgs e )
		{
			DisplayClear();
			targetCommandExecute( TargetCommandCode.Program );
		}

		private void verifyButtonClick( object sender, EventArgs e )
		{
			DisplayClear();
			targetCommandExecute( TargetCommandCode.Verify );
		}

		private void epvButtonClick( object sender, EventArgs e )
		{
			DisplayClear();
			targetCommandExecute( TargetCommandCode.Epv );
		}

		private void SerialEpvMenuItemClick( object sender, EventArgs e )
		{
			DisplayClear();
			SerialNumberedEPVForm form = new SerialNumberedEPVForm();
			// Any exception from the serial EPV form ends the application; on OK its options
			// replace m_option.
			try
			{
				form.OptionData = m_option;
				if ( form.ShowDialog() == DialogResult.OK )
				{
					m_option = form.OptionData;
				}
			}
			catch
			{
				Application.Exit();
			}
		}

		private void ReadMenuItemClick( object sender, EventArgs e )
		{
			DisplayClear();
			Instance.saveFileDialog.FileName = "";
			// The default extension "s" is added when the user types a name without one.
			saveFileDialog.DefaultExt = "s";
			this.saveFileDialog.Title
				= StickWriterMessageResources.DialogTitleDeviceRead;
			this.saveFileDialog.Filter = StickWriterMessageResources.FilterSRecord2;

			if ( System.Windows.Forms.DialogResult.OK == saveFileDialog.ShowDialog() )
			{
				if ( CheckDialogInputFileName() )
				{
					ButtonEnable( false );

					// スレッドセーフ対策
					ProgressMessageChange( System.Enum.GetName( typeof( TargetCommandCode ), TargetCommandCode.Read ) );

					BackgroundWorker bgWorker = new BackgroundWorker();
					bgWorker.DoWork += new DoWorkEventHandler( StickwriterAccess.Instance.DeveiceRead );
					bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler( targetReadCompleted );
					// The worker gets the chosen target path as its argument and reports to
					// targetReadCompleted.
					bgWorker.RunWorkerAsync( saveFileDialog.FileName );
				}
			}
			else
			{
				// A cancelled dialog turns the controls on again.
				ButtonEnable( true );
			}
		}
	}
}
