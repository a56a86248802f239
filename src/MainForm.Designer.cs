namespace Soldevan.StickWriter
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    
    public partial class MainForm : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.FileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileDownloadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileDownload1 = new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileDownload2 = new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileDownload3 = new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileDownload4 = new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileUploadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileUpload1 = new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileUpload2 = new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileUpload3 = new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileUpload4 = new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileDeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileErase1 = new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileErase2 = new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileErase3 = new System.Windows.Forms.ToolStripMenuItem();
			this.HexFileErase4 = new System.Windows.Forms.ToolStripMenuItem();
			this.HexChecksumMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.PrmFileDownloadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.SetFileDownloadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SetFileUploadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SetFileDeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ProgrammerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.LicenseCodeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.LogMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.OptionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.secureModeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.FirmwareUpdateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DeviceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.BlankCheckMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.EraseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ProgramMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.VerifyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.EpvMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SerialEpvMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ReadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.SecurityMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DeviceChecksumMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.SignatureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.SetupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.AboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.SetUpButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.BlankCheckButton = new System.Windows.Forms.ToolStripButton();
			this.EraseButton = new System.Windows.Forms.ToolStripButton();
			this.ProgramButton = new System.Windows.Forms.ToolStripButton();
			this.VerifyButton = new System.Windows.Forms.ToolStripButton();
			this.SecurityButton = new System.Windows.Forms.ToolStripButton();
			this.ChecksumButton = new System.Windows.Forms.ToolStripButton();
			this.EpvButton = new System.Windows.Forms.ToolStripButton();
			this.SetUpInfoGroupBox = new System.Windows.Forms.GroupBox();
			this.textBoxConfiguration = new System.Windows.Forms.TextBox();
			this.labelConfiguration = new System.Windows.Forms.Label();
			this.useHexFileSlotUserFlashTextBox = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.useHexFileSlotDataFlashTextBox = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.useHexFileLabel = new System.Windows.Forms.Label();
			this.useHexFileSlotProgramFlashTextBox = new System.Windows.Forms.TextBox();
			this.OperationModeTextBox = new System.Windows.Forms.TextBox();
			this.CommunicationSpeedTextBox = new System.Windows.Forms.TextBox();
			this.CommunicationTextBox = new System.Windows.Forms.TextBox();
			this.SupplyOscillatorTextBox = new System.Windows.Forms.TextBox();
			this.SupplyVoltageTextBox = new System.Windows.Forms.TextBox();
			this.TargetDeviceTextBox = new System.Windows.Forms.TextBox();
			this.ParameterFileNameTextBox = new System.Windows.Forms.TextBox();
			this.SettingFileNameTextBox = new System.Windows.Forms.TextBox();
			this.OperationModeLabel = new System.Windows.Forms.Label();
			this.CommunicationSpeedLabel = new System.Windows.Forms.Label();
			this.CommunicationLabel = new System.Windows.Forms.Label();
			this.SupplyOscillatorLabel = new System.Windows.Forms.Label();
			this.VoltageNameLabel = new System.Windows.Forms.Label();
			this.TargetNameLabel = new System.Windows.Forms.Label();
			this.ParameterFileNameLabel = new System.Windows.Forms.Label();
			this.SettingFileNameLabel = new System.Windows.Forms.Label();
			this.HexFile1GroupBox2 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.HexFileCrcTextBox1 = new System.Windows.Forms.TextBox();
			this.HexFileDateTextBox1 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.HexFileNameTextBox1 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.DownloadButton1 = new System.Windows.Forms.Button();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.progressJobNameTextBox = new System.Windows.Forms.TextBox();
			this.HexFile2GroupBox = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.HexFileCrcTextBox2 = new System.Windows.Forms.TextBox();
			this.HexFileDateTextBox2 = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.HexFileNameTextBox2 = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.DownloadButton2 = new System.Windows.Forms.Button();
			this.HexFileGroupBox = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.HexFileCrcTextBox3 = new System.Windows.Forms.TextBox();
			this.HexFileDateTextBox3 = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.HexFileNameTextBox3 = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.DownloadButton3 = new System.Windows.Forms.Button();
			this.HexFile4GroupBox = new System.Windows.Forms.GroupBox();
			this.label10 = new System.Windows.Forms.Label();
			this.HexFileCrcTextBox4 = new System.Windows.Forms.TextBox();
			this.HexFileDateTextBox4 = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.HexFileNameTextBox4 = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.DownloadButton4 = new System.Windows.Forms.Button();
			this.traceCheckBox = new System.Windows.Forms.CheckBox();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.HintLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.traceTextBox = new System.Windows.Forms.RichTextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.menuStrip.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SetUpInfoGroupBox.SuspendLayout();
			this.HexFile1GroupBox2.SuspendLayout();
			this.HexFile2GroupBox.SuspendLayout();
			this.HexFileGroupBox.SuspendLayout();
			this.HexFile4GroupBox.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			resources.ApplyResources(this.menuStrip, "menuStrip");
			this.menuStrip.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItem,
            this.ProgrammerMenuItem,
            this.DeviceMenuItem,
            this.HelpMenuItem});
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolTip1.SetToolTip(this.menuStrip, resources.GetString("menuStrip.ToolTip"));
			// 
			// FileMenuItem
			// 
			resources.ApplyResources(this.FileMenuItem, "FileMenuItem");
			this.FileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HexFileDownloadMenuItem,
            this.HexFileUploadMenuItem,
            this.HexFileDeleteMenuItem,
            this.HexChecksumMenuItem,
            this.toolStripSeparator6,
            this.PrmFileDownloadMenuItem,
            this.toolStripSeparator7,
            this.SetFileDownloadMenuItem,
            this.SetFileUploadMenuItem,
            this.SetFileDeleteMenuItem,
            this.toolStripSeparator8,
            this.ExitMenuItem});
			this.FileMenuItem.Name = "FileMenuItem";
			// 
			// HexFileDownloadMenuItem
			// 
			resources.ApplyResources(this.HexFileDownloadMenuItem, NHexFileDownload);
			this.HexFileDownloadMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HexFileDownload1,
            this.HexFileDownload2,
            this.HexFileDownload3,
            this.HexFileDownload4});
			this.HexFileDownloadMenuItem.Name = NHexFileDownload;
			this.HexFileDownloadMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.HexFileDownloadMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// HexFileDownload1
			// 
			resources.ApplyResources(this.HexFileDownload1, "HexFileDownload1");
			this.HexFileDownload1.Name = "HexFileDownload1";
			this.HexFileDownload1.Click += new System.EventHandler(this.HexFileDownloadClick);
			// 
			// HexFileDownload2
			// 
			resources.ApplyResources(this.HexFileDownload2, "HexFileDownload2");
			this.HexFileDownload2.Name = "HexFileDownload2";
			this.HexFileDownload2.Click += new System.EventHandler(this.HexFileDownloadClick);
			// 
			// HexFileDownload3
			// 
			resources.ApplyResources(this.HexFileDownload3, "HexFileDownload3");
			this.HexFileDownload3.Name = "HexFileDownload3";
			this.HexFileDownload3.Click += new System.EventHandler(this.HexFileDownloadClick);
			// 
			// HexFileDownload4
			// 
			resources.ApplyResources(this.HexFileDownload4, "HexFileDownload4");
			this.HexFileDownload4.Name = "HexFileDownload4";
			this.HexFileDownload4.Click += new System.EventHandler(this.HexFileDownloadClick);
			// 
			// HexFileUploadMenuItem
			// 
			resources.ApplyResources(this.HexFileUploadMenuItem, NHexFileUpload);
			this.HexFileUploadMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HexFileUpload1,
            this.HexFileUpload2,
            this.HexFileUpload3,
            this.HexFileUpload4});
			this.HexFileUploadMenuItem.Name = NHexFileUpload;
			this.HexFileUploadMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.HexFileUploadMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// HexFileUpload1
			// 
			resources.ApplyResources(this.HexFileUpload1, "HexFileUpload1");
			this.HexFileUpload1.Name = "HexFileUpload1";
			this.HexFileUpload1.Click += new System.EventHandler(this.HexFileUploadClick);
			// 
			// HexFileUpload2
			// 
			resources.ApplyResources(this.HexFileUpload2, "HexFileUpload2");
			this.HexFileUpload2.Name = "HexFileUpload2";
			this.HexFileUpload2.Click += new System.EventHandler(this.HexFileUploadClick);
			// 
			// HexFileUpload3
			// 
			resources.ApplyResources(this.HexFileUpload3, "HexFileUpload3");
			this.HexFileUpload3.Name = "HexFileUpload3";
			this.HexFileUpload3.Click += new System.EventHandler(this.HexFileUploadClick);
			// 
			// HexFileUpload4
			// 
			resources.ApplyResources(this.HexFileUpload4, "HexFileUpload4");
			this.HexFileUpload4.Name = "HexFileUpload4";
			this.HexFileUpload4.Click += new System.EventHandler(this.HexFileUploadClick);
			// 
			// HexFileDeleteMenuItem
			// 
			resources.ApplyResources(this.HexFileDeleteMenuItem, NHexFileDelete);
			this.HexFileDeleteMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HexFileErase1,
            this.HexFileErase2,
            this.HexFileErase3,
            this.HexFileErase4});
			this.HexFileDeleteMenuItem.Name = NHexFileDelete;
			this.HexFileDeleteMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.HexFileDeleteMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// HexFileErase1
			// 
			resources.ApplyResources(this.HexFileErase1, "HexFileErase1");
			this.HexFileErase1.Name = "HexFileErase1";
			this.HexFileErase1.Click += new System.EventHandler(this.HexFileEraseClick);
			// 
			// HexFileErase2
			// 
			resources.ApplyResources(this.HexFileErase2, "HexFileErase2");
			this.HexFileErase2.Name = "HexFileErase2";
			this.HexFileErase2.Click += new System.EventHandler(this.HexFileEraseClick);
			// 
			// HexFileErase3
			// 
			resources.ApplyResources(this.HexFileErase3, "HexFileErase3");
			this.HexFileErase3.Name = "HexFileErase3";
			this.HexFileErase3.Click += new System.EventHandler(this.HexFileEraseClick);
			// 
			// HexFileErase4
			// 
			resources.ApplyResources(this.HexFileErase4, "HexFileErase4");
			this.HexFileErase4.Name = "HexFileErase4";
			this.HexFileErase4.Click += new System.EventHandler(this.HexFileEraseClick);
			// 
			// HexChecksumMenuItem
			// 
			resources.ApplyResources(this.HexChecksumMenuItem, NHexChecksum);
			this.HexChecksumMenuItem.Name = NHexChecksum;
			this.HexChecksumMenuItem.Click += new System.EventHandler(this.HexChecksumMenuItem_Click);
			this.HexChecksumMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.HexChecksumMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// toolStripSeparator6
			// 
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			// 
			// PrmFileDownloadMenuItem
			// 
			resources.ApplyResources(this.PrmFileDownloadMenuItem, NPrmDownLoad);
			this.PrmFileDownloadMenuItem.Name = NPrmDownLoad;
			this.PrmFileDownloadMenuItem.Click += new System.EventHandler(this.ParameterFileDownloadMenuItemClick);
			this.PrmFileDownloadMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.PrmFileDownloadMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// toolStripSeparator7
			// 
			resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			// 
			// SetFileDownloadMenuItem
			// 
			resources.ApplyResources(this.SetFileDownloadMenuItem, NSetFileDownload);
			this.SetFileDownloadMenuItem.Name = NSetFileDownload;
			this.SetFileDownloadMenuItem.Click += new System.EventHandler(this.SetFileDownloadMenuItemClick);
			this.SetFileDownloadMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.SetFileDownloadMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// SetFileUploadMenuItem
			// 
			resources.ApplyResources(this.SetFileUploadMenuItem, NSetFileUpload);
			this.SetFileUploadMenuItem.Name = NSetFileUpload;
			this.SetFileUploadMenuItem.Click += new System.EventHandler(this.SetFileUploadMenuItemClick);
			this.SetFileUploadMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.SetFileUploadMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// SetFileDeleteMenuItem
			// 
			resources.ApplyResources(this.SetFileDeleteMenuItem, NSetFileDelete);
			this.SetFileDeleteMenuItem.Name = NSetFileDelete;
			this.SetFileDeleteMenuItem.Click += new System.EventHandler(this.SetFileDeleteMenuItemClick);
			this.SetFileDeleteMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.SetFileDeleteMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// toolStripSeparator8
			// 
			resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			// 
			// ExitMenuItem
			// 
			resources.ApplyResources(this.ExitMenuItem, NExitMenu);
			this.ExitMenuItem.Name = NExitMenu;
			this.ExitMenuItem.Click += new System.EventHandler(this.ExitMenuItemClick);
			this.ExitMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.ExitMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// ProgrammerMenuItem
			// 
			resources.ApplyResources(this.ProgrammerMenuItem, "ProgrammerMenuItem");
			this.ProgrammerMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LicenseCodeMenuItem,
            this.LogMenuItem,
            this.toolStripSeparator5,
            this.OptionMenuItem,
            this.toolStripSeparator10,
            this.secureModeMenuItem,
            this.toolStripSeparator4,
            this.FirmwareUpdateMenuItem});
			this.ProgrammerMenuItem.Name = "ProgrammerMenuItem";
			// 
			// LicenseCodeMenuItem
			// 
			resources.ApplyResources(this.LicenseCodeMenuItem, NLicense);
			this.LicenseCodeMenuItem.Name = NLicense;
			this.LicenseCodeMenuItem.Click += new System.EventHandler(this.LicenseCodeMenuItemClick);
			this.LicenseCodeMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.LicenseCodeMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// LogMenuItem
			// 
			resources.ApplyResources(this.LogMenuItem, NLog);
			this.LogMenuItem.Name = NLog;
			this.LogMenuItem.Click += new System.EventHandler(this.LogMenuItemClick);
			this.LogMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.LogMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// toolStripSeparator5
			// 
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			// 
			// OptionMenuItem
			// 
			resources.ApplyResources(this.OptionMenuItem, NOption);
			this.OptionMenuItem.Name = NOption;
			this.OptionMenuItem.Click += new System.EventHandler(this.OptionMenuItemClick);
			this.OptionMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.OptionMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// toolStripSeparator10
			// 
			resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			// 
			// secureModeMenuItem
			// 
			resources.ApplyResources(this.secureModeMenuItem, MSecureMode);
			this.secureModeMenuItem.Name = MSecureMode;
			this.secureModeMenuItem.Click += new System.EventHandler(this.secureModeMenuItem_Click);
			this.secureModeMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.secureModeMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// toolStripSeparator4
			// 
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			// 
			// FirmwareUpdateMenuItem
			// 
			resources.ApplyResources(this.FirmwareUpdateMenuItem, NFirmwareUpdate);
			this.FirmwareUpdateMenuItem.Name = NFirmwareUpdate;
			this.FirmwareUpdateMenuItem.Click += new System.EventHandler(this.FirmwareUpdateMenuItemClick);
			this.FirmwareUpdateMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.FirmwareUpdateMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// DeviceMenuItem
			// 
			resources.ApplyResources(this.DeviceMenuItem, "DeviceMenuItem");
			this.DeviceMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BlankCheckMenuItem,
            this.EraseMenuItem,
            this.ProgramMenuItem,
            this.VerifyMenuItem,
            this.EpvMenuItem,
            this.SerialEpvMenuItem,
            this.ReadMenuItem,
            this.toolStripSeparator1,
            this.SecurityMenuItem,
            this.DeviceChecksumMenuItem,
            this.toolStripSeparator2,
            this.SignatureMenuItem,
            this.toolStripSeparator3,
            this.SetupMenuItem});
			this.DeviceMenuItem.Name = "DeviceMenuItem";
			// 
			// BlankCheckMenuItem
			// 
			resources.ApplyResources(this.BlankCheckMenuItem, NBlankCheck);
			this.BlankCheckMenuItem.Name = NBlankCheck;
			this.BlankCheckMenuItem.Click += new System.EventHandler(this.blankCheckButtonClick);
			this.BlankCheckMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.BlankCheckMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// EraseMenuItem
			// 
			resources.ApplyResources(this.EraseMenuItem, NErase);
			this.EraseMenuItem.Name = NErase;
			this.EraseMenuItem.Click += new System.EventHandler(this.eraseButtonClick);
			this.EraseMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.EraseMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// ProgramMenuItem
			// 
			resources.ApplyResources(this.ProgramMenuItem, NProgram);
			this.ProgramMenuItem.Name = NProgram;
			this.ProgramMenuItem.Click += new System.EventHandler(this.programButtonClick);
			this.ProgramMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.ProgramMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// VerifyMenuItem
			// 
			resources.ApplyResources(this.VerifyMenuItem, NVerify);
			this.VerifyMenuItem.Name = NVerify;
			this.VerifyMenuItem.Click += new System.EventHandler(this.verifyButtonClick);
			this.VerifyMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.VerifyMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// EpvMenuItem
			// 
			resources.ApplyResources(this.EpvMenuItem, NEpv);
			this.EpvMenuItem.Name = NEpv;
			this.EpvMenuItem.Click += new System.EventHandler(this.epvButtonClick);
			this.EpvMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.EpvMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// SerialEpvMenuItem
			// 
			resources.ApplyResources(this.SerialEpvMenuItem, NSerialEpv);
			this.SerialEpvMenuItem.Name = NSerialEpv;
			this.SerialEpvMenuItem.Click += new System.EventHandler(this.SerialEpvMenuItemClick);
			this.SerialEpvMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.SerialEpvMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// ReadMenuItem
			// 
			resources.ApplyResources(this.ReadMenuItem, NRead);
			this.ReadMenuItem.Name = NRead;
			this.ReadMenuItem.Click += new System.EventHandler(this.ReadMenuItemClick);
			this.ReadMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.ReadMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// toolStripSeparator1
			// 
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// SecurityMenuItem
			// 
			resources.ApplyResources(this.SecurityMenuItem, NSecurity);
			this.SecurityMenuItem.Name = NSecurity;
			this.SecurityMenuItem.Click += new System.EventHandler(this.securityButtonClick);
			this.SecurityMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.SecurityMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// DeviceChecksumMenuItem
			// 
			resources.ApplyResources(this.DeviceChecksumMenuItem, NDeviceChecksum);
			this.DeviceChecksumMenuItem.Name = NDeviceChecksum;
			this.DeviceChecksumMenuItem.Click += new System.EventHandler(this.checksumButtonClick);
			this.DeviceChecksumMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.DeviceChecksumMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// toolStripSeparator2
			// 
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// SignatureMenuItem
			// 
			resources.ApplyResources(this.SignatureMenuItem, NSignature);
			this.SignatureMenuItem.Name = NSignature;
			this.SignatureMenuItem.Click += new System.EventHandler(this.signatureMenuItemClick);
			this.SignatureMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.SignatureMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// toolStripSeparator3
			// 
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			// 
			// SetupMenuItem
			// 
			resources.ApplyResources(this.SetupMenuItem, NSetup);
			this.SetupMenuItem.Name = NSetup;
			this.SetupMenuItem.Click += new System.EventHandler(this.SetUpButtonClick);
			this.SetupMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.SetupMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// HelpMenuItem
			// 
			resources.ApplyResources(this.HelpMenuItem, "HelpMenuItem");
			this.HelpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AboutMenuItem});
			this.HelpMenuItem.Name = "HelpMenuItem";
			// 
			// AboutMenuItem
			// 
			resources.ApplyResources(this.AboutMenuItem, NAbout);
			this.AboutMenuItem.Name = NAbout;
			this.AboutMenuItem.Click += new System.EventHandler(this.AboutMenuItemClick);
			this.AboutMenuItem.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.AboutMenuItem.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// toolStrip1
			// 
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.toolStrip1.CanOverflow = false;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SetUpButton,
            this.toolStripSeparator,
            this.BlankCheckButton,
            this.EraseButton,
            this.ProgramButton,
            this.VerifyButton,
            this.SecurityButton,
            this.ChecksumButton,
            this.EpvButton});
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolTip1.SetToolTip(this.toolStrip1, resources.GetString("toolStrip1.ToolTip"));
			// 
			// SetUpButton
			// 
			resources.ApplyResources(this.SetUpButton, NSetUpButton);
			this.SetUpButton.Image = global::Soldevan.StickWriter.Properties.Resources.setup;
			this.SetUpButton.Name = NSetUpButton;
			this.SetUpButton.Click += new System.EventHandler(this.SetUpButtonClick);
			this.SetUpButton.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.SetUpButton.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// toolStripSeparator
			// 
			resources.ApplyResources(this.toolStripSeparator, "toolStripSeparator");
			this.toolStripSeparator.Name = "toolStripSeparator";
			// 
			// BlankCheckButton
			// 
			resources.ApplyResources(this.BlankCheckButton, NBlankCheckButton);
			this.BlankCheckButton.Image = global::Soldevan.StickWriter.Properties.Resources.blankcheck;
			this.BlankCheckButton.Name = NBlankCheckButton;
			this.BlankCheckButton.Click += new System.EventHandler(this.blankCheckButtonClick);
			this.BlankCheckButton.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.BlankCheckButton.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// EraseButton
			// 
			resources.ApplyResources(this.EraseButton, NEraseButton);
			this.EraseButton.Image = global::Soldevan.StickWriter.Properties.Resources.erase;
			this.EraseButton.Name = NEraseButton;
			this.EraseButton.Click += new System.EventHandler(this.eraseButtonClick);
			this.EraseButton.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.EraseButton.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// ProgramButton
			// 
			resources.ApplyResources(this.ProgramButton, NProgramButton);
			this.ProgramButton.Image = global::Soldevan.StickWriter.Properties.Resources.write;
			this.ProgramButton.Name = NProgramButton;
			this.ProgramButton.Click += new System.EventHandler(this.programButtonClick);
			this.ProgramButton.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.ProgramButton.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// VerifyButton
			// 
			resources.ApplyResources(this.VerifyButton, NVerifyButton);
			this.VerifyButton.Image = global::Soldevan.StickWriter.Properties.Resources.verify;
			this.VerifyButton.Name = NVerifyButton;
			this.VerifyButton.Click += new System.EventHandler(this.verifyButtonClick);
			this.VerifyButton.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.VerifyButton.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// SecurityButton
			// 
			resources.ApplyResources(this.SecurityButton, NSecurityButton);
			this.SecurityButton.Image = global::Soldevan.StickWriter.Properties.Resources.key;
			this.SecurityButton.Name = NSecurityButton;
			this.SecurityButton.Click += new System.EventHandler(this.securityButtonClick);
			this.SecurityButton.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.SecurityButton.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// ChecksumButton
			// 
			resources.ApplyResources(this.ChecksumButton, NChecksumButton);
			this.ChecksumButton.Image = global::Soldevan.StickWriter.Properties.Resources.checksum;
			this.ChecksumButton.Name = NChecksumButton;
			this.ChecksumButton.Click += new System.EventHandler(this.checksumButtonClick);
			this.ChecksumButton.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.ChecksumButton.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// EpvButton
			// 
			resources.ApplyResources(this.EpvButton, NEpvButton);
			this.EpvButton.Image = global::Soldevan.StickWriter.Properties.Resources.epv;
			this.EpvButton.Name = NEpvButton;
			this.EpvButton.Click += new System.EventHandler(this.epvButtonClick);
			this.EpvButton.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.EpvButton.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// SetUpInfoGroupBox
			// 
			resources.ApplyResources(this.SetUpInfoGroupBox, "SetUpInfoGroupBox");
			this.SetUpInfoGroupBox.Controls.Add(this.textBoxConfiguration);
			this.SetUpInfoGroupBox.Controls.Add(this.labelConfiguration);
			this.SetUpInfoGroupBox.Controls.Add(this.useHexFileSlotUserFlashTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.label14);
			this.SetUpInfoGroupBox.Controls.Add(this.useHexFileSlotDataFlashTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.label13);
			this.SetUpInfoGroupBox.Controls.Add(this.useHexFileLabel);
			this.SetUpInfoGroupBox.Controls.Add(this.useHexFileSlotProgramFlashTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.OperationModeTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.CommunicationSpeedTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.CommunicationTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.SupplyOscillatorTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.SupplyVoltageTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.TargetDeviceTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.ParameterFileNameTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.SettingFileNameTextBox);
			this.SetUpInfoGroupBox.Controls.Add(this.OperationModeLabel);
			this.SetUpInfoGroupBox.Controls.Add(this.CommunicationSpeedLabel);
			this.SetUpInfoGroupBox.Controls.Add(this.CommunicationLabel);
			this.SetUpInfoGroupBox.Controls.Add(this.SupplyOscillatorLabel);
			this.SetUpInfoGroupBox.Controls.Add(this.VoltageNameLabel);
			this.SetUpInfoGroupBox.Controls.Add(this.TargetNameLabel);
			this.SetUpInfoGroupBox.Controls.Add(this.ParameterFileNameLabel);
			this.SetUpInfoGroupBox.Controls.Add(this.SettingFileNameLabel);
			this.SetUpInfoGroupBox.Name = "SetUpInfoGroupBox";
			this.SetUpInfoGroupBox.TabStop = false;
			this.toolTip1.SetToolTip(this.SetUpInfoGroupBox, resources.GetString("SetUpInfoGroupBox.ToolTip"));
			// 
			// textBoxConfiguration
			// 
			resources.ApplyResources(this.textBoxConfiguration, "textBoxConfiguration");
			this.textBoxConfiguration.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxConfiguration.Name = "textBoxConfiguration";
			this.textBoxConfiguration.ReadOnly = true;
			this.textBoxConfiguration.TabStop = false;
			this.toolTip1.SetToolTip(this.textBoxConfiguration, resources.GetString("textBoxConfiguration.ToolTip"));
			// 
			// labelConfiguration
			// 
			resources.ApplyResources(this.labelConfiguration, "labelConfiguration");
			this.labelConfiguration.Name = "labelConfiguration";
			this.toolTip1.SetToolTip(this.labelConfiguration, resources.GetString("labelConfiguration.ToolTip"));
			// 
			// useHexFileSlotUserFlashTextBox
			// 
			resources.ApplyResources(this.useHexFileSlotUserFlashTextBox, "useHexFileSlotUserFlashTextBox");
			this.useHexFileSlotUserFlashTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.useHexFileSlotUserFlashTextBox.Name = "useHexFileSlotUserFlashTextBox";
			this.useHexFileSlotUserFlashTextBox.ReadOnly = true;
			this.useHexFileSlotUserFlashTextBox.TabStop = false;
			this.toolTip1.SetToolTip(this.useHexFileSlotUserFlashTextBox, resources.GetString("useHexFileSlotUserFlashTextBox.ToolTip"));
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			this.toolTip1.SetToolTip(this.label14, resources.GetString("label14.ToolTip"));
			// 
			// useHexFileSlotDataFlashTextBox
			// 
			resources.ApplyResources(this.useHexFileSlotDataFlashTextBox, "useHexFileSlotDataFlashTextBox");
			this.useHexFileSlotDataFlashTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.useHexFileSlotDataFlashTextBox.Name = "useHexFileSlotDataFlashTextBox";
			this.useHexFileSlotDataFlashTextBox.ReadOnly = true;
			this.useHexFileSlotDataFlashTextBox.TabStop = false;
			this.toolTip1.SetToolTip(this.useHexFileSlotDataFlashTextBox, resources.GetString("useHexFileSlotDataFlashTextBox.ToolTip"));
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			this.toolTip1.SetToolTip(this.label13, resources.GetString("label13.ToolTip"));
			// 
			// useHexFileLabel
			// 
			resources.ApplyResources(this.useHexFileLabel, "useHexFileLabel");
			this.useHexFileLabel.Name = "useHexFileLabel";
			this.toolTip1.SetToolTip(this.useHexFileLabel, resources.GetString("useHexFileLabel.ToolTip"));
			// 
			// useHexFileSlotProgramFlashTextBox
			// 
			resources.ApplyResources(this.useHexFileSlotProgramFlashTextBox, "useHexFileSlotProgramFlashTextBox");
			this.useHexFileSlotProgramFlashTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.useHexFileSlotProgramFlashTextBox.Name = "useHexFileSlotProgramFlashTextBox";
			this.useHexFileSlotProgramFlashTextBox.ReadOnly = true;
			this.useHexFileSlotProgramFlashTextBox.TabStop = false;
			this.toolTip1.SetToolTip(this.useHexFileSlotProgramFlashTextBox, resources.GetString("useHexFileSlotProgramFlashTextBox.ToolTip"));
			// 
			// OperationModeTextBox
			// 
			resources.ApplyResources(this.OperationModeTextBox, "OperationModeTextBox");
			this.OperationModeTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.OperationModeTextBox.Name = "OperationModeTextBox";
			this.OperationModeTextBox.ReadOnly = true;
			this.OperationModeTextBox.TabStop = false;
			this.toolTip1.SetToolTip(this.OperationModeTextBox, resources.GetString("OperationModeTextBox.ToolTip"));
			// 
			// CommunicationSpeedTextBox
			// 
			resources.ApplyResources(this.CommunicationSpeedTextBox, "CommunicationSpeedTextBox");
			this.CommunicationSpeedTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.CommunicationSpeedTextBox.Name = "CommunicationSpeedTextBox";
			this.CommunicationSpeedTextBox.ReadOnly = true;
			this.CommunicationSpeedTextBox.TabStop = false;
			this.toolTip1.SetToolTip(this.CommunicationSpeedTextBox, resources.GetString("CommunicationSpeedTextBox.ToolTip"));
			// 
			// CommunicationTextBox
			// 
			resources.ApplyResources(this.CommunicationTextBox, "CommunicationTextBox");
			this.CommunicationTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.CommunicationTextBox.Name = "CommunicationTextBox";
			this.CommunicationTextBox.ReadOnly = true;
			this.CommunicationTextBox.TabStop = false;
			this.toolTip1.SetToolTip(this.CommunicationTextBox, resources.GetString("CommunicationTextBox.ToolTip"));
			// 
			// SupplyOscillatorTextBox
			// 
			resources.ApplyResources(this.SupplyOscillatorTextBox, "SupplyOscillatorTextBox");
			this.SupplyOscillatorTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.SupplyOscillatorTextBox.Name = "SupplyOscillatorTextBox";
			this.SupplyOscillatorTextBox.ReadOnly = true;
			this.SupplyOscillatorTextBox.TabStop = false;
			this.toolTip1.SetToolTip(this.SupplyOscillatorTextBox, resources.GetString("SupplyOscillatorTextBox.ToolTip"));
			// 
			// SupplyVoltageTextBox
			// 
			resources.ApplyResources(this.SupplyVoltageTextBox, "SupplyVoltageTextBox");
			this.SupplyVoltageTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.SupplyVoltageTextBox.Name = "SupplyVoltageTextBox";
			this.SupplyVoltageTextBox.ReadOnly = true;
			this.SupplyVoltageTextBox.TabStop = false;
			this.toolTip1.SetToolTip(this.SupplyVoltageTextBox, resources.GetString("SupplyVoltageTextBox.ToolTip"));
			// 
			// TargetDeviceTextBox
			// 
			resources.ApplyResources(this.TargetDeviceTextBox, "TargetDeviceTextBox");
			this.TargetDeviceTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.TargetDeviceTextBox.Name = "TargetDeviceTextBox";
			this.TargetDeviceTextBox.ReadOnly = true;
			this.TargetDeviceTextBox.TabStop = false;
			this.toolTip1.SetToolTip(this.TargetDeviceTextBox, resources.GetString("TargetDeviceTextBox.ToolTip"));
			// 
			// ParameterFileNameTextBox
			// 
			resources.ApplyResources(this.ParameterFileNameTextBox, "ParameterFileNameTextBox");
			this.ParameterFileNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ParameterFileNameTextBox.Name = "ParameterFileNameTextBox";
			this.ParameterFileNameTextBox.ReadOnly = true;
			this.ParameterFileNameTextBox.TabStop = false;
			this.toolTip1.SetToolTip(this.ParameterFileNameTextBox, resources.GetString("ParameterFileNameTextBox.ToolTip"));
			// 
			// SettingFileNameTextBox
			// 
			resources.ApplyResources(this.SettingFileNameTextBox, "SettingFileNameTextBox");
			this.SettingFileNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.SettingFileNameTextBox.Name = "SettingFileNameTextBox";
			this.SettingFileNameTextBox.ReadOnly = true;
			this.SettingFileNameTextBox.TabStop = false;
			this.toolTip1.SetToolTip(this.SettingFileNameTextBox, resources.GetString("SettingFileNameTextBox.ToolTip"));
			this.SettingFileNameTextBox.TextChanged += new System.EventHandler(this.SettingFileNameTextBox_TextChanged);
			// 
			// OperationModeLabel
			// 
			resources.ApplyResources(this.OperationModeLabel, "OperationModeLabel");
			this.OperationModeLabel.Name = "OperationModeLabel";
			this.toolTip1.SetToolTip(this.OperationModeLabel, resources.GetString("OperationModeLabel.ToolTip"));
			// 
			// CommunicationSpeedLabel
			// 
			resources.ApplyResources(this.CommunicationSpeedLabel, "CommunicationSpeedLabel");
			this.CommunicationSpeedLabel.Name = "CommunicationSpeedLabel";
			this.toolTip1.SetToolTip(this.CommunicationSpeedLabel, resources.GetString("CommunicationSpeedLabel.ToolTip"));
			// 
			// CommunicationLabel
			// 
			resources.ApplyResources(this.CommunicationLabel, "CommunicationLabel");
			this.CommunicationLabel.Name = "CommunicationLabel";
			this.toolTip1.SetToolTip(this.CommunicationLabel, resources.GetString("CommunicationLabel.ToolTip"));
			// 
			// SupplyOscillatorLabel
			// 
			resources.ApplyResources(this.SupplyOscillatorLabel, "SupplyOscillatorLabel");
			this.SupplyOscillatorLabel.Name = "SupplyOscillatorLabel";
			this.toolTip1.SetToolTip(this.SupplyOscillatorLabel, resources.GetString("SupplyOscillatorLabel.ToolTip"));
			// 
			// VoltageNameLabel
			// 
			resources.ApplyResources(this.VoltageNameLabel, "VoltageNameLabel");
			this.VoltageNameLabel.Name = "VoltageNameLabel";
			this.toolTip1.SetToolTip(this.VoltageNameLabel, resources.GetString("VoltageNameLabel.ToolTip"));
			// 
			// TargetNameLabel
			// 
			resources.ApplyResources(this.TargetNameLabel, "TargetNameLabel");
			this.TargetNameLabel.Name = "TargetNameLabel";
			this.toolTip1.SetToolTip(this.TargetNameLabel, resources.GetString("TargetNameLabel.ToolTip"));
			// 
			// ParameterFileNameLabel
			// 
			resources.ApplyResources(this.ParameterFileNameLabel, "ParameterFileNameLabel");
			this.ParameterFileNameLabel.Name = "ParameterFileNameLabel";
			this.toolTip1.SetToolTip(this.ParameterFileNameLabel, resources.GetString("ParameterFileNameLabel.ToolTip"));
			// 
			// SettingFileNameLabel
			// 
			resources.ApplyResources(this.SettingFileNameLabel, "SettingFileNameLabel");
			this.SettingFileNameLabel.Name = "SettingFileNameLabel";
			this.toolTip1.SetToolTip(this.SettingFileNameLabel, resources.GetString("SettingFileNameLabel.ToolTip"));
			// 
			// HexFile1GroupBox2
			// 
			resources.ApplyResources(this.HexFile1GroupBox2, "HexFile1GroupBox2");
			this.HexFile1GroupBox2.Controls.Add(this.label3);
			this.HexFile1GroupBox2.Controls.Add(this.HexFileCrcTextBox1);
			this.HexFile1GroupBox2.Controls.Add(this.HexFileDateTextBox1);
			this.HexFile1GroupBox2.Controls.Add(this.label2);
			this.HexFile1GroupBox2.Controls.Add(this.HexFileNameTextBox1);
			this.HexFile1GroupBox2.Controls.Add(this.label1);
			this.HexFile1GroupBox2.Controls.Add(this.DownloadButton1);
			this.HexFile1GroupBox2.Name = "HexFile1GroupBox2";
			this.HexFile1GroupBox2.TabStop = false;
			this.toolTip1.SetToolTip(this.HexFile1GroupBox2, resources.GetString("HexFile1GroupBox2.ToolTip"));
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
			// 
			// HexFileCrcTextBox1
			// 
			resources.ApplyResources(this.HexFileCrcTextBox1, "HexFileCrcTextBox1");
			this.HexFileCrcTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.HexFileCrcTextBox1.Name = "HexFileCrcTextBox1";
			this.HexFileCrcTextBox1.ReadOnly = true;
			this.HexFileCrcTextBox1.TabStop = false;
			this.toolTip1.SetToolTip(this.HexFileCrcTextBox1, resources.GetString("HexFileCrcTextBox1.ToolTip"));
			this.HexFileCrcTextBox1.TextChanged += new System.EventHandler(this.CRCTextChanged);
			// 
			// HexFileDateTextBox1
			// 
			resources.ApplyResources(this.HexFileDateTextBox1, "HexFileDateTextBox1");
			this.HexFileDateTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.HexFileDateTextBox1.Name = "HexFileDateTextBox1";
			this.HexFileDateTextBox1.ReadOnly = true;
			this.HexFileDateTextBox1.TabStop = false;
			this.toolTip1.SetToolTip(this.HexFileDateTextBox1, resources.GetString("HexFileDateTextBox1.ToolTip"));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
			// 
			// HexFileNameTextBox1
			// 
			resources.ApplyResources(this.HexFileNameTextBox1, "HexFileNameTextBox1");
			this.HexFileNameTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.HexFileNameTextBox1.Name = "HexFileNameTextBox1";
			this.HexFileNameTextBox1.ReadOnly = true;
			this.HexFileNameTextBox1.TabStop = false;
			this.toolTip1.SetToolTip(this.HexFileNameTextBox1, resources.GetString("HexFileNameTextBox1.ToolTip"));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Name = "label1";
			this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			// 
			// DownloadButton1
			// 
			resources.ApplyResources(this.DownloadButton1, "DownloadButton1");
			this.DownloadButton1.Name = "DownloadButton1";
			this.toolTip1.SetToolTip(this.DownloadButton1, resources.GetString("DownloadButton1.ToolTip"));
			this.DownloadButton1.UseVisualStyleBackColor = true;
			this.DownloadButton1.Click += new System.EventHandler(this.HexFileDownloadClick);
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.Name = "progressBar";
			this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.toolTip1.SetToolTip(this.progressBar, resources.GetString("progressBar.ToolTip"));
			// 
			// progressJobNameTextBox
			// 
			resources.ApplyResources(this.progressJobNameTextBox, "progressJobNameTextBox");
			this.progressJobNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.progressJobNameTextBox.Name = "progressJobNameTextBox";
			this.progressJobNameTextBox.ReadOnly = true;
			this.progressJobNameTextBox.TabStop = false;
			this.toolTip1.SetToolTip(this.progressJobNameTextBox, resources.GetString("progressJobNameTextBox.ToolTip"));
			this.progressJobNameTextBox.TextChanged += new System.EventHandler(this.progressJobNameTextBox_TextChanged);
			// 
			// HexFile2GroupBox
			// 
			resources.ApplyResources(this.HexFile2GroupBox, "HexFile2GroupBox");
			this.HexFile2GroupBox.Controls.Add(this.label4);
			this.HexFile2GroupBox.Controls.Add(this.HexFileCrcTextBox2);
			this.HexFile2GroupBox.Controls.Add(this.HexFileDateTextBox2);
			this.HexFile2GroupBox.Controls.Add(this.label5);
			this.HexFile2GroupBox.Controls.Add(this.HexFileNameTextBox2);
			this.HexFile2GroupBox.Controls.Add(this.label6);
			this.HexFile2GroupBox.Controls.Add(this.DownloadButton2);
			this.HexFile2GroupBox.Name = "HexFile2GroupBox";
			this.HexFile2GroupBox.TabStop = false;
			this.toolTip1.SetToolTip(this.HexFile2GroupBox, resources.GetString("HexFile2GroupBox.ToolTip"));
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
			// 
			// HexFileCrcTextBox2
			// 
			resources.ApplyResources(this.HexFileCrcTextBox2, "HexFileCrcTextBox2");
			this.HexFileCrcTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.HexFileCrcTextBox2.Name = "HexFileCrcTextBox2";
			this.HexFileCrcTextBox2.ReadOnly = true;
			this.HexFileCrcTextBox2.TabStop = false;
			this.toolTip1.SetToolTip(this.HexFileCrcTextBox2, resources.GetString("HexFileCrcTextBox2.ToolTip"));
			this.HexFileCrcTextBox2.TextChanged += new System.EventHandler(this.CRCTextChanged);
			// 
			// HexFileDateTextBox2
			// 
			resources.ApplyResources(this.HexFileDateTextBox2, "HexFileDateTextBox2");
			this.HexFileDateTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.HexFileDateTextBox2.Name = "HexFileDateTextBox2";
			this.HexFileDateTextBox2.ReadOnly = true;
			this.HexFileDateTextBox2.TabStop = false;
			this.toolTip1.SetToolTip(this.HexFileDateTextBox2, resources.GetString("HexFileDateTextBox2.ToolTip"));
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
			// 
			// HexFileNameTextBox2
			// 
			resources.ApplyResources(this.HexFileNameTextBox2, "HexFileNameTextBox2");
			this.HexFileNameTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.HexFileNameTextBox2.Name = "HexFileNameTextBox2";
			this.HexFileNameTextBox2.ReadOnly = true;
			this.HexFileNameTextBox2.TabStop = false;
			this.toolTip1.SetToolTip(this.HexFileNameTextBox2, resources.GetString("HexFileNameTextBox2.ToolTip"));
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			this.toolTip1.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
			// 
			// DownloadButton2
			// 
			resources.ApplyResources(this.DownloadButton2, "DownloadButton2");
			this.DownloadButton2.Name = "DownloadButton2";
			this.toolTip1.SetToolTip(this.DownloadButton2, resources.GetString("DownloadButton2.ToolTip"));
			this.DownloadButton2.UseVisualStyleBackColor = true;
			this.DownloadButton2.Click += new System.EventHandler(this.HexFileDownloadClick);
			// 
			// HexFileGroupBox
			// 
			resources.ApplyResources(this.HexFileGroupBox, "HexFileGroupBox");
			this.HexFileGroupBox.Controls.Add(this.label7);
			this.HexFileGroupBox.Controls.Add(this.HexFileCrcTextBox3);
			this.HexFileGroupBox.Controls.Add(this.HexFileDateTextBox3);
			this.HexFileGroupBox.Controls.Add(this.label8);
			this.HexFileGroupBox.Controls.Add(this.HexFileNameTextBox3);
			this.HexFileGroupBox.Controls.Add(this.label9);
			this.HexFileGroupBox.Controls.Add(this.DownloadButton3);
			this.HexFileGroupBox.Name = "HexFileGroupBox";
			this.HexFileGroupBox.TabStop = false;
			this.toolTip1.SetToolTip(this.HexFileGroupBox, resources.GetString("HexFileGroupBox.ToolTip"));
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			this.toolTip1.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
			// 
			// HexFileCrcTextBox3
			// 
			resources.ApplyResources(this.HexFileCrcTextBox3, "HexFileCrcTextBox3");
			this.HexFileCrcTextBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.HexFileCrcTextBox3.Name = "HexFileCrcTextBox3";
			this.HexFileCrcTextBox3.ReadOnly = true;
			this.HexFileCrcTextBox3.TabStop = false;
			this.toolTip1.SetToolTip(this.HexFileCrcTextBox3, resources.GetString("HexFileCrcTextBox3.ToolTip"));
			this.HexFileCrcTextBox3.TextChanged += new System.EventHandler(this.CRCTextChanged);
			// 
			// HexFileDateTextBox3
			// 
			resources.ApplyResources(this.HexFileDateTextBox3, "HexFileDateTextBox3");
			this.HexFileDateTextBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.HexFileDateTextBox3.Name = "HexFileDateTextBox3";
			this.HexFileDateTextBox3.ReadOnly = true;
			this.HexFileDateTextBox3.TabStop = false;
			this.toolTip1.SetToolTip(this.HexFileDateTextBox3, resources.GetString("HexFileDateTextBox3.ToolTip"));
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			this.toolTip1.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
			// 
			// HexFileNameTextBox3
			// 
			resources.ApplyResources(this.HexFileNameTextBox3, "HexFileNameTextBox3");
			this.HexFileNameTextBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.HexFileNameTextBox3.Name = "HexFileNameTextBox3";
			this.HexFileNameTextBox3.ReadOnly = true;
			this.HexFileNameTextBox3.TabStop = false;
			this.toolTip1.SetToolTip(this.HexFileNameTextBox3, resources.GetString("HexFileNameTextBox3.ToolTip"));
			this.HexFileNameTextBox3.MouseEnter += new System.EventHandler(this.ControlMouseEnter);
			this.HexFileNameTextBox3.MouseLeave += new System.EventHandler(this.ControlMouseLeave);
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			this.toolTip1.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
			// 
			// DownloadButton3
			// 
			resources.ApplyResources(this.DownloadButton3, "DownloadButton3");
			this.DownloadButton3.Name = "DownloadButton3";
			this.toolTip1.SetToolTip(this.DownloadButton3, resources.GetString("DownloadButton3.ToolTip"));
			this.DownloadButton3.UseVisualStyleBackColor = true;
			this.DownloadButton3.Click += new System.EventHandler(this.HexFileDownloadClick);
			// 
			// HexFile4GroupBox
			// 
			resources.ApplyResources(this.HexFile4GroupBox, "HexFile4GroupBox");
			this.HexFile4GroupBox.Controls.Add(this.label10);
			this.HexFile4GroupBox.Controls.Add(this.HexFileCrcTextBox4);
			this.HexFile4GroupBox.Controls.Add(this.HexFileDateTextBox4);
			this.HexFile4GroupBox.Controls.Add(this.label11);
			this.HexFile4GroupBox.Controls.Add(this.HexFileNameTextBox4);
			this.HexFile4GroupBox.Controls.Add(this.label12);
			this.HexFile4GroupBox.Controls.Add(this.DownloadButton4);
			this.HexFile4GroupBox.Name = "HexFile4GroupBox";
			this.HexFile4GroupBox.TabStop = false;
			this.toolTip1.SetToolTip(this.HexFile4GroupBox, resources.GetString("HexFile4GroupBox.ToolTip"));
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			this.toolTip1.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
			// 
			// HexFileCrcTextBox4
			// 
			resources.ApplyResources(this.HexFileCrcTextBox4, "HexFileCrcTextBox4");
			this.HexFileCrcTextBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.HexFileCrcTextBox4.Name = "HexFileCrcTextBox4";
			this.HexFileCrcTextBox4.ReadOnly = true;
			this.HexFileCrcTextBox4.TabStop = false;
			this.toolTip1.SetToolTip(this.HexFileCrcTextBox4, resources.GetString("HexFileCrcTextBox4.ToolTip"));
			this.HexFileCrcTextBox4.TextChanged += new System.EventHandler(this.CRCTextChanged);
			// 
			// HexFileDateTextBox4
			// 
			resources.ApplyResources(this.HexFileDateTextBox4, "HexFileDateTextBox4");
			this.HexFileDateTextBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.HexFileDateTextBox4.Name = "HexFileDateTextBox4";
			this.HexFileDateTextBox4.ReadOnly = true;
			this.HexFileDateTextBox4.TabStop = false;
			this.toolTip1.SetToolTip(this.HexFileDateTextBox4, resources.GetString("HexFileDateTextBox4.ToolTip"));
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			this.toolTip1.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
			// 
			// HexFileNameTextBox4
			// 
			resources.ApplyResources(this.HexFileNameTextBox4, "HexFileNameTextBox4");
			this.HexFileNameTextBox4.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.HexFileNameTextBox4.Name = "HexFileNameTextBox4";
			this.HexFileNameTextBox4.ReadOnly = true;
			this.HexFileNameTextBox4.TabStop = false;
			this.toolTip1.SetToolTip(this.HexFileNameTextBox4, resources.GetString("HexFileNameTextBox4.ToolTip"));
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			this.toolTip1.SetToolTip(this.label12, resources.GetString("label12.ToolTip"));
			// 
			// DownloadButton4
			// 
			resources.ApplyResources(this.DownloadButton4, "DownloadButton4");
			this.DownloadButton4.Name = "DownloadButton4";
			this.toolTip1.SetToolTip(this.DownloadButton4, resources.GetString("DownloadButton4.ToolTip"));
			this.DownloadButton4.UseVisualStyleBackColor = true;
			this.DownloadButton4.Click += new System.EventHandler(this.HexFileDownloadClick);
			// 
			// traceCheckBox
			// 
			resources.ApplyResources(this.traceCheckBox, "traceCheckBox");
			this.traceCheckBox.Name = "traceCheckBox";
			this.toolTip1.SetToolTip(this.traceCheckBox, resources.GetString("traceCheckBox.ToolTip"));
			this.traceCheckBox.UseVisualStyleBackColor = true;
			this.traceCheckBox.CheckedChanged += new System.EventHandler(this.traceCheckBox_CheckedChanged);
			// 
			// statusStrip1
			// 
			resources.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HintLabel});
			this.statusStrip1.Name = "statusStrip1";
			this.toolTip1.SetToolTip(this.statusStrip1, resources.GetString("statusStrip1.ToolTip"));
			// 
			// HintLabel
			// 
			resources.ApplyResources(this.HintLabel, "HintLabel");
			this.HintLabel.Name = "HintLabel";
			// 
			// openFileDialog
			// 
			resources.ApplyResources(this.openFileDialog, "openFileDialog");
			// 
			// saveFileDialog
			// 
			resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
			// 
			// traceTextBox
			// 
			resources.ApplyResources(this.traceTextBox, "traceTextBox");
			this.traceTextBox.Name = "traceTextBox";
			this.traceTextBox.ReadOnly = true;
			this.toolTip1.SetToolTip(this.traceTextBox, resources.GetString("traceTextBox.ToolTip"));
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.traceTextBox);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.traceCheckBox);
			this.Controls.Add(this.HexFile4GroupBox);
			this.Controls.Add(this.HexFileGroupBox);
			this.Controls.Add(this.HexFile2GroupBox);
			this.Controls.Add(this.progressJobNameTextBox);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.HexFile1GroupBox2);
			this.Controls.Add(this.SetUpInfoGroupBox);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.menuStrip);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MainMenuStrip = this.menuStrip;
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.SetUpInfoGroupBox.ResumeLayout(false);
			this.SetUpInfoGroupBox.PerformLayout();
			this.HexFile1GroupBox2.ResumeLayout(false);
			this.HexFile1GroupBox2.PerformLayout();
			this.HexFile2GroupBox.ResumeLayout(false);
			this.HexFile2GroupBox.PerformLayout();
			this.HexFileGroupBox.ResumeLayout(false);
			this.HexFileGroupBox.PerformLayout();
			this.HexFile4GroupBox.ResumeLayout(false);
			this.HexFile4GroupBox.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HexFileDownloadMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HexFileDownload1;
        private System.Windows.Forms.ToolStripMenuItem HexFileDownload2;
        private System.Windows.Forms.ToolStripMenuItem HexFileDownload3;
        private System.Windows.Forms.ToolStripMenuItem HexFileDownload4;
        private System.Windows.Forms.ToolStripMenuItem HexFileUploadMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HexFileUpload1;
        private System.Windows.Forms.ToolStripMenuItem HexFileUpload2;
        private System.Windows.Forms.ToolStripMenuItem HexFileUpload3;
        private System.Windows.Forms.ToolStripMenuItem HexFileUpload4;
        private System.Windows.Forms.ToolStripMenuItem HexFileDeleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HexFileErase1;
        private System.Windows.Forms.ToolStripMenuItem HexFileErase2;
        private System.Windows.Forms.ToolStripMenuItem HexFileErase3;
        private System.Windows.Forms.ToolStripMenuItem HexFileErase4;
        private System.Windows.Forms.ToolStripMenuItem HexChecksumMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem PrmFileDownloadMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem SetFileDownloadMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SetFileUploadMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SetFileDeleteMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem ExitMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ProgrammerMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LicenseCodeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem LogMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem OptionMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem secureModeMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem FirmwareUpdateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeviceMenuItem;
        private System.Windows.Forms.ToolStripMenuItem BlankCheckMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EraseMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ProgramMenuItem;
        private System.Windows.Forms.ToolStripMenuItem VerifyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EpvMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SerialEpvMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ReadMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem SecurityMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeviceChecksumMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem SignatureMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem SetupMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AboutMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton SetUpButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton BlankCheckButton;
        private System.Windows.Forms.ToolStripButton EraseButton;
        private System.Windows.Forms.ToolStripButton ProgramButton;
        private System.Windows.Forms.ToolStripButton VerifyButton;
        private System.Windows.Forms.ToolStripButton SecurityButton;
        private System.Windows.Forms.ToolStripButton ChecksumButton;
        private System.Windows.Forms.ToolStripButton EpvButton;
        private System.Windows.Forms.GroupBox SetUpInfoGroupBox;
        private System.Windows.Forms.TextBox textBoxConfiguration;
        private System.Windows.Forms.Label labelConfiguration;
        private System.Windows.Forms.TextBox useHexFileSlotUserFlashTextBox;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox useHexFileSlotDataFlashTextBox;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label useHexFileLabel;
        private System.Windows.Forms.TextBox useHexFileSlotProgramFlashTextBox;
        private System.Windows.Forms.TextBox OperationModeTextBox;
        private System.Windows.Forms.TextBox CommunicationSpeedTextBox;
        private System.Windows.Forms.TextBox CommunicationTextBox;
        private System.Windows.Forms.TextBox SupplyOscillatorTextBox;
        private System.Windows.Forms.TextBox SupplyVoltageTextBox;
        private System.Windows.Forms.TextBox TargetDeviceTextBox;
        private System.Windows.Forms.TextBox ParameterFileNameTextBox;
        private System.Windows.Forms.TextBox SettingFileNameTextBox;
        private System.Windows.Forms.Label OperationModeLabel;
        private System.Windows.Forms.Label CommunicationSpeedLabel;
        private System.Windows.Forms.Label CommunicationLabel;
        private System.Windows.Forms.Label SupplyOscillatorLabel;
        private System.Windows.Forms.Label VoltageNameLabel;
        private System.Windows.Forms.Label TargetNameLabel;
        private System.Windows.Forms.Label ParameterFileNameLabel;
        private System.Windows.Forms.Label SettingFileNameLabel;
        private System.Windows.Forms.GroupBox HexFile1GroupBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox HexFileCrcTextBox1;
        private System.Windows.Forms.TextBox HexFileDateTextBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox HexFileNameTextBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button DownloadButton1;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.TextBox progressJobNameTextBox;
        private System.Windows.Forms.GroupBox HexFile2GroupBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox HexFileCrcTextBox2;
        private System.Windows.Forms.TextBox HexFileDateTextBox2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox HexFileNameTextBox2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button DownloadButton2;
        private System.Windows.Forms.GroupBox HexFileGroupBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox HexFileCrcTextBox3;
        private System.Windows.Forms.TextBox HexFileDateTextBox3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox HexFileNameTextBox3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button DownloadButton3;
        private System.Windows.Forms.GroupBox HexFile4GroupBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox HexFileCrcTextBox4;
        private System.Windows.Forms.TextBox HexFileDateTextBox4;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox HexFileNameTextBox4;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button DownloadButton4;
        private System.Windows.Forms.CheckBox traceCheckBox;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel HintLabel;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        internal System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.RichTextBox traceTextBox;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
