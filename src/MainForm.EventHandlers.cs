/*
 * Drives the main window's commands and hover hints. Command buttons and menu items disable the
 * buttons and hand a command code or file selection to the StickwriterAccess singleton on a
 * BackgroundWorker, then return at once; a completion handler on the UI thread later reports
 * progress text, trace lines and error dialogs and re-enables the buttons. Results arrive on two
 * levels: the access outcome in e.Result, and the command outcome in the static
 * TargetCommandResult members that the completion handlers read alongside it. Setup runs as a
 * chain: SetUpButtonClick, then an optional worker fetch finished by SetUpButtonClickComplete,
 * then ShowSetupForm, which starts a second worker for the download. Option loading, the trace
 * checkbox and status-bar hints are handled separately and start no worker.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Soldevan.StickWriter.Messaging;

namespace Soldevan.StickWriter
{
    public partial class MainForm : Form
    {
        #region イベントハンドラ
        /// <summary>
        /// バックグランドワーカ　完了イベント（Read）
        /// </summary>
        private void targetReadCompleted(object sender,
            System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            //コマンド名取得
            string commandName = 
                Enum.GetName(typeof(StickWriterAccess.TargetCommandCode),
                StickWriterAccess.TargetCommandCode.Read);

            //スティックライタ結果取得
            StickWriterAccess.StickWriterAccessResult result =
                (StickWriterAccess.StickWriterAccessResult)e.Result;

            // Two levels of result are checked here. The access result in e.Result says whether
            // the exchange with StickwriterAccess worked at all, and only then does
            // TargetCommandResult.StickWriterResult say whether the Read command itself succeeded.
            if (result.AccessStickWriterResult == StickWriterAccess.StickwriterResult.NormalEnd)
            {
                //取得成功
                if (StickWriterAccess.TargetCommandResult.StickWriterResult ==
                    StickWriterAccess.StickwriterResult.NormalEnd)
                {
                    //処理完了
                    ProgressMessageChange(commandName + " Completion");
                }
                else
                {
                    // Command-level failure: the raw error code in TargetCommandResult is turned
                    // into message text by LogMessageTable. The modal dialog must be dismissed
                    // before the progress bar and buttons are reset below.
                    ProgressMessageChange(commandName + " Failure");
                    //メッセージダイアログの表示
                    MessageBox.Show(LogHistory.LogMessageTable.Instance.GetMessageString
                        (StickWriterAccess.TargetCommandResult.RowErrorCode),
                        Soldevan.StickWriter.Messaging.StickWriterMessageResources.MessageBoxTitleError,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // Access-level failure: the error processor is built from the whole access result
                // and decides both the dialog text and whether the application must end.
                StickWriterAccess.StickWriterAccessErrProc errProc =
                    new StickWriterAccess.StickWriterAccessErrProc(result);

                // The dialog is shown before ExitFlg is read, so the user sees the reason even
                // when the application is then closed.
                errProc.resultDialogMsgDisp();

                if (errProc.ExitFlg == true)
                {
                    //強制終了要求時
                    Application.Exit();
                    // Returning here skips resetting the progress bar and buttons, which is not
                    // needed once Application.Exit has been requested.
                    return;
                }

                // Reached only when ExitFlg is false, so the read is reported as failed and the
                // window stays usable.
                ProgressMessageChange(commandName + " Failure");
            }

            // Every path that does not exit ends here. A success, a command failure and a
            // recoverable access failure all leave the progress bar at zero and the buttons
            // enabled for the next command.
            ProgressBarChange(0);           //プログレスを初期化
            ButtonEnable(true);             //ボタン制御
        }

        /// <summary>
        /// Securityボタンクリックイベント
        /// </summary>
        private void securityButtonClick(object sender, EventArgs e)
        {
            // Security, Checksum and Signature share one path: clear the display, then call
            // targetCommandExecute, which starts the worker and returns before the command has
            // finished.
            DisplayClear();     //表示情報クリア
            //S/LボタンクリックメソッドのAPI
            targetCommandExecute
                (StickWriterAccess.TargetCommandCode.Security);
        }

        /// <summary>
        /// Checksumボタンクリックイベント
        /// </summary>
        private void checksumButtonClick(object sender, EventArgs e)
        {
            // Same path as Security, with the Checksum code. The progress text shown at start is
            // replaced by a resource string in targetCommandExecute, but completion still reports
            // "Checksum Completion" or "Checksum Failure" from the enum name.
            DisplayClear();     //表示情報クリア
            //S/LボタンクリックメソッドのAPI
            targetCommandExecute
                (StickWriterAccess.TargetCommandCode.Checksum);
        }

        /// <summary>
        /// Signature menu item handler. It uses the same path as the Security and Checksum buttons,
        /// and its outcome is also written to the trace log as Signature OK or NG.
        /// </summary>
        private void signatureMenuItemClick(object sender, EventArgs e)
        {
            DisplayClear();     //表示情報クリア
            //S/LボタンクリックメソッドのAPI
            targetCommandExecute
                (StickWriterAccess.TargetCommandCode.Signature);
        }

        /// <summary>
        /// SetUpボタンクリックイベント
        /// </summary>
        private void SetUpButtonClick(object sender, EventArgs e)
        {
            DisplayClear(); //表示情報クリア

            // Assigned on every path that reaches the worker: either passed to the selection
            // dialog when the default number is unusable, or built from the default number. The
            // selection comes back as ReturnObject in SetUpButtonClickComplete.
            SettingFileSelect.SelectFileInformation selectFileInfo;

            //デフォルトSET番号
            int defaultSetFileNo = StickwriterInfo.Instance.DefaultSetFileNo;

            //デフォルトSET番号が範囲外の場合
            if (defaultSetFileNo < 0 || defaultSetFileNo >= 50)
            {
                //パラメータファイルが登録されていない場合
                if (StickwriterInfo.Instance.RegisteredParameterFileNo <= 0)
                {
                    //警告メッセージ
                    MessageBox.Show(StickWriterMessageResources.MessagePrmAddPromote,
                                        StickWriterMessageResources.MessageBoxTitleWarning,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // A default number outside 0 through 49 with no registered parameter file
                    // leaves nothing to select. Setup therefore stops after the warning, and no
                    // buttons have been disabled yet.
                    return;
                }

                //条件設定ファイル選択画面
                //--条件設定ファイル情報生成--//
                selectFileInfo = new  SettingFileSelect.SelectFileInformation();

                //--条件設定ファイル選択画面オブジェクトを生成--//
                SettingFileSelect.SettingFileSelectionForm
                    settingFileSelectionForm =
                        new SettingFileSelect.SettingFileSelectionForm(
                            SettingFileSelect.SelectType.Select,
                            selectFileInfo);

                //OKが押下されなかった場合
                if (DialogResult.OK != settingFileSelectionForm.ShowDialog())
                {
                    // Cancelling the selection dialog ends the click with the buttons untouched,
                    // since they were never disabled.
                    return;
                }
            }
            else
            {
                //条件設定ファイル選択画面(GetのみなのでselectFileInfoは更新されない)
                //--設定画面ファイル情報生成--//
                selectFileInfo = new 
                SettingFileSelect.SelectFileInformation();
                // Only the number is set here; the two empty strings leave the names blank in this
                // object.
                selectFileInfo.SetSelectedItem(defaultSetFileNo, "", "");

                //条件設定ファイルを所持しているが
                //DLしたものかを確認
                if (!g_SetupUpdateFlg)
                {
                    //前回の条件をセットした
                    //--条件設定画面生成--//
                    Setup.SetupForm setupForm = 
                        new Setup.SetupForm(
                            defaultSetupInformation.PRMFile.GetByteArray(),
                            defaultSetupInformation.SETFile.ToByteArray());
                    // ShowSetupForm reads SelectFileInfomation.No when the form's SettingNo comes
                    // back as 255, so it must be set before the form is shown.
                    setupForm.SelectFileInfomation = selectFileInfo;

                    //条件設定画面の表示
                    ShowSetupForm(setupForm);

                    // When g_SetupUpdateFlg is false, the form is built from the PRM and SET bytes
                    // already held in defaultSetupInformation. No worker is started, and the
                    // buttons are handled only by ShowSetupForm.
                    return;
                }
            }

            //--ボタン制御--//
            ButtonEnable(false);

            //--バックグラウンドワーカー処理を宣言＆コンストラクタを生成--//
            //注意：バックグラウンドワーカー処理終了するまではwaitしない
            System.ComponentModel.BackgroundWorker backgroundWorker =
                new System.ComponentModel.BackgroundWorker();

            //--Workerスレッドで実行するDoWorkイベントハンドラのデリゲートを宣言＆コンストラクタを生成--//
            backgroundWorker.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(
                    StickWriterAccess.StickwriterAccess.Instance.
                    GetSettingFileDataAndUseParameterFileData);

            //--Workerスレッドで実行する処理の終了時に実行されるイベントハンドラを宣言＆コンストラクタを生成--//
            backgroundWorker.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(
                    SetUpButtonClickComplete);

            // The selection object becomes the worker's DoWork argument. The click handler returns
            // at once, and the flow continues in SetUpButtonClickComplete, which BackgroundWorker
            // raises on the UI thread that started it.
            backgroundWorker.RunWorkerAsync(selectFileInfo);
        }

        /// <summary>
        /// Completion of the setup fetch. It expects e.Result to be a StickWriterAccessResult whose
        /// ReturnObject is a SelectFileInformation.
        /// </summary>
        internal void SetUpButtonClickComplete(object sender,
            System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            //条件設定ファイル情報
            SettingFileSelect.SelectFileInformation selectFileInfo = null;

            //終了結果を確認
            StickWriterAccess.StickWriterAccessResult accessResult =
                (StickWriterAccess.StickWriterAccessResult)e.Result;

            // Any access failure here ends the application at once, with no dialog from this
            // handler and no button reset.
            if (accessResult.AccessStickWriterResult !=
                StickWriterAccess.StickwriterResult.NormalEnd)
            {
                Application.Exit();
                return;
            }

            // The selection comes back through ReturnObject. The setup form keeps it, and
            // ShowSetupForm reads it when SettingNo is 255.
            selectFileInfo = (SettingFileSelect.SelectFileInformation)
                            accessResult.ReturnObject;


            //条件設定画面生成
            Setup.SetupForm setupForm;

            //条件設定ファイルデータが読み込めていない場合
            if (SetAndPrmData.SettingFile == null)
            {
                //条件設定画面生成
                setupForm = new Setup.SetupForm(
                   SetAndPrmData.ParameterFile,
                   selectFileInfo.SettingFileName);
            }
            else
            {
                //条件設定画面生成
                try
                {
                    // SetAndPrmData holds what the worker loaded. With no setting file, the form
                    // was built above from the parameter file and the selected file's name; here
                    // both loaded files are used, and any exception the constructor throws is
                    // caught below.
                    setupForm = new Setup.SetupForm(
                        SetAndPrmData.ParameterFile,
                        SetAndPrmData.SettingFile);
                }
                catch
                {
                    // The catch has no filter, so any constructor exception leads to the same
                    // setting file error dialog.
                    MessageBox.Show(StickWriterMessageResources.MessageSelectSettingFileError,
                    StickWriterMessageResources.MessageBoxTitleSetupError,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The buttons were disabled by SetUpButtonClick before the fetch, and
                    // ShowSetupForm will not run on this path, so they are re-enabled here.
                    ButtonEnable(true);
                    return;
                }
            }
            // Set before the dialog opens for the same reason as in SetUpButtonClick:
            // ShowSetupForm may read its No.
            setupForm.SelectFileInfomation = selectFileInfo;

            //条件設定画面の表示
            ShowSetupForm(setupForm);
        }

        /// <summary>
        /// 条件設定画面の表示
        /// </summary>
        /// <param name="setupForm">条件設定画面</param>
        internal void ShowSetupForm(Soldevan.StickWriter.Setup.SetupForm setupForm)
        {
            //条件設定画面表示
            if (setupForm.ShowDialog() == DialogResult.OK)
            {
                //ボタン制御
                ButtonEnable(false);

                //スティックライタアクセスに渡す条件設定ファイル情報
                SettingFileSelect.SettingFileDownloadData settingFileDataDownload =
                                     new SettingFileSelect.SettingFileDownloadData();
                //番号
                if (setupForm.SettingNo == 255)
                    settingFileDataDownload.No = setupForm.SelectFileInfomation.No;
                else
                    settingFileDataDownload.No = setupForm.SettingNo;

                //データ
                settingFileDataDownload.Data = setupForm.SetDataByteArray;

                //--バックグラウンドワーカー処理を宣言＆コンストラクタを生成--//
                //注意：バックグラウンドワーカー処理終了するまではwaitしない
                System.ComponentModel.BackgroundWorker backgroundWorker =
                    new System.ComponentModel.BackgroundWorker();

                //--Workerスレッドで実行するDoWorkイベントハンドラのデリゲートを宣言＆コンストラクタを生成--//
                backgroundWorker.DoWork +=
                    new System.ComponentModel.DoWorkEventHandler(
                        StickWriterAccess.StickwriterAccess.Instance.SetSettingFileData);

                //--Workerスレッドで実行する処理の終了時に実行されるイベントハンドラを宣言＆コンストラクタを生成--//
                backgroundWorker.RunWorkerCompleted +=
                    new System.ComponentModel.RunWorkerCompletedEventHandler(
                        SetFileDownloadCompleted);

                // On OK the buttons stay disabled while the download runs, and
                // SetFileDownloadCompleted receives the result. The number sent is the form's
                // SettingNo unless that is 255, in which case the selected file's number is used.
                // For example, SettingNo 255 with SelectFileInfomation.No 3 sets No to 3, while
                // SettingNo 7 sets it to 7. On cancel the buttons are re-enabled below.
                backgroundWorker.RunWorkerAsync(settingFileDataDownload);
            }
            else
            {
                //ボタン制御
                ButtonEnable(true);
            }
        }

        /// <summary>
        /// AboutMenuItemのクリックイベント
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">パラメータ</param>
        private void AboutMenuItemClick(object sender, EventArgs e)
        {
            //初期化
            Soldevan.StickWriter.AboutForm.Instance.Initialize();
            // Initialize runs before each ShowDialog, so the shared AboutForm instance is
            // reinitialized every time it is opened.
            Soldevan.StickWriter.AboutForm.Instance.ShowDialog();
        }

        /// <summary>
        /// ターゲットコマンド実行
        /// </summary>
        /// <param name="command">実行するターゲットコマンド</param>
        private void targetCommandExecute(StickWriterAccess.
            TargetCommandCode command)
        {
            //メニュー制御
            ButtonEnable(false);

            // The buttons are disabled before the worker starts and are re-enabled by
            // targetCommandCompleted once the command has finished.
            string strCommandString = Enum.GetName(typeof(StickWriter.
                StickWriterAccess.TargetCommandCode), command);

            // Only Checksum gets a resource string for its progress text; every other command
            // shows its bare enum name, for example "Security".
            if (strCommandString == "Checksum")
            {
                //DeviceChecksum
                strCommandString =
                    Messaging.StickWriterMessageResources.ProgressDeviseCheckSum;
            }

            ProgressMessageChange(strCommandString);

            //メインスレッドとは別のスレッドを定義
            System.ComponentModel.BackgroundWorker backgroundWorker =
                 new System.ComponentModel.BackgroundWorker();

            //stickWriteAccessから呼び出されメインスレッドと別に
            //処理されるコマンド呼び出し部分
            backgroundWorker.DoWork +=
                new System.ComponentModel.DoWorkEventHandler(
                    StickWriterAccess.StickwriterAccess.Instance.
                    TargetCommandExecute);

            //StickWriterAccessからDoWork処理が終わったことを知らせるイベント発生
            backgroundWorker.RunWorkerCompleted +=
                new System.ComponentModel.RunWorkerCompletedEventHandler(
                    targetCommandCompleted);

            // The command code is the worker's argument. The result comes back both in e.Result
            // and in the static TargetCommandResult members that targetCommandCompleted reads.
            backgroundWorker.RunWorkerAsync(command);
        }

        /// <summary>
        /// ターゲットコマンド実行完了処理
        /// </summary>
        /// <remarks>
        /// ターゲットコマンド実行処理の完了処理
        /// </remarks>
        /// <param name="sender">パラメータ無し</param>
        /// <param name="e">ターゲットコマンド終了結果</param>
        private void targetCommandCompleted(object sender,
            System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The name is read from TargetCommandResult.RunningCommand rather than from the code
            // passed to the worker, so a Security run ends as "Security Completion" or "Security
            // Failure".
            string commandName =
                Enum.GetName(
                    typeof(StickWriter.StickWriterAccess.TargetCommandCode),
                    StickWriter.StickWriterAccess.
                        TargetCommandResult.RunningCommand);

            StickWriter.StickWriterAccess.StickWriterAccessResult result =
                (StickWriter.StickWriterAccess.StickWriterAccessResult)e.Result;

            //ターゲットコマンド結果　正常終了？
            if (result.AccessStickWriterResult != StickWriterAccess.
                StickwriterResult.NormalEnd)
            {
                // Access-level failure is handled as in targetReadCompleted: the error processor
                // shows its dialog and may demand exit.
                StickWriterAccess.StickWriterAccessErrProc errProc =
                   new StickWriterAccess.StickWriterAccessErrProc(result);

                errProc.resultDialogMsgDisp();

                if (errProc.ExitFlg == true)
                {
                    //強制終了要求時
                    Application.Exit();
                    // Exit requested: progress and buttons are left as they are.
                    return;
                }

                //各プロパティの表示を初期化
                ProgressBarChange(0);   //プログレスを初期化
                // Recoverable access failure: reset and report here, then return, so the
                // command-level handling below, which reads TargetCommandResult, is skipped.
                ProgressMessageChange(commandName + " Failure");    //終了
                ButtonEnable(true);     //ボタン制御
                return;
            }

            //値取得は成功？
            if (StickWriter.StickWriterAccess.TargetCommandResult.StickWriterResult ==
                StickWriter.StickWriterAccess.StickwriterResult.NormalEnd)
            {
                //処理完了
                ProgressMessageChange(commandName + " Completion");

                //一致したか
                if (StickWriterAccess.TargetCommandCode.Signature == StickWriterAccess.TargetCommandResult.RunningCommand)
                {
                    //Trace出力
                    TraceLog.Instance.Add(">Signature : OK");
                }
                else if (StickWriterAccess.TargetCommandCode.Security == StickWriterAccess.TargetCommandResult.RunningCommand)
                {
                    //Trace出力
                    TraceLog.Instance.Add(">Security : OK");
                }
            }
            else
            {
                //処理失敗
                ProgressMessageChange(commandName + " Failure");

                //一致しなかったか
                if (StickWriterAccess.TargetCommandCode.Signature == StickWriterAccess.TargetCommandResult.RunningCommand)
                {
                    //Trace出力
                    TraceLog.Instance.Add(">Signature : NG");
                }
                else if (StickWriterAccess.TargetCommandCode.Security == StickWriterAccess.TargetCommandResult.RunningCommand)
                {
                    //Trace出力
                    TraceLog.Instance.Add(">Security : NG");
                }

                //メッセージダイアログの表示
                //エラーコードがCommandError かつ CalvilorFlow なら FlowCError のメッセージを表示する
                if ((StickWriterAccess.TargetCommandResult.RowErrorCode
                        == 1633)
                    && (defaultSetupInformation.SETFile is Setup.SETFileCalvilorFlowF) 
                    && (((Setup.SETFileCalvilorFlowF)defaultSetupInformation.SETFile)
                        .TypeC
                            == Setup.CalvilorNewFlow.CalvilorFlowF.TypeRl78ProtocolC.Enable))
                {
                    // The special message applies only when all three conditions hold: raw error
                    // code 1633, a default SET file of type SETFileCalvilorFlowF, and its TypeC
                    // equal to TypeRl78ProtocolC.Enable. The type check is evaluated before the
                    // cast, so the cast cannot fail. In that case message 8289 is looked up
                    // instead of the raw code.
                    MessageBox.Show(LogHistory.LogMessageTable.Instance.GetMessageString
                        (8289),
                        Soldevan.StickWriter.Messaging.StickWriterMessageResources.MessageBoxTitleError,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Every other command failure shows the text for the raw error code, as
                    // targetReadCompleted does.
                    MessageBox.Show(LogHistory.LogMessageTable.Instance.GetMessageString
                        (StickWriterAccess.TargetCommandResult.RowErrorCode),
                        Soldevan.StickWriter.Messaging.StickWriterMessageResources.MessageBoxTitleError,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Success and command failure both end here. Only Signature and Security write OK or
            // NG trace lines above, so a Checksum run adds no trace entry whatever its outcome.
            ProgressBarChange(0);   //プログレスを初期化
            // Re-enabling comes last, after any modal error dialog above has been closed.
            ButtonEnable(true);     //ボタン制御
        }
        #endregion

        #region イベントから呼び出されるメソッド
        /// <summary>
        /// オプションファイルを読み込む
        /// </summary>
        /// <param name="filename">ファイル名</param>
        public void loadOption(string filename)
        {
            // ファイルの存在を確認
            if (File.Exists(filename))
            {
                //Xmlファイルを読み込むオブジェクトの作成
                System.Xml.Serialization.XmlSerializer serializer =
                    new System.Xml.Serialization.XmlSerializer(
                    typeof(OptionObject));
                // A missing file leaves m_option unchanged. FileMode.Open needs an existing file,
                // which the check above confirmed at the moment it ran.
                FileStream fs = new FileStream(filename, FileMode.Open);
                // The whole XML document is deserialized into a new OptionObject that replaces
                // m_option. There is no catch here, so a malformed file makes Deserialize throw to
                // the caller.
                m_option = (OptionObject)serializer.Deserialize(fs);
                fs.Close();
            }
        }

        #endregion

        #region その他のイベント
        /// <summary>
        /// traceCheckBoxのチェックが外れた際に実行するコード
        /// </summary>
        private void traceCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The trace log's Enabled flag follows the checkbox on every change. Unchecking also
            // clears the log, so re-enabling it starts from an empty log.
            TraceLog.Instance.Enabled = traceCheckBox.Checked;
            //チェックが外れている時
            if (traceCheckBox.Checked == false)
            {
                //ログをクリア
                TraceLog.Instance.Clear();
            }
        }

        #endregion

        #region CRCTextChangedイベントハンドラ
        /// <summary>
        /// CRCTextChangedイベントハンドラ
        /// </summary>
        private void CRCTextChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region SettingFileNameTextBoxTextChangedイベントハンドラ
        /// <summary>
        /// SettingFileNameTextBoxTextChangedイベントハンドラ
        /// </summary>
        private void SettingFileNameTextBox_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region ステータスバー表示イベント
        /// <summary>
        /// ステータスバー表示イベント
        /// </summary>
        private void ControlMouseEnter(object sender, EventArgs e)
        {
            //メニューから呼ばれて来た
            if (sender is ToolStripMenuItem)
            {
                //メニューバーから
                ToolStripMenuItem cntl = (ToolStripMenuItem)sender;
                // Menu items are matched by Name against the name constants, and each known item
                // puts its hint text into HintLabel. C# case labels must be compile-time
                // constants, so these names are constant strings.
                switch (cntl.Name)
                {
                    case NLicense:
                        HintLabel.Text =
                            StickWriterMessageResources.MLicense;
                        break;
                    case NPrmDownLoad:
                        HintLabel.Text =
                            StickWriterMessageResources.MPrmDownLoad;
                        break;
                    case NHexChecksum:
                        HintLabel.Text =
                            StickWriterMessageResources.MHexChecksum;
                        break;
                    case NHexFileDownload:
                        HintLabel.Text =
                            StickWriterMessageResources.MHexFileDownload;
                        break;
                    case NHexFileUpload:
                        HintLabel.Text =
                            StickWriterMessageResources.MHexFileUpload;
                        break;
                    case NHexFileDelete:
                        HintLabel.Text =
                            StickWriterMessageResources.MHexFileDelete;
                        break;
                    case NSetFileDownload:
                        HintLabel.Text =
                            StickWriterMessageResources.MSetFileDownload;
                        break;
                    case NSetFileUpload:
                        HintLabel.Text =
                            StickWriterMessageResources.MSetFileUpload;
                        break;
                    case NSetFileDelete:
                        HintLabel.Text =
                            StickWriterMessageResources.MSetFileDelete;
                        break;
                    case NExitMenu:
                        HintLabel.Text =
                            StickWriterMessageResources.MExitMenu;
                        break;
                    case NLog:
                        HintLabel.Text =
                            StickWriterMessageResources.MLog;
                        break;
                    case NOption:
                        HintLabel.Text =
                            StickWriterMessageResources.MOption;
                        break;
                    case NFirmwareUpdate:
                        HintLabel.Text =
                            StickWriterMessageResources.MFirmwareUpdate;
                        break;
                    case NBlankCheck:
                        HintLabel.Text =
                            StickWriterMessageResources.MBlankCheckButton;
                        break;
                    case NErase:
                        HintLabel.Text =
                            StickWriterMessageResources.MEraseButton;
                        break;
                    case NProgram:
                        HintLabel.Text =
                            StickWriterMessageResources.MProgramButton;
                        break;
                    case NVerify:
                        HintLabel.Text =
                            StickWriterMessageResources.MVerifyButton;
                        break;
                    case NEpv:
                        HintLabel.Text =
                            StickWriterMessageResources.MEpvButton;
                        break;
                    // NSerialEpv shows the same hint text as NEpv.
                    case NSerialEpv:
                        HintLabel.Text =
                            StickWriterMessageResources.MEpvButton;
                        break;
                    case NRead:
                        HintLabel.Text =
                            StickWriterMessageResources.MRead;
                        break;
                    case NSecurity:
                        HintLabel.Text =
                            StickWriterMessageResources.MSecurityButton;
                        break;
                    case NDeviceChecksum:
                        HintLabel.Text =
                            StickWriterMessageResources.MChecksumButton;
                        break;
                    case NSignature:
                        HintLabel.Text =
                            StickWriterMessageResources.MSignature;
                        break;
                    // The Setup menu item shares its hint with the toolbar Setup button below.
                    case NSetup:
                        HintLabel.Text =
                            StickWriterMessageResources.MSetUpButton;
                        break;
                    case NAbout:
                        HintLabel.Text =
                            StickWriterMessageResources.MAbout;
                        break;
                    // MSecureMode is used as a case label like the other name constants and maps
                    // to the resource of the same name.
                    case MSecureMode:
                        HintLabel.Text =
                            StickWriterMessageResources.MSecureMode;
                        break;
                    // An unmatched menu item name leaves the previous hint showing.
                    default:
                        break;
                }
            }
            else if (sender is ToolStripButton)
            {
                //ボタンから
                ToolStripButton cntl = (ToolStripButton)sender;
                // Toolbar buttons have their own name constants but reuse the hint resources of
                // the matching menu items; for example, NBlankCheckButton and NBlankCheck both
                // show MBlankCheckButton. Senders that are neither menu items nor toolbar buttons
                // change nothing.
                switch (cntl.Name)
                {
                    case NSetUpButton:
                        HintLabel.Text =
                            StickWriterMessageResources.MSetUpButton;
                        break;
                    case NBlankCheckButton:
                        HintLabel.Text =
                            StickWriterMessageResources.MBlankCheckButton;
                        break;
                    case NEraseButton:
                        HintLabel.Text =
                            StickWriterMessageResources.MEraseButton;
                        break;
                    case NProgramButton:
                        HintLabel.Text =
                            StickWriterMessageResources.MProgramButton;
                        break;
                    case NVerifyButton:
                        HintLabel.Text =
                            StickWriterMessageResources.MVerifyButton;
                        break;
                    case NEpvButton:
                        HintLabel.Text =
                            StickWriterMessageResources.MEpvButton;
                        break;
                    case NSecurityButton:
                        HintLabel.Text =
                            StickWriterMessageResources.MSecurityButton;
                        break;
                    case NChecksumButton:
                        HintLabel.Text =
                            StickWriterMessageResources.MChecksumButton;
                        break;
                    // An unmatched button name leaves HintLabel unchanged.
                    default:
                        break;
                }
            }
        }

        #endregion
    }
}
