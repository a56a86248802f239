/*
 * Shows the settings of a StickWriter setting file in a property grid, checks them when OK is
 * pressed, and hands them back as bytes through SetDataByteArray. Each constructor asks
 * SetupInfoFactroty for a SetupInfo, binds its PropertyHolder to the grid with initialize, and
 * then attaches warning handlers with initializeEventset, chosen by the holder's concrete type.
 * The select button loads another setting file on a BackgroundWorker, and selectFileInfoComplete
 * replaces setupInfo, so initialize and initializeEventset must run again after every replacement.
 * okButton_Click runs a fixed chain of checks and stops at the first failure. Closing with any
 * result but OK erases a setting file that was newly created.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

using Soldevan.StickWriter.Messaging;
using Soldevan.StickWriter.SettingFileSelect;
using Soldevan.StickWriter.StickWriterAccess;

namespace Soldevan.StickWriter.Setup

{
    public partial class SetupForm : Form
    {
        /// <summary>
        /// For checkCommandOptions
        /// </summary>
        public static readonly byte[] CommandOptionsBit ={ 0x01, 0x02, 0x04, 0x08, 0x10 };

        /// <summary>
        /// Result codes shared by OnTargetCheck and OnWaitTImeCheck and compared in okButton_Click.
        /// 0 passes, 1 and 2 come only from OnTargetCheck (on-target and supplied clock), and 3 and
        /// 4 come only from OnWaitTImeCheck.
        /// </summary>
        public static readonly int CHECK_OK = 0;
        /// <summary>   
        /// ｸﾛｯｸｴﾗｰ  
        /// </summary>
        public static readonly int CHECK_NG1 = 1;
        /// <summary>
        /// 出力ｸﾛｯｸｴﾗｰ
        /// </summary>
        public static readonly int CHECK_NG2 = 2;
        /// <summary>                                                     
        /// ﾘｾｯﾄ入力直後ｳｪｲﾄ設定ｴﾗｰ
        /// </summary>
        public static readonly int CHECK_NG3 = 3;
        /// <summary>
        /// 拡張命令実行ｳｪｲﾄ設定ｴﾗｰ
        /// </summary>
        public static readonly int CHECK_NG4 = 4;

        /// <summary>
        /// SettingFileName の文字列の長さ
        /// </summary>
        static public readonly int SET_FILENAME_MAXLEN = 32;

        /// <summary>
        /// Holds the parameter file (PRMFile) and the PropertyHolder being edited.
        /// selectFileInfoComplete replaces it, so methods read this.setupInfo.PropertyHolder each
        /// time instead of keeping an older holder.
        /// </summary>
        private SetupInfo setupInfo;

        /// <summary>
        /// Stays null until okButton_Click passes every check. It then holds the holder's
        /// ToByteArray output for the caller to read after a DialogResult of OK.
        /// </summary>
        private byte[] settDataByteArray;

        /// <summary>
        /// The caller must assign this through SelectFileInfomation before the select button or
        /// closing is used, because both read its NewFlg and No. selectButtonClick overwrites it
        /// with the file chosen in the selection dialog.
        /// </summary>
        private SelectFileInformation selectFileInformation;
        /// <summary>
        /// Starts at 255. It is overwritten with the No of the file picked in selectButtonClick,
        /// and callers may also set it directly.
        /// </summary>
        private int settingNo = 255;

        /// <summary>
        /// Read-only view of settDataByteArray. It is only meaningful after the dialog closed with
        /// OK.
        /// </summary>
        public byte[] SetDataByteArray
        {
            get { return this.settDataByteArray; }
        }

        public int SettingNo
        {
            get { return this.settingNo; }
            set { this.settingNo = value; }
        }

        /// <summary>
        /// The property keeps this spelling. selectButtonClick and SetupForm_FormClosing use it and
        /// the backing field interchangeably.
        /// </summary>
        public SelectFileInformation SelectFileInfomation
        {
            get { return this.selectFileInformation; }
            set { this.selectFileInformation = value; }
        }

        /// <summary>
        /// InitializeComponent must run first because initialize assigns
        /// setupPropertyGrid.SelectedObject. The handlers can only be attached once the factory has
        /// produced the holder.
        /// </summary>
        public SetupForm(byte[] parameterFileData, byte[] settingFileData)
            : base()
        {
            InitializeComponent();

            this.setupInfo = SetupInfoFactroty.Instance.CreateInstance(parameterFileData, settingFileData);

            this.initialize(this.setupInfo.PropertyHolder);

            this.initializeEventset();
        }


        /// <summary>
        /// Shows the chip-erase warning when the property has just become Enable. Only CALVILOR and
        /// FlowE holders are checked, and for any other holder type the handler does nothing.
        /// </summary>
        private void prop_OnChipEraseDisabledChanged(object sender, EventArgs e)
        {
            if (this.setupInfo.PropertyHolder is PropertyHolderCALVILOR)
            {
                PropertyHolderCALVILOR prop = (PropertyHolderCALVILOR)this.setupInfo.PropertyHolder;

                if (prop.ChipEraseDisabled == EnableStateMode.Enable)
                {
                    MessageBox.Show(StickWriterMessageResources.MessageChipEraseWarning,
                                    StickWriterMessageResources.MessageBoxTitleAttension,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
            }
            else if (this.setupInfo.PropertyHolder is PropertyHolderCalvilorFlowE)
            {
                PropertyHolderCalvilorFlowE prop = (PropertyHolderCalvilorFlowE)this.setupInfo.PropertyHolder;

                if (prop.ChipEraseDisabled == EnableStateMode.Enable)
                {
                    MessageBox.Show(StickWriterMessageResources.MessageChipEraseWarning,
                                    StickWriterMessageResources.MessageBoxTitleAttension,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
            }
        }

        //A.FLOWF add
        private void prop_OnBlockEraseDisabledChanged(object sender, EventArgs e)
        {
            // Block erase is handled only for FlowF holders, and the chip-erase message text is
            // reused for it.
            if (this.setupInfo.PropertyHolder is PropertyHolderCalvilorFlowF)
            {
                PropertyHolderCalvilorFlowF prop = (PropertyHolderCalvilorFlowF)this.setupInfo.PropertyHolder;

                if (prop.BlockEraseDisabled == EnableStateMode.Enable)
                {
                    MessageBox.Show(StickWriterMessageResources.MessageChipEraseWarning,
                                    StickWriterMessageResources.MessageBoxTitleAttension,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// The three holder types are tested with separate if statements, not else-if. For the
        /// single type that matches, the chip-erase warning appears when the setting becomes
        /// Enable.
        /// </summary>
        private void prop_OnBootBlockClusterReprogrammingDisabledChanged(object sender, EventArgs e)
        {
            if (this.setupInfo.PropertyHolder is PropertyHolderCALVILOR)
            {
                PropertyHolderCALVILOR prop = (PropertyHolderCALVILOR)this.setupInfo.PropertyHolder;

                if (prop.BootBlockClusterReprogrammingDisabled == EnableStateMode.Enable)
                {
                    MessageBox.Show(StickWriterMessageResources.MessageChipEraseWarning,
                                    StickWriterMessageResources.MessageBoxTitleAttension,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
            }
            if (this.setupInfo.PropertyHolder is PropertyHolderCalvilorFlowE)
            {
                PropertyHolderCalvilorFlowE prop = (PropertyHolderCalvilorFlowE)this.setupInfo.PropertyHolder;

                if (prop.BootBlockClusterReprogrammingDisabled == EnableStateMode.Enable)
                {
                    MessageBox.Show(StickWriterMessageResources.MessageChipEraseWarning,
                                    StickWriterMessageResources.MessageBoxTitleAttension,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
            }
            if (this.setupInfo.PropertyHolder is PropertyHolderCalvilorFlowF)
            {
                PropertyHolderCalvilorFlowF prop = (PropertyHolderCalvilorFlowF)this.setupInfo.PropertyHolder;

                if (prop.BootBlockClusterReprogrammingDisabled == EnableStateMode.Enable)
                {
                    MessageBox.Show(StickWriterMessageResources.MessageChipEraseWarning,
                                    StickWriterMessageResources.MessageBoxTitleAttension,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
            }        
        }

        //A.FLOWF add
        private void prop_OnIDAuthenticationEnableChanged(object sender, EventArgs e)
        {
            // The cast is unchecked because initializeEventset attaches this handler only to a
            // PropertyHolderCalvilorFlowF whose IsRl78ProtocolCSecurity is true. Attaching it to any
            // other holder type makes this cast throw.
            PropertyHolderCalvilorFlowF prop = (PropertyHolderCalvilorFlowF)this.setupInfo.PropertyHolder;
             
            // The warning appears only on a change to Enable. Switching back to another value is
            // silent.
            if (prop.SecurityIDAuthenticationEnable == EnableStateMode.Enable)
            {
                MessageBox.Show(StickWriterMessageResources.MessageIdAuthenticationWarning,
                                StickWriterMessageResources.MessageBoxTitleAttension,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
        }

        private void prop_OnConnectionProhibitChanged(object sender, EventArgs e)
        {
            // Relies on the same rule as the ID-authentication handler: it is attached only to a
            // PropertyHolderCalvilorFlowF with IsRl78ProtocolCSecurity true.
            PropertyHolderCalvilorFlowF prop = (PropertyHolderCalvilorFlowF)this.setupInfo.PropertyHolder;

            // This handler uses the chip-erase message text, not a message of its own.
            if (prop.ConnectionProhibited == EnableStateMode.Enable)
            {
                MessageBox.Show(StickWriterMessageResources.MessageChipEraseWarning,
                                StickWriterMessageResources.MessageBoxTitleAttension,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
        }

        private void prop_OnExtraOptionRewriteProhibitedChanged(object sender, EventArgs e)
        {
            // Relies on the same rule: it is attached only to a PropertyHolderCalvilorFlowF with
            // IsRl78ProtocolCSecurity true.
            PropertyHolderCalvilorFlowF prop = (PropertyHolderCalvilorFlowF)this.setupInfo.PropertyHolder;

            // Unlike the connection handler, this one has its own extra-option message.
            if (prop.ExtraOptionRewriteProhibited == EnableStateMode.Enable)
            {
                MessageBox.Show(StickWriterMessageResources.MessageExtraOptionWarning,
                                StickWriterMessageResources.MessageBoxTitleAttension,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Here the factory works from a list of parameter file names instead of file contents.
        /// Everything after it follows the same order as the other constructors.
        /// </summary>
        public SetupForm(List<string> prameterFileNameList)
            : base()
        {
            InitializeComponent();
            this.setupInfo = SetupInfoFactroty.Instance.CreateInstance(prameterFileNameList);

            this.initialize(this.setupInfo.PropertyHolder);

            this.initializeEventset();
        }

        /// <summary>
        /// Uses the factory overload that takes parameter bytes and a setting file name.
        /// selectFileInfoComplete uses the same overload when no setting file data came back.
        /// </summary>
        public SetupForm(byte[] parameterFileData, string settingFileName)
            : base()
        {
            InitializeComponent();

            this.setupInfo = SetupInfoFactroty.Instance.CreateInstance(parameterFileData, settingFileName);

            this.initialize(this.setupInfo.PropertyHolder);

            this.initializeEventset();
        }

        
        /// <summary>
        /// Throws when the holder is null. Otherwise it binds the holder to the grid, expands the
        /// SupplyOscllatorProperty row when getGridItem finds one (holders without it yield null
        /// and nothing is expanded), and subscribes to ForcePropertyValueChanged so the grid
        /// refreshes.
        /// </summary>
        private void initialize(PropertyHolder targetPropertyHolder)
        {
            if (targetPropertyHolder == null)
            {
                throw new ArgumentNullException("targetPropertyHolder");
            }

            this.setupPropertyGrid.SelectedObject = targetPropertyHolder;
            // This must follow the SelectedObject assignment, because getGridItem starts from the
            // grid's SelectedGridItem, which exists only once an object is shown.
            GridItem correctItem = getGridItem("SupplyOscllatorProperty");
            if (correctItem != null) { correctItem.Expanded = true; }

            targetPropertyHolder.ForcePropertyValueChanged +=
                new EventHandler<EventArgs>(targetPropertyHolder_ForcePropertyValueChanged);
        }
        
        /// <summary>
        /// Attaches warning handlers according to the holder's concrete type. Holders of other
        /// types get none. Each subscription is made only when the holder's matching
        /// is/Is...Changed query returns false. It runs from every constructor and again after a
        /// reload.
        /// </summary>
        private void initializeEventset()
        {      
            if (this.setupInfo.PropertyHolder is PropertyHolderCALVILOR)
            {
                PropertyHolderCALVILOR prop = (PropertyHolderCALVILOR)this.setupInfo.PropertyHolder;

                if(!prop.isOnBootBlockClusterReprogrammingDisabledChanged())
                {
                    prop.OnBootBlockClusterReprogrammingDisabledChanged +=
                        new EventHandler(prop_OnBootBlockClusterReprogrammingDisabledChanged);
                }

                if(!prop.isOnChipEraseDisabledChanged())
                {
                    prop.OnChipEraseDisabledChanged +=
                        new EventHandler(prop_OnChipEraseDisabledChanged);
                }

            }
            else if (this.setupInfo.PropertyHolder is PropertyHolderCalvilorFlowE)
            {
                PropertyHolderCalvilorFlowE prop = (PropertyHolderCalvilorFlowE)this.setupInfo.PropertyHolder;

                if(!prop.isOnBootBlockClusterReprogrammingDisabledChanged())
                {
                    prop.OnBootBlockClusterReprogrammingDisabledChanged +=
                        new EventHandler(prop_OnBootBlockClusterReprogrammingDisabledChanged);
                }

                if(!prop.isOnChipEraseDisabledChanged())
                {
                    prop.OnChipEraseDisabledChanged +=
                        new EventHandler(prop_OnChipEraseDisabledChanged);
                }
            }
            //A.FLOWF add
            else if (this.setupInfo.PropertyHolder is PropertyHolderCalvilorFlowF)
            {
                PropertyHolderCalvilorFlowF prop = (PropertyHolderCalvilorFlowF)this.setupInfo.PropertyHolder;

                if (!prop.isOnBootBlockClusterReprogrammingDisabledChanged())
                {
                    prop.OnBootBlockClusterReprogrammingDisabledChanged +=
                        new EventHandler(prop_OnBootBlockClusterReprogrammingDisabledChanged);
                }

                if (!prop.isOnBlockEraseDisabledChanged())
                {
                    prop.OnBlockEraseDisabledChanged +=
                        new EventHandler(prop_OnBlockEraseDisabledChanged);
                }

                // The three security handlers cast to FlowF without checking the type, and this is
                // the only place they are attached.
                if (prop.IsRl78ProtocolCSecurity == true)
                {
                    if (!prop.IsOnIDAuthenticationEnableChanged())
                    {
                        prop.OnIDAuthenticationEnableChanged +=
                           new EventHandler(prop_OnIDAuthenticationEnableChanged);
                    }

                    if (!prop.IsOnConnectionProhibitChanged())
                    {
                        prop.OnConnectionProhibitChanged +=
                            new EventHandler(prop_OnConnectionProhibitChanged);
                    }

                    if (!prop.IsOnExtraOptionRewriteProhibitedChanged())
                    {
                        prop.OnExtraOptionRewriteProhibitedChanged +=
                            new EventHandler(prop_OnExtraOptionRewriteProhibitedChanged);
                    }
                }
            }
        }

        /// <summary>
        /// The holder raises ForcePropertyValueChanged itself. Refresh redraws the grid so that
        /// values changed outside the grid's own editing become visible.
        /// </summary>
        private void targetPropertyHolder_ForcePropertyValueChanged(object sender, EventArgs e)
        {
           this.setupPropertyGrid.Refresh();
        }

        /// <summary>
        /// When the current selection is new, its row's columns 1 and 2 in SettingFileDataTable are
        /// blanked before the dialog is shown and restored if it is cancelled. On OK, the buttons
        /// and grid stay disabled until selectFileInfoComplete runs.
        /// </summary>
        private void selectButtonClick(object sender, EventArgs e)
        {
            SettingFileSelectionForm sfsForm = new SettingFileSelectionForm(SelectType.Select, SelectFileInfomation);
            if (SelectFileInfomation.NewFlg)
            {
                SettingFileManager.Instance.SettingFileDataTable.Rows[SelectFileInfomation.No][1] = "";
                SettingFileManager.Instance.SettingFileDataTable.Rows[SelectFileInfomation.No][2] = "";
            }

            // Blanking the row happens before ShowDialog, so the two columns are empty the whole
            // time the selection dialog is open.
            if (sfsForm.ShowDialog() == DialogResult.OK)
            {
                this.changeFormBtn(false);
                this.selectFileInformation = sfsForm.SelectedFile;
                this.settingNo = this.selectFileInformation.No;
                this.setupPropertyGrid.Enabled = false;

                // Both static fields are cleared so that selectFileInfoComplete sees a SettingFile
                // left by this run only. A SettingFile that is still null makes it build from the
                // setting file name instead.
                SetAndPrmData.ParameterFile = null;
                SetAndPrmData.SettingFile = null;
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(StickwriterAccess.Instance.GetSettingFileDataAndUseParameterFileData);

                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(selectFileInfoComplete);
                // The worker argument is the selection just returned by the dialog, which was
                // stored in selectFileInformation above.
                bw.RunWorkerAsync(this.SelectFileInfomation);
            }
            else
            {
                if (SelectFileInfomation.NewFlg)
                {
                    // On cancel the blanked columns get their names back from the selection that
                    // was current before the dialog opened.
                    SettingFileManager.Instance.SettingFileDataTable.Rows[SelectFileInfomation.No][1] = SelectFileInfomation.SettingFileName;
                    SettingFileManager.Instance.SettingFileDataTable.Rows[SelectFileInfomation.No][2] = SelectFileInfomation.ParameterFileName;
                }
            }
        }

        /// <summary>
        /// Any result other than NormalEnd ends the whole application through Application.Exit.
        /// Otherwise setupInfo is rebuilt, the grid is rebound and the controls are enabled again.
        /// When the rebuild fails, an error is shown and the dialog is cancelled before
        /// re-enabling.
        /// </summary>
        public void selectFileInfoComplete(object sender, RunWorkerCompletedEventArgs e)
        {

            StickWriterAccessResult answer = (StickWriterAccessResult)e.Result;

            if (answer.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                Application.Exit();
            }
            else
            {
                // The worker hands back the selection through ReturnObject. Only its
                // SettingFileName is used, and only in the branch without setting file data.
                SelectFileInformation sendInfo = (SelectFileInformation)answer.ReturnObject;
                if (null != SetAndPrmData.SettingFile)
                {
                    try
                    {
                        // Uses setting file bytes if the worker filled SetAndPrmData.SettingFile,
                        // together with the parameter bytes it stored.
                        this.setupInfo = SetupInfoFactroty.Instance.CreateInstance(SetAndPrmData.ParameterFile, SetAndPrmData.SettingFile);
                    }
                    catch
                    {
                        MessageBox.Show(StickWriterMessageResources.MessageSelectSettingFileError,
                                StickWriterMessageResources.MessageBoxTitleSetupError,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                        // Sets DialogResult to Cancel, which closes the modal dialog.
                        // SetupForm_FormClosing then erases the file if it was new. The grid and
                        // buttons remain disabled because the return skips the re-enable below.
                        this.cancelButton_Click(sender, e);
                        return;
                    }

                }
                else
                {
                    try
                    {
                        // On failure the dialog is cancelled, as in the branch above.
                        this.setupInfo = SetupInfoFactroty.Instance.CreateInstance(SetAndPrmData.ParameterFile, sendInfo.SettingFileName);
                    }
                    catch
                    {
                        MessageBox.Show(StickWriterMessageResources.MessageMakeSettingFileError,
                                StickWriterMessageResources.MessageBoxTitleSetupError,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                        this.cancelButton_Click(sender, e);
                        return;
                    }
                       

                }




                
                // Rebinding to the new holder also subscribes its ForcePropertyValueChanged.
                // initializeEventset then attaches warnings matching its type.
                this.initialize(this.setupInfo.PropertyHolder);

                this.initializeEventset();

                this.setupPropertyGrid.Enabled = true;
                this.changeFormBtn(true);

            }
        }

        /// <summary>
        /// Only the grid is enabled again. The select, OK and cancel buttons keep whatever state
        /// they have.
        /// </summary>
        public void newSettingFileAddComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            
            this.setupPropertyGrid.Enabled = true;
        }

        /// <summary>
        /// Each check shows its own message and returns without setting DialogResult, so the dialog
        /// stays open for correction. The order is file name, device number, device usability, the
        /// flow-specific checks, wait times, and finally serialization.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (checkSettingFileName() == false)
            {
                return;
            }
            int CheckCpu;

            // A signature number of 0xff is rejected here with the no-device message, before any
            // parameter file is asked.
            byte cpuNo = this.setupInfo.PropertyHolder.GetNowSigNo();

            if (cpuNo == 0xff)
            {
                MessageBox.Show(StickWriterMessageResources.MessageNoDeviceError,
                                StickWriterMessageResources.MessageBoxTitleSetupError,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }

            // Both enum values are cast to byte before comparing. The later branches compare the
            // ManufactureType values directly.
            if ((byte)SetupInfoFactroty.Instance.ManufactureType == (byte)EnumType.ManufactureType.Calvilor)
            {
                if (SetupInfoFactroty.Instance.FlowType == FlowType.FlowE)
                {
                    // FlowE and FlowF share the PRMFileCalvilorNewFlow parameter-file type. Older NEC
                    // flows use PRMFileCALVILOR.
                    PRMFileCalvilorNewFlow prm_file = (PRMFileCalvilorNewFlow)this.setupInfo.PRMFile;
                    if (false == prm_file.IsCheckDeviceCanUse(cpuNo))
                    {
                        MessageBox.Show(StickWriterMessageResources.MessageNoDeviceError,
                                StickWriterMessageResources.MessageBoxTitleSetupError,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        return;
                    }
                }
                else if (SetupInfoFactroty.Instance.FlowType == FlowType.FlowF)
                {
                    PRMFileCalvilorNewFlow prm_file = (PRMFileCalvilorNewFlow)this.setupInfo.PRMFile;
                    if (false == prm_file.IsCheckDeviceCanUse(cpuNo))
                    {
                        MessageBox.Show(StickWriterMessageResources.MessageNoDeviceError,
                                StickWriterMessageResources.MessageBoxTitleSetupError,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    // Every other Calvilor flow uses PRMFileCALVILOR for the same device check.
                    PRMFileCALVILOR prm_file = (PRMFileCALVILOR)this.setupInfo.PRMFile;
                    if (false == prm_file.IsCheckDeviceCanUse(cpuNo))
                    {
                        MessageBox.Show(StickWriterMessageResources.MessageNoDeviceError,
                                StickWriterMessageResources.MessageBoxTitleSetupError,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            else
            {
                // All manufacturer types other than Calvilor share this one parameter-file class
                // for the device check.
                Renesas.PRMFileRenesas prm_file = (Renesas.PRMFileRenesas)this.setupInfo.PRMFile;
                if (false == prm_file.IsCheckDeviceCanUse(cpuNo))
                {
                    MessageBox.Show(StickWriterMessageResources.MessageNoDeviceError,
                            StickWriterMessageResources.MessageBoxTitleSetupError,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    return;
                }
            }

            // FlowF is excluded because OnTargetCheck handles only CALVILOR holders and, in its else
            // branch, casts to PropertyHolderCalvilorFlowE. A FlowF holder reaching it would fail
            // that cast.
            if ((byte)SetupInfoFactroty.Instance.ManufactureType == (byte)EnumType.ManufactureType.Calvilor
                && SetupInfoFactroty.Instance.FlowType != FlowType.FlowF)
            {
                // Only codes 1 and 2 can come back here. CHECK_OK falls through to the reset
                // vector check.
                CheckCpu = OnTargetCheck();

                if (CheckCpu == CHECK_NG1)
                {
                    MessageBox.Show(StickWriterMessageResources.MessageOnTargetSupplyClkError,
                                    StickWriterMessageResources.MessageBoxTitleSetupError,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return;
                }
                else if (CheckCpu == CHECK_NG2)
                {
                    MessageBox.Show(StickWriterMessageResources.MessageSupplyClkError,
                                    StickWriterMessageResources.MessageBoxTitleSetupError,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return;
                }
                // Only reached for Calvilor flows other than FlowF. checkResetVector itself
                // returns true for any holder that is not a PropertyHolderCALVILOR.
                if (checkResetVector() == false)
                {
                    MessageBox.Show(StickWriterMessageResources.MessageRestVector,
                                    StickWriterMessageResources.MessageBoxTitleWarning,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return;
                }
            }
            else if (SetupInfoFactroty.Instance.ManufactureType == EnumType.ManufactureType.RenesasGenericBoot)
            {
                // The holder validates its own generic boot input and supplies the message text
                // through mes.
                Renesas.PropertyHolderGenericBoot prop = (Renesas.PropertyHolderGenericBoot)this.setupInfo.PropertyHolder;
                string mes;
                if(!prop.checkPropertyGBInput(out mes))
                {
                    MessageBox.Show(mes,
              StickWriterMessageResources.MessageBoxTitleSetupError,
              MessageBoxButtons.OK,
              MessageBoxIcon.Error);
                    return;
                }

            }
            else if (SetupInfoFactroty.Instance.ManufactureType == EnumType.ManufactureType.RenesasGenericBootMode2)
            {
                Renesas.PropertyHolderGenericBootMode2 prop = (Renesas.PropertyHolderGenericBootMode2)this.setupInfo.PropertyHolder;
                string mes;
                if (!prop.checkPropertyGBInput(out mes))
                {
                    MessageBox.Show(mes,
              StickWriterMessageResources.MessageBoxTitleSetupError,
              MessageBoxButtons.OK,
              MessageBoxIcon.Error);
                    return;
                }

            }
            // The wait-time check runs for every manufacturer type once the checks above have
            // passed.
            CheckCpu = OnWaitTImeCheck();

            if (CheckCpu == CHECK_NG3)
            {
                MessageBox.Show(StickWriterMessageResources.MessageResetTimeError,
                                StickWriterMessageResources.MessageBoxTitleSetupError,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }
            else if (CheckCpu == CHECK_NG4)
            {
                MessageBox.Show(StickWriterMessageResources.MessageExtensionWaitTimeError,
                                StickWriterMessageResources.MessageBoxTitleSetupError,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }


            // Serialization happens only after every check has passed, so SetDataByteArray is
            // never filled from settings that were rejected.
            this.settDataByteArray = this.setupInfo.PropertyHolder.ToByteArray();

            // On a modal form, setting DialogResult closes it. Because the result is OK,
            // SetupForm_FormClosing does not erase anything.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// リセットベクタが範囲内かどうかチェックする。
        /// </summary>
        /// <returns>true:成功/false:失敗</returns>
        private bool checkResetVector()
        {
            if (null != this.setupInfo.PropertyHolder as PropertyHolderCALVILOR)
            {
                PropertyHolderCALVILOR prop = (PropertyHolderCALVILOR)this.setupInfo.PropertyHolder;
                // Only setting files of TYPE_3 or TYPE_14 on a PropertyHolderCALVILOR are
                // range-checked. Every other case returns true.
                if ((prop.settingFile.TypeSe == SeType.TYPE_3)
                ||  (prop.settingFile.TypeSe == SeType.TYPE_14))
                {
                    string resetVector = prop.TargetDevice;

                    //機種情報からメモリサイズを取得
                    uint memSize = 0;

                    // The last signature whose DEVNAME matches wins; names are compared with
                    // trailing NUL characters removed. If none match, memSize stays 0 and every
                    // reset vector is rejected.
                    foreach (Signature keySignature in prop.parameterFile.SignatureSetting)
                    {
                        if (keySignature.DEVNAME.TrimEnd('\0') == prop.TargetDevice.TrimEnd('\0'))
                        {
                            memSize = keySignature.MEMSIZE;
                        }
                    }

                    // This start value is replaced by TryParse. On a failed parse, the else branch
                    // returns false.
                    uint nowResetVector = 0x000000;

                    // ResetVector is parsed as hex without a 0x prefix. For example, "1FFF" is
                    // 8191 and passes when MEMSIZE is 8192 or more. MEMSIZE is a byte count, so a
                    // value equal to it fails, and so does an empty or non-hex string.
                    if (UInt32.TryParse(prop.ResetVector, System.Globalization.NumberStyles.AllowHexSpecifier, null, out nowResetVector))
                    {
                        if (nowResetVector >= memSize)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Length is counted in Shift_JIS bytes, not characters. Full-width characters take two
        /// bytes each, so 16 of them (32 bytes) pass and 17 fail, while 32 ASCII characters pass
        /// and 33 fail. The byte-count tests come before trimming, so an empty name and an
        /// all-space name get different messages.
        /// </summary>
        private bool checkSettingFileName()
        {
            System.Text.Encoding byteEncode = System.Text.Encoding.GetEncoding("Shift_JIS");

            int checkSetFileNameLength;
            string setFileNameTrim;

            if (null != this.setupInfo.PropertyHolder as PropertyHolderCALVILOR)
            {
                PropertyHolderCALVILOR prop = (PropertyHolderCALVILOR)this.setupInfo.PropertyHolder;

                checkSetFileNameLength = byteEncode.GetByteCount(prop.SettingFileName);
                setFileNameTrim = prop.SettingFileName.Trim();
            }
            else if (null != this.setupInfo.PropertyHolder as Renesas.PropertyHolderStandardSerial)
            {
                Renesas.PropertyHolderStandardSerial prop = (Renesas.PropertyHolderStandardSerial)this.setupInfo.PropertyHolder;

                checkSetFileNameLength = byteEncode.GetByteCount(prop.SettingFileName);
                setFileNameTrim = prop.SettingFileName.Trim();
            }
            else if (null != this.setupInfo.PropertyHolder as Renesas.PropertyHolderGenericBoot)
            {
                Renesas.PropertyHolderGenericBoot prop = (Renesas.PropertyHolderGenericBoot)this.setupInfo.PropertyHolder;

                checkSetFileNameLength = byteEncode.GetByteCount(prop.SettingFileName);
                setFileNameTrim = prop.SettingFileName.Trim();
            }
            else if (null != this.setupInfo.PropertyHolder as Renesas.PropertyHolderGenericBootMode2)
            {
                Renesas.PropertyHolderGenericBootMode2 prop = (Renesas.PropertyHolderGenericBootMode2)this.setupInfo.PropertyHolder;

                checkSetFileNameLength = byteEncode.GetByteCount(prop.SettingFileName);
                setFileNameTrim = prop.SettingFileName.Trim();
            }
            else if (null != this.setupInfo.PropertyHolder as Renesas.PropertyHolderStandardSerialR32)
            {
                Renesas.PropertyHolderStandardSerialR32 prop = (Renesas.PropertyHolderStandardSerialR32)this.setupInfo.PropertyHolder;

                checkSetFileNameLength = byteEncode.GetByteCount(prop.SettingFileName);
                setFileNameTrim = prop.SettingFileName.Trim();
            }
            else if (null != this.setupInfo.PropertyHolder as PropertyHolderCalvilorFlowE)
            {
                PropertyHolderCalvilorFlowE prop = (PropertyHolderCalvilorFlowE)this.setupInfo.PropertyHolder;

                checkSetFileNameLength = byteEncode.GetByteCount(prop.SettingFileName);
                setFileNameTrim = prop.SettingFileName.Trim();
            }
            else
            {  //A.FLOWF add
                // This fallback covers PropertyHolderCalvilorFlowF. A holder of any type not listed
                // above fails this cast.
                PropertyHolderCalvilorFlowF prop = (PropertyHolderCalvilorFlowF)this.setupInfo.PropertyHolder;

                checkSetFileNameLength = byteEncode.GetByteCount(prop.SettingFileName);
                setFileNameTrim = prop.SettingFileName.Trim();
            }

            // The limit is inclusive: exactly SET_FILENAME_MAXLEN (32) bytes is accepted.
            if (checkSetFileNameLength > SET_FILENAME_MAXLEN)
            {
                MessageBox.Show(StickWriterMessageResources.MessageSettingFileNameLength,
                                StickWriterMessageResources.MessageBoxTitleWarning,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }


            // A byte count of zero means the name is the empty string.
            if (checkSetFileNameLength == 0)
            {
                MessageBox.Show(StickWriterMessageResources.MessageSettingFileNameInput,
                                StickWriterMessageResources.MessageBoxTitleWarning,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;

            }

            // A name made only of white space has a nonzero byte count but trims to nothing, so it
            // is caught only here.
            if (setFileNameTrim.Length == 0)
            {
                MessageBox.Show(StickWriterMessageResources.MessageSettingFileNameSpace,
                    StickWriterMessageResources.MessageBoxTitleWarning,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;

            }

            return true;
        }

        /// <summary>
        /// OnWaitTImeCheck
        /// </summary>
        /// <returns></returns>
        private int OnWaitTImeCheck()
        {
            // The holder comes from the grid's SelectedObject, which initialize set to
            // setupInfo.PropertyHolder. The reset-time check runs first, so a holder failing both
            // checks yields CHECK_NG3.
            PropertyHolder prop = (PropertyHolder)this.setupPropertyGrid.SelectedObject;

            if (!prop.checkCustomResetTime())
            {
                return CHECK_NG3;
            }

            if (!prop.checkCustomWaitTime())
            {
                return CHECK_NG4;
            }

            return CHECK_OK;
        }

        /// <summary>
        /// Check on target
        /// </summary>
        /// <returns></returns>
        private int OnTargetCheck()
        {
            // Works out the supply clock and compares it with limits taken from the parameter
            // file. On target, a clock outside Clkx1Min..Clkx1Max fails, or a clock times the
            // multiple rate above ClkMax fails (code 1). Off target, only the product is compared
            // (code 2). With rate "4" and ClkMax 20000, a clock of 5000 passes (20000 is not above
            // it) and 6000 fails (24000).
            string MultipleRate;                //select item multiple rate
            string SupplyClockItem;             //select item supply clock
            uint MultipleRateNum=0;             //parameter
            Setup.SupplyOscllator prop;

            //Get Info
            uint Clkx1_Max;                     //bin Clkx1_Max;
            uint Clkx1_Min;                     //bin Clkx1_Min;
            uint MAX_CLCSEL;                    //bin MAX_CLCSEL;

            uint Clkx1;                         //Get values from the parameter file
            uint SupplyClockNum;                //The value after conversion of the select item supply clock

            // Any holder that is not a PropertyHolderCALVILOR is cast to PropertyHolderCalvilorFlowE.
            // okButton_Click calls this only for NEC flows other than FlowF.
            if (null != this.setupInfo.PropertyHolder as PropertyHolderCALVILOR)
            {
                // Both branches read the same five values. They differ only in the holder and
                // parameter-file types the values are read from.
                PropertyHolderCALVILOR selectItem = (PropertyHolderCALVILOR)this.setupPropertyGrid.SelectedObject;
                PRMFileCALVILOR s_file = (PRMFileCALVILOR)selectItem.PRMFile;

                prop = selectItem.SupplyOscllatorProperty;
                Clkx1_Max = s_file.Clkx1Max;
                Clkx1_Min = s_file.Clkx1Min;
                MAX_CLCSEL = s_file.ClkMax;
                Clkx1 = selectItem.settingFile.Clkx1;
            }
            else
            {
                PropertyHolderCalvilorFlowE selectItem = (PropertyHolderCalvilorFlowE)this.setupPropertyGrid.SelectedObject;
                PRMFileCalvilorNewFlow s_file = (PRMFileCalvilorNewFlow)selectItem.PRMFile;

                prop = selectItem.SupplyOscllatorProperty;
                Clkx1_Max = s_file.Clkx1Max;
                Clkx1_Min = s_file.Clkx1Min;
                MAX_CLCSEL = s_file.ClkMax;
                Clkx1 = selectItem.settingFile.Clkx1;
            }

            MultipleRate = prop.MultipleRate;
            SupplyClockItem = prop.SupplyClock;

            // The rate is parsed as a double and truncated, so "2.5" counts as 2. double.Parse
            // throws on a non-numeric rate, and the exception leaves this method.
            MultipleRateNum = (uint)(double.Parse(MultipleRate));

            SupplyClockNum = 0;
            if (prop.OnTarget == OnTargetType.OnTarget)
            {
                uint wk;

                // A non-numeric on-target clock leaves SupplyClockNum at 0. That passes the
                // product test but fails the range test whenever Clkx1Min is above 0.
                if (UInt32.TryParse(prop.SupplyClock, out wk))
                {
                    SupplyClockNum = wk;
                }
            }
            else
            {
                // Off target, an empty clock falls back to Clkx1 from the setting file. A value
                // that ConvertTo rejects with ArgumentException falls back to it too.
                if (prop.SupplyClock == "")
                {
                    SupplyClockNum = Clkx1;
                }
                else
                {
                    try
                    {
                        SupplyClockNum = (uint)prop.ConvertTo(prop.SupplyClock);
                    }
                    catch(ArgumentException)
                    {
                        SupplyClockNum = Clkx1;
                    }
                }
            }

            if (prop.OnTarget == OnTargetType.OnTarget)
            {
                // Both tests are strict comparisons, so a product equal to ClkMax passes, and so
                // does a clock equal to either limit.
                if(MAX_CLCSEL < (MultipleRateNum * SupplyClockNum))
                {
                    return CHECK_NG1;
                }
                else if ((Clkx1_Max < SupplyClockNum)  //valid because of Input values of SupplyClockNum has no higher than uint
                      || (Clkx1_Min > SupplyClockNum))
                {
                    return CHECK_NG1;
                }
                
            }
            else 
            {
                if(MAX_CLCSEL < (MultipleRateNum * SupplyClockNum))
                {
                    return CHECK_NG2;
                }
            }

            return CHECK_OK;
        }

        /// <summary>
        /// The designer also gives this button DialogResult.Cancel. selectFileInfoComplete calls
        /// this method directly when a reload fails.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        private void SetupForm_FormClosing(object sender, FormClosingEventArgs e)
        {

            // Runs on every close that is not OK, including Escape through CancelButton and the
            // close box. The new setting file at selectFileInformation.No is erased and its two
            // table columns are blanked, so selectFileInformation must have been assigned before
            // the form closes.
            if (DialogResult != DialogResult.OK && this.selectFileInformation.NewFlg)
            {
                StickwriterAccess.Instance.EraseSettingFile(this.selectFileInformation.No);
                SettingFileSelectionForm sfsForm_Erase = new SettingFileSelectionForm(SelectType.Select, this.SelectFileInfomation);
                SettingFileManager.Instance.SettingFileDataTable.Rows[SelectFileInfomation.No][1] = "";
                SettingFileManager.Instance.SettingFileDataTable.Rows[SelectFileInfomation.No][2] = "";

                sfsForm_Erase = null;

            }
        }

        /// <summary>
        /// Select, OK and cancel are switched together. selectButtonClick disables them while the
        /// worker loads, and selectFileInfoComplete enables them again.
        /// </summary>
        private void changeFormBtn(bool btnSts)
        {
            this.selectButton.Enabled = btnSts;
            this.okButton.Enabled = btnSts;
            this.cancelButton.Enabled = btnSts;
        }

        /// <summary>
        /// Up to the highest-level recursive item, the item is obtained
        /// </summary>
        /// <param name="proName"></param>
        /// <returns></returns>
        private GridItem getGridItem(string proName)
        {
            // Climbs from the selected grid item to the root, then looks for a Property item whose
            // label equals the property's DisplayName. The search goes two and three levels below
            // the root, which in the categorized view are the properties and their sub-properties.
            // The first match is returned. If nothing matches, or any step throws, the result is
            // null.
            GridItem item;

            try
            {
                GridItem topItem;

                topItem = this.setupPropertyGrid.SelectedGridItem.Parent;

                while (true)
                {
                    if (topItem.GridItemType == GridItemType.Root) { break; }
                    topItem = topItem.Parent;
                }

                PropertyDescriptorCollection pd = this.setupInfo.PropertyHolder.Descriptors;
                PropertyDescriptor tmp = null;

                // Find ignores case. The match is made on the display label, not the property
                // name, so when two properties share a label the first one in grid order is
                // returned.
                if ((tmp = pd.Find(proName, true)) != null)
                {
                    string tlabel = pd[proName].DisplayName;

                    GridItemCollection gic = topItem.GridItems;
                    foreach (GridItem gi in gic)
                    {
                        GridItemCollection subGic = gi.GridItems;
                        foreach(GridItem subGi in subGic)
                        {
                            if (subGi.GridItemType == GridItemType.Property && subGi.Label == tlabel)
                            {
                                return subGi;
                            }
                            else
                            {
                                // Only items with children are searched one level deeper, for
                                // example the expandable SupplyOscllatorProperty row. Deeper
                                // levels are never searched.
                                if (subGi.GridItems.Count > 0)
                                {
                                    GridItemCollection subsubGic = subGi.GridItems;
                                    foreach (GridItem subsubGi in subsubGic)
                                    {
                                        if (subsubGi.GridItemType == GridItemType.Property && subsubGi.Label == tlabel)
                                        {
                                            return subsubGi;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                item = null;
            }
            catch
            {
                item = null;
            }

            return item;
        }
    }
}
