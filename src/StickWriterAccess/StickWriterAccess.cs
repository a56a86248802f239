/*
 * Drives a USB-attached programmer through one shared instance. A command builds a worker object
 * such as DataReceive, DataSend, CommandResponse or TargetCommand, runs its WorkMethod, and then
 * reads the reply blocks that CommandCallBack leaves in the shared receiveDataList. StartCommand
 * must succeed first, because it fills StickwriterInfo and sets startupCommandSend, which most
 * commands check before talking to the device. Methods taking DoWorkEventArgs serve as
 * BackgroundWorker handlers and report through e.Result. The hex transfer methods start their own
 * worker and finish in completion handlers. Failures go through StickWriterAccessErrProc dialogs,
 * whose ExitFlg decides whether to go on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using Soldevan.StickWriter.HexFileManagement;
using Soldevan.StickWriter.HexFileManagement.HexFileConverter;
using Soldevan.StickWriter.Messaging;
using Soldevan.StickWriter.OrgException;
using Soldevan.StickWriter.Setup;
using Soldevan.StickWriter.Setup.EnumType;
using Soldevan.StickWriter.SettingFileSelect;
using System.Diagnostics;

namespace Soldevan.StickWriter.StickWriterAccess
{
    /// <summary>
    /// スティックライターのコマンドを発行するクラス
    /// </summary>
    public class StickwriterAccess
    {
        /// <summary>HEX情報設定ファイルスロット番号数</summary>
        public static readonly int SET_FILENAME_MAXLEN = 32;

        /// <summary>
        /// Byte size of a complete settings file (16 × 1024 = 16384). Only data of exactly this
        /// size is decoded for its parameter file number, and splitting it with
        /// ByteArrayToByteArrayList gives 32 pages of 512 bytes.
        /// </summary>
        public static readonly int SETTINGFILE_BYNARY_SIZE = 16*1024;

        //product no : Z-923042 (F_STICKWR_VERUP_APLC)
        //ver 2.26
        //↓add↓
        private const string VER_UP_APL_NAME = "SW_VerUp_APL.exe";
        /// <summary>
        /// Passed as the only command-line argument when Initialize launches the update program.
        /// </summary>
        private const string VER_UP_APL_ARG = "1";
        //↑add↑
        //ver 2.26
        /// <summary>
        /// 非同期処理用BackGroundWorker
        /// </summary>
        private BackgroundWorker bgWorker;

        /// <summary>
        /// 受信データを格納するためのリスト
        /// </summary>
        private List<byte[]> receiveDataList;

        /// <summary>
        /// シングルトンパターン用
        /// </summary>
        private static StickwriterAccess instance;

        /// <summary>起動時のコマンド送信フラグ</summary>
        private bool startupCommandSend;

        /// <summary>デフォルト設定ファイル情報変更イベント</summary>
        private event DefaultSettingFileInformationChanged defaultSettingFileChangeEvent;

        /// <summary>プログレスメッセージ変更イベント</summary>
        private event ProgressMessageChanged messageChangeEvent;

        /// <summary>
        /// シングルトン用のアクセッサー
        /// </summary>
        public static StickwriterAccess Instance
        {
            // Creates the object lazily on first access. Initialize opens the device and
            // subscribes MainForm handlers, so MainForm.Instance must be usable by the time this
            // property is first read.
            get
            {
                if (instance == null)
                {
                    instance = new StickwriterAccess();
                    instance.Initialize();
                }
                return instance;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private StickwriterAccess()
        {
            // Stays false until StartCommand receives a normal startup reply. While it is false,
            // most commands return early or fail with StartupNoSendErr.
            this.startupCommandSend = false;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            // Opening the device comes first. When it fails, OldCheck chooses between the update
            // prompt path and a plain InvalidOperationException, and both paths throw, so
            // Initialize never completes without an open device.
            if (Ftdi.Open() != Ftdi.FTStatus.FT_OK)
            {
                if(Ftdi.OldCheck() == Ftdi.FTStatus.FT_OK)
                {
                    // The prompt appears only when OldCheck reports FT_OK. Whatever the user
                    // answers, the ApplicationException with message "StickWriterEnd" is thrown
                    // afterwards, and callers can recognise it by that message.
                    if (System.Windows.Forms.MessageBox.Show(  StickWriterMessageResources.MessageStickWriterVerUp,
                        StickWriterMessageResources.MessageBoxTitleConfirmation,
                        System.Windows.Forms.MessageBoxButtons.OKCancel,
                        System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.OK)
                    {
                        //ver 2.26
                        //↓add↓
                        if (System.IO.File.Exists(VER_UP_APL_NAME))
                        {
                            // Starts the update program and does not wait for it; this process
                            // still throws right afterwards.
                            Process.Start(VER_UP_APL_NAME, VER_UP_APL_ARG);
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(StickWriterMessageResources.StickWriterVerupExeNotFound,
                            StickWriterMessageResources.MessageBoxTitleConfirmation,
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Question);
                        }
                        //↑add↑
                        //ver 2.26
                    }
                    //StickWriter07392.exeが起動しない対策：StartupPage.cs:GetData()と連携
                    throw new ApplicationException("StickWriterEnd");
                }
                else
                {
                    // Reached when neither Open nor OldCheck succeeds, so no update is offered.
                    throw new InvalidOperationException("StickwriterAccess");
                }
            }

            // The list is created here only once; later commands clear it or have it replaced
            // through CommandCallBack.
            if (this.receiveDataList == null)
            {
                this.receiveDataList = new List<byte[]>();
            }
            // Both private events are subscribed here and never unsubscribed in this class, which
            // is why the methods below raise them without a null check.
            this.defaultSettingFileChangeEvent += MainForm.Instance.DefaultSettingFileInformationChangedHandler;
            this.messageChangeEvent += MainForm.Instance.ProgressMessageChangeHandler;
        }

        /// <summary>
        /// コマンドのコールバック用メソッド
        /// </summary>
        /// <param name="result">コマンド結果</param>
        /// <param name="receiveData">受信データ</param>
        public void CommandCallBack(StickwriterResult result, List<byte[]> receiveData)
        {
            // The CallBack passed to most commands; the hex upload methods take one from the
            // caller instead. A null reply empties the existing list, while a non-null reply
            // replaces the field with the caller's list object itself, so later Clear calls act on
            // that same object.
            if (receiveData == null)
            {
                if (this.receiveDataList != null)
                {
                    this.receiveDataList.Clear();
                }
            }
            else
            {
                this.receiveDataList = receiveData;
            }
        }

        /// <summary>
        /// コマンド実行時のdoworkイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackGroundWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            //e.Argumentに処理用スレッド、ヘッダ部、データ部が格納されている
            //この方法ならば経時的に変更が発生するプロパティでもAccress関連のクラスからと大体同じ値を返すことができる
            var dataSend = (WorkThread)e.Argument;
            //進捗メッセージ変更
            messageChangeEvent(dataSend.CommandName + " " + StickWriterMessageResources.ProgressCommandRunning, EventArgs.Empty);
            //コマンド送信メソッドを実行
            dataSend.WorkMethod();

            //結果をevent argに格納
            e.Result = new StickWriterAccessResult(dataSend.ThreadResult, dataSend.ProcResult, dataSend.CommandCode, dataSend.STFlg);
            // Runs on the worker thread. Once WorkMethod returns, e.Result already holds the
            // packed result, and the final progress message depends only on ThreadResult, not on
            // ProcResult.
            if (dataSend.ThreadResult == StickwriterResult.NormalEnd)
            {
                //進捗メッセージ変更
                messageChangeEvent(dataSend.CommandName + " " + StickWriterMessageResources.ProgressCommandCompletion, EventArgs.Empty);

            }
            else
            {
                //進捗メッセージ変更
                messageChangeEvent(dataSend.CommandName + " " + StickWriterMessageResources.ProgressCommandFailure, EventArgs.Empty);
            }
        }

        /// <summary>
        /// ターゲットIC読み込みコマンド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GetStartUpData(object sender, DoWorkEventArgs e)
        {
            // Startup sequence, in order: startup command, parameter file name list, default
            // settings file with its parameter file, then hex slot information. Later steps depend
            // on the startupCommandSend flag and StickwriterInfo values set by earlier ones.
            // e.Result carries a StickwriterResult, and any unexpected exception ends the
            // application from a catch block.
            try
            {
                var proccessName = StickWriterMessageResources.ProgressInitialization;

                StickWriterAccessResult smsResult = this.StartCommand();
                if (StickwriterResult.NormalEnd != smsResult.AccessStickWriterResult)
                {
                    StickWriterAccessErrProc errProc = new StickWriterAccessErrProc(smsResult, startupCommandSend);
                    errProc.resultDialogMsgDisp();
                    // Stops the sequence, because nothing after the startup command can run
                    // without the information it stores.
                    e.Result = smsResult.AccessStickWriterResult;
                    return;
                }

                // Loads the parameter file name list into StickwriterInfo; a failure ends startup
                // with that result.
                smsResult = StickwriterInfo.Instance.PrmFileNameListLoad();
                if (StickwriterResult.NormalEnd != smsResult.AccessStickWriterResult)
                {
                    StickWriterAccessErrProc errProc = new StickWriterAccessErrProc(smsResult);
                    errProc.resultDialogMsgDisp();
                    e.Result = smsResult.AccessStickWriterResult;
                    return;
                }

                // DefaultSetFileNo came from byte 27 of the startup reply. The value 255 means no
                // default file, and GetSettingFileData then returns NormalEnd with an empty array
                // without talking to the device.
                smsResult = this.GetSettingFileData(StickwriterInfo.Instance.DefaultSetFileNo, true);
                if (smsResult.AccessStickWriterResult == StickwriterResult.NormalEnd)
                {
                    //デフォルトの設定ファイルが存在する場合の処理
                    //ターゲットIC読み込みコマンドでデフォルトの設定ファイルが存在しない場合はサイズ0のデータが返ってきている
                    byte[] rtnArray = (byte[])smsResult.ReturnObject;

                    //正常に読み込んだデフォルト設定ファイルデータのサイズ判定
                    if (rtnArray.Length == SETTINGFILE_BYNARY_SIZE)
                    {
                        // Bytes 6 to 9 of the settings file hold the number of the parameter file
                        // it uses, read as a UInt32 in machine byte order. The length check above
                        // guarantees those bytes exist.
                        uint prmNo = BitConverter.ToUInt32(rtnArray, 6);
                        // updateProgress is false, so this lookup does not move the progress bar
                        // during startup.
                        StickWriterAccessResult prmResult = this.GetParameterFileData(prmNo, false);
                        byte[] prmData;
                        if (prmResult.AccessStickWriterResult != StickwriterResult.NormalEnd)
                        {
                            //パラメータファイルを取得するコマンドが失敗した場合

                            StickWriterAccessErrProc prmError = new StickWriterAccessErrProc(prmResult);
                            prmError.resultDialogMsgDisp();

                            e.Result = prmResult.AccessStickWriterResult;
                            return;
                        }

                        // On success GetParameterFileData has also stored this same array in
                        // SetAndPrmData.ParameterFile.
                        prmData = (byte[])prmResult.ReturnObject;


                        //デフォルトの設定ファイル情報が存在する場合、デフォルト設定ファイル情報変更イベントを呼び出す
                        SetupInfo setupInfo = SetupInfoFactroty.Instance.CreateInstance(prmData, rtnArray);
                        // MainForm receives the decoded settings through this event, built by
                        // SetupInfoFactroty from the parameter bytes and the settings bytes.
                        this.defaultSettingFileChangeEvent(setupInfo, EventArgs.Empty);
                    }
                    else
                    {
                        // Any length other than 16384, including the empty array returned for
                        // number 255, counts as no default file. The stored number is reset to 255
                        // so later code sees the same state.
                        StickwriterInfo.Instance.DefaultSetFileNo = 255;
                        //デフォルトの設定ファイルが存在しない場合、デフォルト設定ファイル情報変更イベントをnullで呼び出す
                        this.defaultSettingFileChangeEvent(null, EventArgs.Empty);
                    }
                }
                else
                {
                    //デフォルトの設定ファイルを取得するコマンドが失敗した場合
                    if(StickwriterInfo.Instance.DefaultSetFileNo != 255)
                    {
                        // For a real file number, the failure is reported and the default file is
                        // then erased on the device before ExitFlg is checked. The erase therefore
                        // happens even when the user chooses to exit.
                        StickWriterAccessErrProc smsResult2 = new StickWriterAccessErrProc(smsResult);
                        smsResult2.resultDialogMsgDisp();

                        //デフォルト設定ファイル削除コマンドでデフォルトファイルを削除する
                        this.EraseSettingFile(StickwriterInfo.Instance.DefaultSetFileNo);

                        // ExitFlg true ends startup with the failed result; otherwise the flow
                        // continues as if there were no default file.
                        if (smsResult2.ExitFlg == true)
                        {
                            e.Result = smsResult.AccessStickWriterResult;
                            return;
                        }
                    }
                    // Reached both after an ignored failure and when the number was already 255,
                    // so MainForm is told that no default file is loaded.
                    StickwriterInfo.Instance.DefaultSetFileNo = 255;
                    //デフォルトの設定ファイル情報変更イベントを呼び出す(nullを渡す)
                    this.defaultSettingFileChangeEvent(null, EventArgs.Empty);
                }

                // Hex slot information is read last. A failure the user chooses to ignore becomes
                // NormalEnd, so startup still counts as successful.
                smsResult = this.GetHexFileInformation(false);
                StickwriterResult endResult = smsResult.AccessStickWriterResult;

                if (smsResult.AccessStickWriterResult != StickwriterResult.NormalEnd)
                {
                        StickWriterAccessErrProc smsResult2 = new StickWriterAccessErrProc(smsResult);
                        smsResult2.resultDialogMsgDisp();
                        if (smsResult2.ExitFlg == false)
                        {
                            //データ送信が正常終了していたら
                            endResult = StickwriterResult.NormalEnd;
                        }
                    
                }
                e.Result = endResult;
            }
            catch (TimeoutException)
            {
                // A timeout anywhere in the sequence shows a retry message and ends the
                // application, leaving e.Result unset.
                MessageBox.Show(StickWriterMessageResources.MessageTargetTimeoutRetry, StickWriterMessageResources.MessageBoxTitleWarning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                Application.Exit();
            }
            catch (StickWriterGuiException)
            {
                // StickWriterGuiException is handled as a broken default settings file. Cancel
                // exits at once; OK erases the default file on the device, tells the user to
                // restart, and exits.
                if (MessageBox.Show(StickWriterMessageResources.MessageDefaultSettingFileError, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.Cancel)
                {
                    Application.Exit();
                }
                else
                {
                    EraseSettingFile(StickwriterInfo.Instance.DefaultSetFileNo);

                    MessageBox.Show(StickWriterMessageResources.MessageDefaultSettingfileDeletedAndRestart, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Application.Exit();
                }
            }
            catch (Exception)
            {
                //解析の時にsocketexceptionが発生していたより対応
                MessageBox.Show(StickWriterMessageResources.UnknownError, StickWriterMessageResources.MessageBoxTitleError, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                // Any other exception also ends the application after a generic error message.
                Application.Exit();
            }
        }

        /// <summary>
        /// 設定ファイルダウンロードコマンド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SetSettingFileData(object sender, DoWorkEventArgs e)
        {
            // Only an argument whose exact runtime type is SettingFileDownloadData is accepted; a
            // subclass or any other object yields OtherError.
            if (typeof(SettingFileDownloadData) != e.Argument.GetType())
            {
                e.Result = StickwriterResult.OtherError;
                return;
            }

            var setFileData = (SettingFileDownloadData)e.Argument;
            //設定ファイルダウンロードコマンド実行
            StickWriterAccessResult smsResult = this.SettingFileDownload(setFileData);
            // A failed download that the user chooses to ignore reports NormalEnd but skips
            // everything after it, so MainForm's settings are not refreshed.
            if (smsResult.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                //失敗した場合のダイアログ表示
                StickWriterAccessErrProc errProc = new StickWriterAccessErrProc(smsResult);
                errProc.resultDialogMsgDisp();
                if (errProc.ExitFlg == false)
                {
                    e.Result = StickwriterResult.NormalEnd;
                    return;
                }
                else
                {
                    e.Result = smsResult.AccessStickWriterResult;
                    return;
                }
            }

            // After a successful download, the standalone OK/NG counters are cleared without a
            // progress update and with the result discarded. The startup command is then sent
            // again so StickwriterInfo reflects the device's new state.
            this.ClearStandAloneOkNgCount(false);

            smsResult = this.StartCommand();
            if (smsResult.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                StickWriterAccessErrProc smsResult2 = new StickWriterAccessErrProc(smsResult);
                smsResult2.resultDialogMsgDisp();
                e.Result = smsResult.AccessStickWriterResult;
                return;
            }

            //設定ファイルに含むパラメータファイルNoを取得
            uint prmNo = BitConverter.ToUInt32(setFileData.Data, 6);
            // The parameter file number comes from bytes 6 to 9 of the data just downloaded, not
            // from anything read back from the device.
            smsResult = this.GetParameterFileData(prmNo, false);
            if (smsResult.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                //パラメータファイルを取得するコマンドが失敗した場合

                StickWriterAccessErrProc smsResult2 = new StickWriterAccessErrProc(smsResult);
                smsResult2.resultDialogMsgDisp();

                e.Result = smsResult.AccessStickWriterResult;
                return;
            }

            byte[] prmData;


            prmData = (byte[])smsResult.ReturnObject;

            //デフォルトの設定ファイル情報が存在する場合、デフォルト設定ファイル情報変更イベントを呼び出す
            SetupInfo setupInfo = SetupInfoFactroty.Instance.CreateInstance(prmData, setFileData.Data);
            // MainForm is told about the newly downloaded settings, combining the parameter file
            // read back with the settings bytes that were sent.
            this.defaultSettingFileChangeEvent(setupInfo, EventArgs.Empty);

            // On this path smsResult is the parameter file result, which is NormalEnd here.
            e.Result = smsResult.AccessStickWriterResult;
        }

        /// <summary>
        /// 起動時のコマンド送信
        /// </summary>
        /// <returns>送信結果</returns>
        private StickWriterAccessResult StartCommand()
        {
            // Runs synchronously on the calling thread. The list is cleared first so reply blocks
            // from an earlier command are not parsed as startup data.
            this.receiveDataList.Clear();

            var dataSend = new DataReceive(StickWriterMessageResources.ProgressInitialization,
                    StickwriterCommandCode.StartUp,
                    new CallBack(this.CommandCallBack));


            dataSend.WorkMethod();
            StickWriterAccessResult smsResult = new StickWriterAccessResult(dataSend.ThreadResult,
                dataSend.ProcResult, dataSend.CommandCode, dataSend.STFlg);

            // On failure the StickwriterInfo fields and startupCommandSend keep their previous
            // values.
            if (smsResult.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                return smsResult;
            }

            //情報格納
            StickwriterInfo.Instance.SetFirmVersion(receiveDataList[1][0], receiveDataList[1][1]);
            // Layout of the second reply block: bytes 0–1 firmware version, 2–20 serial number as
            // 19 ASCII characters, 21 registered parameter file number, and 22 license. Bytes
            // 23–24 and 25–26 are the OK and NG counts as UInt16 in machine byte order, and byte
            // 27 is the default settings file number.
            StickwriterInfo.Instance.SerialNo = Encoding.ASCII.GetString(receiveDataList[1], 2, 19);
            StickwriterInfo.Instance.RegisteredParameterFileNo = receiveDataList[1][21];
            StickwriterInfo.Instance.License = receiveDataList[1][22];
            StickwriterInfo.Instance.OKCount = BitConverter.ToUInt16(receiveDataList[1], 23);
            StickwriterInfo.Instance.NGCount = BitConverter.ToUInt16(receiveDataList[1], 25);
            StickwriterInfo.Instance.DefaultSetFileNo = receiveDataList[1][27];
            // The device byte at offset 46 is read only when the block has at least 47 bytes;
            // shorter replies leave Device unchanged.
            if (46 < receiveDataList[1].Length)
            {
                StickwriterInfo.Instance.Device = (Devices)(receiveDataList[1][46]);
            }
            // Set only after every field above is stored; from here on, commands that check this
            // flag may talk to the device.
            this.startupCommandSend = true;

            return smsResult;
        }

        /// <summary>
        /// 設定ファイルアップロードコマンド
        /// </summary>
        /// <param name="settingFileNo">File No.(0～49)</param>
        /// <param name="updateProgress">プログレスバーの進捗更新を行う場合はtrue、行わない場合はfalse</param>
        /// <returns>戻り値(アップロードしようとしたファイルが存在しない場合は空データ)</returns>
        private StickWriterAccessResult GetSettingFileData(int settingFileNo, Boolean updateProgress)
        {
            // Returns one settings file as a byte array in ReturnObject. Every early exit also
            // sets an empty array, so callers can cast ReturnObject without a null check.
            StickWriterAccessResult smsResult = new StickWriterAccessResult((byte)StickwriterCommandCode.GetSettingFileData, false);

            if (this.startupCommandSend == false)
            {
                smsResult.AccessStickWriterResult = StickwriterResult.OtherError;
                smsResult.AccessProcResult = ProcessResult.StartupNoSendErr;
                smsResult.ReturnObject = new byte[0];
                return smsResult;
            }

            // 255 is the no-default-file value: it returns NormalEnd with an empty array and sends
            // nothing. This check must come before the range check, which would otherwise reject
            // 255 as SetFileNoErr.
            if (settingFileNo == 255)
            {
                //デフォルト設定ファイルNo としてセットファイル無しが指示されていた場合
                //ステックライター側との通信を行わずに情報更新
                smsResult.AccessStickWriterResult = StickwriterResult.NormalEnd;
                smsResult.AccessProcResult = ProcessResult.NormalEnd;
                smsResult.ReturnObject = new byte[0];
                return smsResult;
            }

            //セット情報No範囲チェック
            if ((settingFileNo < 0) || (settingFileNo >= 50))
            {
                // Valid numbers are 0 to 49; anything else fails with SetFileNoErr and no device
                // call.
                smsResult.AccessStickWriterResult = StickwriterResult.OtherError;
                smsResult.AccessProcResult = ProcessResult.SetFileNoErr;
                smsResult.ReturnObject = new byte[0];
                return smsResult;
            }

            this.receiveDataList.Clear();

            // The file number is sent as a one-byte option, which any value from 0 to 49 fits.
            DataReceive dataReceive = new DataReceive(StickWriterMessageResources.ProgressSettingFileUpload,
                    StickwriterCommandCode.GetSettingFileData,
                    new CallBack(this.CommandCallBack), updateProgress, new byte[] { (byte)settingFileNo });

            dataReceive.WorkMethod();
            smsResult.AccessStickWriterResult = dataReceive.ThreadResult;
            smsResult.AccessProcResult = dataReceive.ProcResult;
            if (dataReceive.ThreadResult == StickwriterResult.NormalEnd)
            {
                // The reply blocks are joined twice, so SetAndPrmData.SettingFile and ReturnObject
                // are separate arrays with equal contents.
                SetAndPrmData.SettingFile = ByteArrayListToByteArray(this.receiveDataList);

                smsResult.ReturnObject = ByteArrayListToByteArray(this.receiveDataList);
            }
            else
            {
                smsResult.ReturnObject = new byte[0];
            }
            return smsResult;
        }

        /// <summary>
        /// DoWork entry for saving a settings file to disk. e.Argument must be the file number as a
        /// boxed int, and the target path is read from MainForm's save dialog when the worker runs.
        /// </summary>
        public void GetSettingFileData(object sender, DoWorkEventArgs e)
        {
            try
            {
                String filePath = MainForm.Instance.saveFileDialog.FileName;
                var settingFileNo = (int)e.Argument;

                StickWriterAccessResult smsResult = this.GetSettingFileData(settingFileNo, true);


                if (smsResult.AccessStickWriterResult == StickwriterResult.NormalEnd)
                {
                    byte[] data = (byte[])smsResult.ReturnObject;
                    // Writes the bytes exactly as returned, so number 255 produces an empty file.
                    File.WriteAllBytes(filePath, data);
                    e.Result = StickwriterResult.NormalEnd;
                    messageChangeEvent(StickWriterMessageResources.ProgressSettingFileUpload + " " + StickWriterMessageResources.ProgressCommandCompletion, EventArgs.Empty);
                }
                else
                {
                    StickWriterAccessErrProc smsResult2 = new StickWriterAccessErrProc(smsResult);
                    smsResult2.resultDialogMsgDisp();
                    // An error the user chooses to ignore is reported as NormalEnd, but the
                    // progress message still says the upload failed.
                    if (smsResult2.ExitFlg == false)
                    {
                        e.Result = StickwriterResult.NormalEnd;
                    }
                    else
                    {
                        e.Result = smsResult.AccessStickWriterResult;
                    }
                    messageChangeEvent(StickWriterMessageResources.ProgressSettingFileUpload + " " + StickWriterMessageResources.ProgressCommandFailure, EventArgs.Empty);

                }
            }
            catch (Exception ex)
            {
                // e.Result is set before rethrowing. The new exception keeps only the original
                // message, and BackgroundWorker passes it to RunWorkerCompleted as e.Error.
                e.Result = StickwriterResult.OtherError;
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// ファームウェアVUPコマンド送信
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void FirmWareVersionUp(object sender, DoWorkEventArgs e)
        {
            // e.Argument must be a List<byte[]> holding the firmware pages. The cast is outside
            // the try, so a wrong type reaches the worker's error instead of a result.
            List<byte[]> verUpData = (List<byte[]>)e.Argument;

            try
            {
                var datasend = new DataSend(StickWriterMessageResources.ProgressFirmwareUpdate,
                       StickwriterCommandCode.FirmwareVersionUp,
                       new CallBack(this.CommandCallBack),
                       verUpData);

                datasend.WorkMethod();

                //データ通信が成功しているならば、Stickwriterが再起動するのを待つ
                System.Threading.Thread.Sleep(3500);

                // The 3.5-second pause before this line runs whatever the transfer result was,
                // giving the device time to restart before the caller continues.
                var smsResult = new StickWriterAccessResult(datasend.ThreadResult, datasend.ProcResult, datasend.CommandCode, datasend.STFlg);
                e.Result = smsResult;
            }
            catch (TimeoutException)
            {
                // Exceptions become OtherError results with STFlg false: a timeout maps to
                // USBTimeoutErr, and anything else to USBReadErr.
                var smsResult = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.USBTimeoutErr, (byte)StickwriterCommandCode.FirmwareVersionUp, false);
                e.Result = smsResult;
            }
            catch
            {
                var smsResult = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.USBReadErr, (byte)StickwriterCommandCode.FirmwareVersionUp, false);
                e.Result = smsResult;
            }
        }

        /// <summary>
        /// パラメータファイルダウンロードコマンド(Dowork呼び出し用)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ParameterFileDownload(object sender, DoWorkEventArgs e)
        {
            // e.Argument must be a ParameterFileDownloadData; any other type, or null, gives
            // OtherError.
            ParameterFileDownloadData pmData = e.Argument as ParameterFileDownloadData;
            if (pmData == null)
            {
                e.Result = StickwriterResult.OtherError;
                return;
            }
            this.receiveDataList.Clear();

            // The parameter number is sent as the BitConverter bytes of PNo, in machine byte
            // order, together with the file data pages.
            var datasend = new DataSend(StickWriterMessageResources.ProgressParameterFileDownload,
                StickwriterCommandCode.SetParameterFileData,
                new CallBack(this.CommandCallBack), pmData.Data, BitConverter.GetBytes(pmData.PNo));

            datasend.WorkMethod();
            StickWriterAccessResult smsResult = new StickWriterAccessResult(datasend.ThreadResult,
                datasend.ProcResult, datasend.CommandCode, datasend.STFlg);
            if (datasend.ThreadResult == StickwriterResult.NormalEnd)
            {
                // After a successful download, the startup command is repeated so that
                // StickwriterInfo, including the registered parameter file number, matches the
                // device. Its result replaces the download result.
                smsResult = this.StartCommand();

                if (StickwriterResult.NormalEnd != smsResult.AccessStickWriterResult)
                {
                    StickWriterAccessErrProc smsResult2 = new StickWriterAccessErrProc(smsResult);
                    smsResult2.resultDialogMsgDisp();
                }
            }
            else
            {
                StickWriterAccessErrProc smsResult2 = new StickWriterAccessErrProc(smsResult);
                smsResult2.resultDialogMsgDisp();
            }

            // e.Result holds only the StickwriterResult, not the full access result.
            e.Result = smsResult.AccessStickWriterResult;
        }

        /// <summary>
        /// パラメータファイル名称一覧情報アップロード
        /// </summary>
        /// <param name="updateProgress">プログレスバーの進捗更新を行うならtrue、行わないならfalse</param>
        /// <returns>実行結果</returns>
        public StickWriterAccessResult GetParameterFileNameList(Boolean updateProgress)
        {
            // Each reply block is a 4-byte number followed by an ASCII name ending at the first
            // zero byte. The result is a dictionary from number to name.
            Dictionary<UInt32, String> nameList = new Dictionary<uint, string>();

            // Both a missing startup command and a missing list give OtherError with OtherErr,
            // and ReturnObject stays unset.
            if (this.startupCommandSend == false || this.receiveDataList == null)
            {
                return new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.OtherErr, (byte)StickwriterCommandCode.GetParameterFileNameList, false);
            }

            this.receiveDataList.Clear();

            var dataReceive = new DataReceive(StickWriterMessageResources.ProgressParameterFileNameListUpLoad,
                    StickwriterCommandCode.GetParameterFileNameList,
                    new CallBack(this.CommandCallBack), updateProgress);

            dataReceive.WorkMethod();
            //コマンドの成否判定と結果格納
            StickWriterAccessResult smsResult = new StickWriterAccessResult(dataReceive.ThreadResult,
                dataReceive.ProcResult, dataReceive.CommandCode, dataReceive.STFlg);

            // A failed command still leaves an empty dictionary in ReturnObject.
            if (dataReceive.ThreadResult == StickwriterResult.NormalEnd)
            {
                foreach (byte[] element in this.receiveDataList)
                {
                    // Bytes 0–3 are the parameter file number in machine byte order.
                    uint num = BitConverter.ToUInt32(element, 0);

                    // The search starts at index 4, so a zero byte inside the number does not cut
                    // the name short. For the block 01 00 00 00 41 42 00, the number is 1 and the
                    // name is the two bytes at indexes 4–5.
                    int zeroPos = Array.FindIndex(element, 4, b => b == 0);
                    string file = Encoding.ASCII.GetString(element, 4, zeroPos - 4);
                    // Dictionary.Add throws on a repeated number, which would leave this method by
                    // exception.
                    nameList.Add(num, file);
                }
            }

            smsResult.ReturnObject = nameList;
            return smsResult;
        }

        /// <summary>
        /// デフォルト設定ファイルNoセットコマンド
        /// </summary>
        /// <param name="settingFileNo">セット情報ファイルNo　0～49</param>
        /// <returns>結果</returns>
        public StickwriterResult SetDefaultSettingFileNo(int settingFileNo)
        {
            // Throws ArgumentOutOfRangeException for numbers outside 0–49, so 255 cannot be set
            // through this method. Unlike most commands here, it sends without checking
            // startupCommandSend.
            if ((settingFileNo < 0) || (settingFileNo >= 50))
            {
                throw new ArgumentOutOfRangeException();
            }

            this.receiveDataList.Clear();

            var dataSend = new CommandResponse(StickWriterMessageResources.ProgressSetDefaultSettingFile,
                StickwriterCommandCode.SetDefaultSettingFileNo,
                new CallBack(this.CommandCallBack),
                new byte[] { (byte)settingFileNo });

            dataSend.WorkMethod();

            // Only ThreadResult is returned; ProcResult and STFlg are dropped.
            return dataSend.ThreadResult;
        }

        /// <summary>
        /// 設定ファイル削除コマンド
        /// </summary>
        /// <param name="settingFileNo">セット情報ファイルNo　0～49</param>
        /// <returns>結果</returns>
        public StickWriterAccessResult EraseSettingFile(int settingFileNo)
        {
            // Same 0–49 rule as SetDefaultSettingFileNo: out-of-range numbers, including 255,
            // throw before anything is sent.
            if ((settingFileNo < 0) || (settingFileNo >= 50))
            {
                throw new ArgumentOutOfRangeException();
            }

            this.receiveDataList.Clear();
            var datasend = new CommandResponse(StickWriterMessageResources.ProgressSettingFileDelete,
                StickwriterCommandCode.EraseSettingFile,
                new CallBack(this.CommandCallBack),
                new byte[] { (byte)settingFileNo });

            datasend.WorkMethod();

            // Returns the full access result, so callers can inspect ProcResult and STFlg as well
            // as the overall result.
            StickWriterAccessResult smsResult = new StickWriterAccessResult(datasend.ThreadResult, datasend.ProcResult, datasend.CommandCode, datasend.STFlg);

            return smsResult;
        }

        /// <summary>
        /// 設定ファイル情報名称一覧アップロード
        /// </summary>
        /// <param name="progressUpdate">プログレスバーの進捗更新を実行するならばtrue、実行しないならfalse</param>
        /// <returns>実行結果</returns>
        public StickWriterAccessResult GetSettingFileNameList(bool progressUpdate)
        {
            // Returns a list of name pairs in ReturnObject, one per reply block, and an empty list
            // on every failure path.
            if (this.startupCommandSend == false)
            {
                return new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.StartupNoSendErr, new List<KeyValuePair<string, string>>(), (byte)StickwriterCommandCode.GetSettingFileName, false);
            }

            this.receiveDataList.Clear();

            // In this DataReceive call the progress flag comes before the callback, the reverse of
            // the other DataReceive calls.
            var dataReceive = new DataReceive(StickWriterMessageResources.ProgressReadSettingFileList,
                    StickwriterCommandCode.GetSettingFileName,
                    progressUpdate, new CallBack(this.CommandCallBack));

            dataReceive.WorkMethod();

            //コマンドの成否判定と結果格納
            StickWriterAccessResult stickWriterAccessResult = new StickWriterAccessResult(dataReceive.ThreadResult,
                dataReceive.ProcResult, dataReceive.CommandCode, dataReceive.STFlg);


            if (dataReceive.ThreadResult == StickwriterResult.NormalEnd)
            {
                List<KeyValuePair<string, string>> nameList = new List<KeyValuePair<string, string>>();

                for (int i = 0; i < this.receiveDataList.Count; i++)
                {
                    // Each block holds a Shift_JIS name in bytes 1–32 and an ASCII name in bytes
                    // 33–64, each ending at its first zero byte or at the 32-byte cap; byte 0 is
                    // not read. A zero at index 10 gives a 9-byte first name, while a zero found
                    // at 40 is clamped to 33, giving all 32 bytes.
                    int zeroPos = Array.FindIndex(this.receiveDataList[i], 1, b => b == 0);
                    if (zeroPos > SET_FILENAME_MAXLEN + 1)
                    {
                        zeroPos = SET_FILENAME_MAXLEN + 1;
                    }

                    // Encoding.GetEncoding throws if the runtime does not provide Shift_JIS.
                    Encoding enc = Encoding.GetEncoding("Shift_JIS");
                    string name1 = enc.GetString(this.receiveDataList[i], 1, zeroPos - 1);

                    // The second search starts at 33 and is capped at 33 + 32 = 65, so the second
                    // name is at most 32 bytes.
                    zeroPos = Array.FindIndex(this.receiveDataList[i], 33, b => b == 0);
                    if (zeroPos > SET_FILENAME_MAXLEN + 33)
                    {
                        zeroPos = SET_FILENAME_MAXLEN + 33;
                    }

                    string name2 = Encoding.ASCII.GetString(this.receiveDataList[i], 33, zeroPos - 33);
                    // List positions follow reply order. GetSettingFileDataAndUseParameterFileData
                    // indexes this list by settings file number and treats an empty first name as
                    // no file.
                    nameList.Add(new KeyValuePair<string, string>(name1, name2));
                }

                stickWriterAccessResult.ReturnObject = nameList;
                return stickWriterAccessResult;
            }

            stickWriterAccessResult.ReturnObject = new List<KeyValuePair<string, string>>();

            return stickWriterAccessResult;
        }

        /// <summary>
        /// デフォルト設定ファイルＮｏ取得コマンド
        /// </summary>
        /// <returns>デフォルト設定ファイルNo STFLgを取得できないので注意</returns>
        public int GetDefaultSettingFileNo()
        {
            // Returns 0 both before startup and when the command fails, so 0 by itself does not
            // distinguish a failure from settings file 0.
            if (this.startupCommandSend == false)
            {
                return 0;
            }

            this.receiveDataList.Clear();

            var dataSend = new CommandResponse(StickWriterMessageResources.ProgressReadDefaultSettingFile,
                StickwriterCommandCode.GetDefaultSettingFileNo,
                new CallBack(this.CommandCallBack));

            dataSend.WorkMethod();

            int ret;
            if (dataSend.ThreadResult == StickwriterResult.NormalEnd)
            {
                // The number is the first byte of the first reply block.
                ret = receiveDataList[0][0];
            }
            else
            {
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// 設定ファイルダウンロードコマンド
        /// </summary>
        /// <param name="sfData">データ部(設定ファイル）と設定ファイル番号を入れたクラス</param>
        /// <returns>結果</returns>
        private StickWriterAccessResult SettingFileDownload(SettingFileDownloadData sfData)
        {
            // Private helper for SetSettingFileData that sends the data in 512-byte pages with the
            // file number as a one-byte option. This method does not set ReturnObject.
            StickWriterAccessResult smsResult = new StickWriterAccessResult((byte)StickwriterCommandCode.SetSettingFileData, false);

            if (this.startupCommandSend == false)
            {
                smsResult.AccessStickWriterResult = StickwriterResult.OtherError;
                smsResult.AccessProcResult = ProcessResult.StartupNoSendErr;
                return smsResult;
            }

            var dataSend = new DataSend(StickWriterMessageResources.ProgressSettingFileDownload,
                StickwriterCommandCode.SetSettingFileData,
                new CallBack(this.CommandCallBack),
                ByteArrayToByteArrayList(sfData.Data), new byte[] { (byte)sfData.No });
            // sfData.Data must be a multiple of 512 bytes, or the paging helper throws before
            // anything is sent.
            dataSend.WorkMethod();

            smsResult.AccessStickWriterResult = dataSend.ThreadResult;
            smsResult.AccessProcResult = dataSend.ProcResult;
            return smsResult;
        }


        /// <summary>
        /// HEX情報アップロード
        /// </summary>
        /// <param name="updateProgress">プログレスバーの進捗更新を実行するならばtrue、しないならfalse</param>
        /// <returns>結果</returns>
        public StickWriterAccessResult GetHexFileInformation(Boolean updateProgress)
        {
            // Reads the stored name, timestamp and size of each of the four hex slots (0–3) into
            // HexFileManager, with one GetHexFileName command per slot.
            HexFileManager hexManager = HexFileManager.Instance;
            {
                if (startupCommandSend == false)
                {
                    return new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.StartupNoSendErr, (byte)StickwriterCommandCode.GetHexFileName, false);
                }

                string commonFile;
                DateTime recordedData;
                uint hexFileSize;
                // isUSB records that a failure has already been stored, so smsResult keeps only
                // the first failing slot's result. If no slot fails, it keeps whatever the
                // two-argument constructor set.
                bool isUSB = false;                StickWriterAccessResult smsResult = new StickWriterAccessResult((byte)StickwriterCommandCode.GetHexFileName, false);

                for (int i = 0; i < 4; i++)
                {
                    if (null == this.receiveDataList)
                    {
                        return new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.OtherErr, (byte)StickwriterCommandCode.GetHexFileName, false);
                    }
                    this.receiveDataList.Clear();

                    var dataReceive = new DataReceive(StickWriterMessageResources.ProgressHexFileInfomationUpload,
                        StickwriterCommandCode.GetHexFileName,
                        new CallBack(this.CommandCallBack), updateProgress, new byte[] { (byte)i });

                    dataReceive.WorkMethod();

                    //初回の戻り値のみ格納 USB系のエラーはここで戻る
                    if (dataReceive.ThreadResult != StickwriterResult.NormalEnd && !isUSB)
                    {
                        isUSB = true;
                        smsResult.AccessStickWriterResult = dataReceive.ThreadResult;
                        smsResult.AccessProcResult = dataReceive.ProcResult;
                        // A USB read, write or timeout error stops the loop at once; other
                        // failures are recorded and the remaining slots are still queried.
                        if ((dataReceive.ThreadResult == StickwriterResult.OtherError) &&
                            ((dataReceive.ProcResult == ProcessResult.USBReadErr) ||
                            (dataReceive.ProcResult == ProcessResult.USBWriteErr) ||
                            (dataReceive.ProcResult == ProcessResult.USBTimeoutErr)))
                        {
                            return smsResult;
                        }
                    }

                    try
                    {
                        // Block 0 is the ASCII name up to its first zero. Block 1 starts with a
                        // 14-character yyyyMMddHHmmss timestamp, followed by the file size as a
                        // UInt32 at offset 14. A missing zero, a short or missing block, or a bad
                        // timestamp throws and falls to the catch.
                        int zeroPos = Array.FindIndex(receiveDataList[0], b => b == 0);
                        commonFile = Encoding.ASCII.GetString(this.receiveDataList[0], 0, zeroPos);
                        recordedData = DateTime.ParseExact(Encoding.ASCII.GetString(receiveDataList[1], 0, 14),
                            "yyyyMMddHHmmss", System.Globalization.DateTimeFormatInfo.InvariantInfo,
                            System.Globalization.DateTimeStyles.None);

                        hexFileSize = BitConverter.ToUInt32(receiveDataList[1], 14);
                        // The loop index 0–3 is cast through byte to HexFileSaveSlotNo, so slot
                        // values line up with these indexes.
                        hexManager.SetHexInfo((HexFileSaveSlotNo)(byte)i, commonFile, recordedData, hexFileSize);
                    }
                    catch
                    {
                        // A slot that cannot be parsed is recorded through the overload that takes
                        // only the slot number.
                        hexManager.SetHexInfo((HexFileSaveSlotNo)(byte)i);
                    }
                }

                return smsResult;
            }
        }

        /// <summary>
        /// HEXファイルダウンロードコマンド実行
        /// </summary>
        /// <param name="slotNo">保存スロットNo</param>
        /// <param name="hexFileDownloadData">書き込みたいHEXファイルの全データ</param>
        public void HexFileDownload(HexFileSaveSlotNo slotNo, List<byte[]> hexFileDownloadData)
        { 
            // Returns silently before startup. Otherwise the transfer runs on a new
            // BackgroundWorker and this call returns at once, with the follow-up done in
            // HexFileDownloadCompleted.
            if (!this.startupCommandSend)
            {
                return;
            }

            // bgWorker is replaced on each call, so the field refers only to the latest transfer;
            // earlier workers keep running with their own handlers.
            this.bgWorker = new BackgroundWorker();

            // DataSendNoWait carries the pages and the slot number as a one-byte option.
            // BackGroundWorkerDoWork runs it and wraps the outcome in a StickWriterAccessResult.
            var dataSend = new DataSendNoWait(StickWriterMessageResources.ProgressHexFileDownload,
                StickwriterCommandCode.SetHexFileData,
                new CallBack(this.CommandCallBack),
                hexFileDownloadData,
                new byte[] { (byte)slotNo });

            this.bgWorker.DoWork += new DoWorkEventHandler(BackGroundWorkerDoWork);
            this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(HexFileDownloadCompleted);

            this.bgWorker.RunWorkerAsync(dataSend);
        }

        /// <summary>
        /// HEXファイルダウンロード(非同期実行)の完了時処理
        /// </summary>
        /// <param name="sender">イベント送り主</param>
        /// <param name="e">非同期処理に関係したデータ</param>
        private void HexFileDownloadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Result is the StickWriterAccessResult set in BackGroundWorkerDoWork; if DoWork
            // threw instead, reading e.Result throws.
            var result = (StickWriterAccessResult)e.Result;
            if (result.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                //続行可否を確認する
                StickWriterAccessErrProc smsResult2 = new StickWriterAccessErrProc(result);
                smsResult2.resultDialogMsgDisp();

                if (smsResult2.ExitFlg == true)
                {
                    Application.Exit();
                    return;
                }
            }

            //HEXファイル情報更新
            var downloadResult = this.GetHexFileInformation(false);

            // Slot information is read back even after an ignored transfer failure, so
            // HexFileManager matches what the device actually holds.
            if (downloadResult.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                //エラーダイアログの表示

                StickWriterAccessErrProc smsResult2 = new StickWriterAccessErrProc(downloadResult);
                smsResult2.resultDialogMsgDisp();

                if (smsResult2.ExitFlg == true)
                {
                    Application.Exit();
                    return;
                }
            }

            //update
            MainForm.Instance.ButtonEnable(true);
            // The configuration area is refreshed in "view" mode after the buttons are enabled,
            // and only on paths where no exit was chosen.
            MainForm.Instance.UpdateConfigArea("view");
        }

        /// <summary>
        /// HEXファイルアップロードコマンド（ページ単位）
        /// </summary>
        /// <param name="no">保存スロットNo</param>
        /// <param name="address">転送するアドレス</param>
        /// <param name="callBack">コールバックメソッド</param>
        public void HexFileUploadPage(byte no, uint address, CallBack callBack)
        {
            // The option is five bytes: the slot byte, then the address as four BitConverter
            // bytes. On a little-endian machine, slot 2 with address 0x100 gives 02 00 01 00 00.
            if (!this.startupCommandSend)
            {
                return;
            }
            List<byte> options = new List<byte>();
            options.Add(no);
            options.AddRange(BitConverter.GetBytes(address));

            this.receiveDataList.Clear();

            // The caller's callBack receives the page data; this class's completion handler acts
            // only on failure.
            this.bgWorker = new BackgroundWorker();

            var dataRecieve = new DataReceive(StickWriterMessageResources.ProgressHexFileUploadPage,
                StickwriterCommandCode.HexUploadPage,
                callBack,
                options.ToArray());

            this.bgWorker.DoWork += new DoWorkEventHandler(BackGroundWorkerDoWork);
            this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(HexFileUploadPageCompleted);

            this.bgWorker.RunWorkerAsync(dataRecieve);
        }

        /// <summary>
        /// HEXファイルアップロード(ページ単位)(非同期実行)の完了時処理
        /// </summary>
        /// <param name="sender">イベント送り主</param>
        /// <param name="e">非同期処理に関係したデータ</param>
        private void HexFileUploadPageCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On success nothing happens here, because the data already went to the callback given
            // to HexFileUploadPage. On failure, MainForm's page callback is called with the failed
            // result and a null block list.
            StickWriterAccessResult smsResult = (StickWriterAccessResult)e.Result;

            //データアップロード
            if (smsResult.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                StickWriterAccessErrProc smsResult2 = new StickWriterAccessErrProc((StickWriterAccessResult)e.Result);
                smsResult2.resultDialogMsgDisp();

                MainForm.Instance.hexFileUploadPageCallback(smsResult.AccessStickWriterResult, null);

            }
        }

        /// <summary>
        /// HEXファイルアップロードコマンド
        /// </summary>
        /// <param name="no">設定ファイルスロットNo 0～3</param>
        /// <param name="callBack">コールバックメソッド</param>
        public void HexFileUpload(int no, CallBack callBack)
        {
            // The slot number is sent as one byte. Like the page variant, this needs startup to
            // have run and returns silently otherwise.
            if (this.startupCommandSend == false)
            {
                return;
            }

            byte[] sendData = new byte[1];
            sendData[0] = (byte)no;

            this.receiveDataList.Clear();

            // The whole-file reply goes to the caller's callBack; HexFileUploadCompleted only
            // handles errors and re-enables MainForm's buttons.
            this.bgWorker = new BackgroundWorker();
            var dataRecieve = new DataReceive(StickWriterMessageResources.ProgressHexFileUpload,
                StickwriterCommandCode.GetHexFileData,
                callBack,
                sendData);

            this.bgWorker.DoWork += new DoWorkEventHandler(this.BackGroundWorkerDoWork);
            this.bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.HexFileUploadCompleted);

            this.bgWorker.RunWorkerAsync(dataRecieve);
        }

        /// <summary>
        /// HEXファイルアップロード(非同期実行)の完了時処理
        /// </summary>
        /// <param name="sender">イベント送り主</param>
        /// <param name="e">非同期処理に関係したデータ</param>
        private void HexFileUploadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Buttons are re-enabled both on success and after an ignored failure.
            var result = (StickWriterAccessResult)e.Result;
            if (result.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                //続行可否を確認する
                StickWriterAccessErrProc smsResult2 = new StickWriterAccessErrProc(result);
                smsResult2.resultDialogMsgDisp();

                //終了フラグが立っていたら終了
                if (smsResult2.ExitFlg == true)
                {
                    Application.Exit();
                    return;
                }

            }

            MainForm.Instance.ButtonEnable(true);
        }

        /// <summary>
        /// 
        /// この関数を呼び出すと成功不成功（不完全か）に関わらずHexFileDataは初期化される。
        /// </summary> 
        /// <param name="slotNo">削除を行うセット情報を登録している保存スロット0～3</param>
        public void EraseHexFile(HexFileSaveSlotNo slotNo)
        {
            // The command's result is neither returned nor checked, and nothing is sent before
            // startup.
            if (this.startupCommandSend == false)
            {
                return;
            }

            this.receiveDataList.Clear();

            var dataSend = new CommandResponse(StickWriterMessageResources.ProgressEraseHexFile,
                StickwriterCommandCode.EraseHexFile,
                new CallBack(this.CommandCallBack),
                new byte[] { (byte)slotNo });

            dataSend.WorkMethod();
        }

        /// <summary>
        /// 非同期実行用
        /// </summary>
        /// <param name="sender">ボタン</param>
        /// <param name="e"><see cref="HexFileSaveSlotNo"/>引数渡し</param>
        public void GetHexFileChecksum(object sender, DoWorkEventArgs e)
        {
            // When startup has not run, this returns with e.Result unset, so the completion
            // handler sees null.
            if (this.startupCommandSend == false)
            {
                return;
            }
            // e.Argument must be a boxed HexFileSaveSlotNo.
            HexFileSaveSlotNo slotNo = (HexFileSaveSlotNo)e.Argument;
            this.receiveDataList.Clear();

            // All three sums start at 0. Unknown manufacturers, read errors and ignored command
            // failures below leave them at 0 instead of stopping.
            UInt32 programCheckSum = 0;
            UInt32 dataCheckSum = 0;
            UInt32 userBootCheckSum = 0;

            var dataSend = new CommandResponse(StickWriterMessageResources.ProgressHexCheckSumCommand,
               StickwriterCommandCode.CalcHexFileChecksum,
               new CallBack(this.CommandCallBack),
               new byte[] { (byte)slotNo });

            dataSend.WorkMethod();
            StickWriterAccessResult smsResult = new StickWriterAccessResult(dataSend.ThreadResult, dataSend.ProcResult, dataSend.CommandCode, dataSend.STFlg);

            if (dataSend.ThreadResult == StickwriterResult.NormalEnd)
            {
                try
                {
                    // Only the first 12 bytes of the reply are used: three 4-byte fields at
                    // offsets 0, 4 and 8, with the 16-bit readings at offsets 2, 6 and 10. A
                    // shorter reply makes Array.Copy throw, which the catch turns into zero sums.
                    byte[] trimArray = new byte[12];

                    Array.Copy(receiveDataList[0], 0, trimArray, 0, trimArray.Length);

                    // The branch depends on the manufacturer currently selected in MainForm, not
                    // on anything in the reply.
                    ManufactureType maker = MainForm.Instance.GetManufacture();

                    if (maker == ManufactureType.Calvilor)
                    {
                        //流れ図分岐
                        FlowType hitoType = MainForm.Instance.GetFlowType();
                        if (hitoType == FlowType.FlowE)
                        {
                            // Reversing bytes 0–3 before BitConverter reads the field high byte
                            // first on a little-endian machine: 12 34 56 78 becomes 78 56 34 12
                            // and reads as 0x12345678. This flow reports only a program sum.
                            Array.Reverse(trimArray, 0, 4);
                            programCheckSum = BitConverter.ToUInt32(trimArray, 0);
                            dataCheckSum = 0;
                            userBootCheckSum = 0;
                        }
                        else if (hitoType == FlowType.FlowF)
                        {
                            // Only bytes 2–3 are swapped, so the program sum is read high byte
                            // first, while the data sum at offset 6 is read in machine order.
                            Array.Reverse(trimArray, 2, 2);
                            programCheckSum = BitConverter.ToUInt16(trimArray, 2);

                            //データメモリのサイズが0なら計算しない
                            if (MainForm.Instance.GetDataMemSize() > 0)
                            {
                                dataCheckSum = BitConverter.ToUInt16(trimArray, 6);
                            }
                            else
                            {
                                dataCheckSum = 0;
                            }
                            userBootCheckSum = 0;
                        }
                        else
                        {
                            // Any other flow type reads the program sum the same way as FlowF but
                            // reports no data sum.
                            Array.Reverse(trimArray, 2, 2);
                            programCheckSum = BitConverter.ToUInt16(trimArray, 2);
                            dataCheckSum = 0;
                            userBootCheckSum = 0;
                        }
                    }
                    else if (maker == ManufactureType.RenesasR8C || maker == ManufactureType.RenesasR32C)
                    {

                        //プログラムメモリのサイズが0なら計算しない
                        if (MainForm.Instance.GetProgramMemSize() > 0)
                        {
                            // This branch reads three 16-bit sums at offsets 2, 6 and 10 without
                            // swapping, each only when MainForm reports a non-zero memory size for
                            // that area.
                            programCheckSum = BitConverter.ToUInt16(trimArray, 2);
                        }
                        else
                        {
                            programCheckSum = 0;
                        }

                        //データメモリのサイズが0なら計算しない
                        if (MainForm.Instance.GetDataMemSize() > 0)
                        {
                            dataCheckSum = BitConverter.ToUInt16(trimArray, 6);
                        }
                        else
                        {
                            dataCheckSum = 0;
                        }

                        //ユーザーブートメモリのサイズが0なら計算しない
                        if (MainForm.Instance.GetBootMemSize() > 0)
                        {
                            userBootCheckSum = BitConverter.ToUInt16(trimArray, 10);
                        }
                        else
                        {
                            userBootCheckSum = 0;
                        }

                    }
                    else if (maker == ManufactureType.RenesasGenericBoot || maker == ManufactureType.RenesasGenericBootMode2)
                    {

                        //プログラムメモリのサイズが0なら計算しない
                        if (MainForm.Instance.GetProgramMemSize() > 0)
                        {
                            // This branch reads full 32-bit sums at offsets 0, 4 and 8 in machine
                            // byte order, again gated by the memory sizes.
                            programCheckSum = BitConverter.ToUInt32(trimArray, 0);
                        }
                        else
                        {
                            programCheckSum = 0;
                        }

                        //データメモリのサイズが0なら計算しない
                        if (MainForm.Instance.GetDataMemSize() > 0)
                        {
                            dataCheckSum = BitConverter.ToUInt32(trimArray, 4);
                        }
                        else
                        {
                            dataCheckSum = 0;
                        }

                        //ユーザーブートメモリのサイズが0なら計算しない
                        if (MainForm.Instance.GetBootMemSize() > 0)
                        {
                            userBootCheckSum = BitConverter.ToUInt32(trimArray, 8);
                        }
                        else
                        {
                            userBootCheckSum = 0;
                        }
                    }
                    else
                    {
                        // Manufacturers not matched above report zero for all three sums.
                        programCheckSum = 0;
                        dataCheckSum = 0;
                        userBootCheckSum = 0;
                    }
                }
                catch
                {
                    // Any exception while reading the reply leaves all three sums at zero.
                    programCheckSum = 0;
                    dataCheckSum = 0;
                    userBootCheckSum = 0;
                }
            }
            else
            {
                //失敗した場合のダイアログ表示
                StickWriterAccessErrProc smsResult2 = new StickWriterAccessErrProc(smsResult);
                smsResult2.resultDialogMsgDisp();
                // When exit is chosen, the application is closed and e.Result stays unset.
                if (smsResult2.ExitFlg == true)
                {
                    Application.Exit();
                    return;
                }
                else
                {
                    programCheckSum = 0;
                    dataCheckSum = 0;
                    userBootCheckSum = 0;
                }
            }

            HexFileChecksumValue snapChecksum;
            // For a real slot, the file is read back from the device and checksummed locally. An
            // empty read-back ends with e.Result null, so the completion handler must handle null.
            if (slotNo != HexFileSaveSlotNo.None)
            {
                //SWがのイレーズ状態ならば...
                byte[] cksumData = this.hexFileUpload(slotNo);
                if (cksumData.Length == 0)
                {
                    e.Result = null;
                    return;
                }
                //HEXデータをセットしてチェックサムを計算
                snapChecksum = HexFileManager.Instance.FP4CheckSum(cksumData);
            }
            else
            {
                // Slot None skips the read-back and starts from a zero value with eight-digit zero
                // strings.
                snapChecksum = new HexFileChecksumValue(0, "00000000", "00000000");
            }

            //スティックライターのメモリはRenesasR8Ｃ
            if (MainForm.Instance.GetManufacture() == ManufactureType.Calvilor
                || MainForm.Instance.GetManufacture() == ManufactureType.RenesasR8C
                 || MainForm.Instance.GetManufacture() == ManufactureType.RenesasR32C)
            {
                //HEXファイルチェックサムコマンドの戻り値とHEXファイルチェックサム計算で計算したチェックサムを文字列化
                snapChecksum.ProgramChecksum = programCheckSum.ToString("X4");
                // For these three manufacturer values, the device sums are shown with at least
                // four hex digits, so 0x1A2 becomes 01A2. X4 is only a minimum width, so a larger
                // 32-bit value such as the FlowE program sum prints all its digits.
                snapChecksum.DataChecksum = dataCheckSum.ToString("X4");
                snapChecksum.UserBootChecksum = userBootCheckSum.ToString("X4");
            }
            else
            {
                //HEXファイルチェックサムコマンドの戻り値とHEXファイルチェックサム計算で計算したチェックサムを文字列化
                snapChecksum.ProgramChecksum = programCheckSum.ToString("X8");
                // Other manufacturers use eight digits, so 0x1A2 becomes 000001A2. Only the three
                // device sums are overwritten; any other value computed by FP4CheckSum, or the
                // zero default, is kept.
                snapChecksum.DataChecksum = dataCheckSum.ToString("X8");
                snapChecksum.UserBootChecksum = userBootCheckSum.ToString("X8");
            }

            e.Result = snapChecksum;
        }

        /// <summary>
        /// HEXファイルアップロードコマンド実行(ChecksumCalcボタンの場合は消去してもOK)
        /// </summary>
        /// <param name="slotNo">スロット番号</param>
        /// <returns>HEXファイルデータ</returns>
        private byte[] hexFileUpload(HexFileSaveSlotNo slotNo)
        {
            // Synchronous read-back of a whole slot, used by GetHexFileChecksum. It returns an
            // empty array on any failure, and also closes the application when exit is chosen.
            this.receiveDataList.Clear();

            if (this.startupCommandSend == false)
            {
                return new byte[0];
            }

            var dataRecieve = new DataReceive(StickWriterMessageResources.ProgressHexFileUpload,
                    StickwriterCommandCode.GetHexFileData,
                    new CallBack(this.CommandCallBack),
                    new byte[] { (byte)slotNo });

            dataRecieve.WorkMethod();
            StickWriterAccessResult sarResult = new StickWriterAccessResult(dataRecieve.ThreadResult,
                dataRecieve.ProcResult, dataRecieve.CommandCode, dataRecieve.STFlg);

            if (sarResult.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                //失敗した場合のダイアログ表示
                StickWriterAccessErrProc sarError = new StickWriterAccessErrProc(sarResult);
                sarError.resultDialogMsgDisp();
                if (sarError.ExitFlg == true)
                {
                    Application.Exit();
                    return new byte[0];
                }

                // After an ignored failure, the progress area reports the upload as failed.
                this.messageChangeEvent(StickWriterMessageResources.ProgressHexFileUpload + " " + StickWriterMessageResources.ProgressCommandFailure, EventArgs.Empty);

                return new byte[0];
            }

            //リクエスト送信した時点でBigEndianになってしまったので、戻り値を入れ替える処理を行わない

            this.receiveDataList.RemoveAt(0);
            // The first two reply blocks are dropped by two RemoveAt(0) calls, and only the
            // remaining blocks are joined into the returned data.
            this.receiveDataList.RemoveAt(0);
            var full2 = ByteArrayListToByteArray(this.receiveDataList);
            // The returned array is a fresh copy of the joined data with the same length.
            var full3 = new byte[full2.Length];
            Array.Copy(full2, 0, full3, 0, full3.Length);
            return full3;
        }

        /// <summary>
        /// OK/NGカウント値クリア
        /// </summary>
        /// <param name="progressUpdate">進捗更新の有無</param>
        public void ClearStandAloneOkNgCount(Boolean progressUpdate)
        {
            // Clears the OK/NG counters on the device without returning the result, and sends
            // nothing before startup. StickwriterInfo's counts are refreshed only by a later
            // StartCommand, as SetSettingFileData does.
            if (this.startupCommandSend == false)
            {
                return;
            }

            this.receiveDataList.Clear();

            var dataSend = new CommandResponse(StickWriterMessageResources.ProgressLogOkNgCountClear,
                StickwriterCommandCode.ClearOkNgCount,
                progressUpdate,
                new CallBack(this.CommandCallBack));

            dataSend.WorkMethod();
        }

        /// <summary>
        /// スタンドアローン用判別ログ読み出し
        /// </summary>
        public void GetNgLog(object sender, DoWorkEventArgs e)
        {
            // Returns with e.Result unset before startup. Otherwise e.Result is an access result
            // whose ReturnObject is a List<UInt16>, empty when the command fails.
            if (this.startupCommandSend == false)
            {
                return;
            }

            List<UInt16> List = new List<UInt16>();

            this.receiveDataList.Clear();

            var dataSend = new CommandResponse(StickWriterMessageResources.ProgressLogDataInfomationUpload,
                StickwriterCommandCode.GetNgList,
                new CallBack(this.CommandCallBack));

            dataSend.WorkMethod();

            StickWriterAccessResult result = new StickWriterAccessResult(dataSend.ThreadResult, dataSend.ProcResult, dataSend.CommandCode, dataSend.STFlg);

            if (dataSend.ThreadResult == StickwriterResult.NormalEnd)
            {
                // Each byte pair is swapped before BitConverter, so on a little-endian machine
                // values are read high byte first: bytes 01 02 give 0x0102. The loop steps by two
                // over the first reply block.
                byte[] tmp = new byte[2];

                //データをリトルエンディアンからビッグエンディアンに変換
                for (int i = 0; i < (receiveDataList[0].Length); i += 2)
                {
                    tmp[0] = receiveDataList[0][i + 1];
                    tmp[1] = receiveDataList[0][i];
                    UInt16 dat = BitConverter.ToUInt16(tmp, 0);
                    List.Add(dat);
                }
            }

            result.ReturnObject = List;
            e.Result = result;

        }

        /// <summary>
        /// システム情報読み出しコマンド
        /// </summary>
        /// <returns>システム情報</returns>
        public byte[] GetSystemInformation()
        {
            // Returns the first reply block itself on success, and an empty array otherwise,
            // including before startup.
            if (this.startupCommandSend == false)
            {
                return new byte[0];
            }

            this.receiveDataList.Clear();

            var dataSend = new CommandResponse(StickWriterMessageResources.ProgressSystemInfomationRead,
                StickwriterCommandCode.GetSystemInformation,
                new CallBack(this.CommandCallBack));

            dataSend.WorkMethod();

            if (dataSend.ThreadResult == StickwriterResult.NormalEnd)
            {
                return receiveDataList[0];
            }
            return new byte[0];
        }

        /// <summary>
        /// システム情報書き込みコマンド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">書き込みデータ</param>
        public void SetSystemInformation(object sender,DoWorkEventArgs e)
        {
            // Before startup this reports StartupNoSendErr. After startup, e.Argument must be
            // exactly a byte[], or an ArgumentException reaches the worker.
            if (this.startupCommandSend == false)
            {
                e.Result = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.StartupNoSendErr, (byte)StickwriterCommandCode.SetSystemInformation, false); ;
                return;
            }

            if (typeof(byte[]) != e.Argument.GetType())
            {
                throw new ArgumentException("Argument Error");
            }
            byte[] data = (byte[])e.Argument;
            this.receiveDataList.Clear();

            var dataSend = new CommandResponse(StickWriterMessageResources.ProgressSystemInfomationWrite,
                StickwriterCommandCode.SetSystemInformation,
                new CallBack(this.CommandCallBack),
                data);

            dataSend.WorkMethod();

            var smstResult = new StickWriterAccessResult(dataSend.ThreadResult, dataSend.ProcResult, dataSend.CommandCode, dataSend.STFlg);

            e.Result = smstResult;
        }

        /// <summary>
        /// スティックライタービルド番号取得コマンド
        /// </summary>
        /// <returns>ビルド番号</returns>
        public UInt16 GetStickwriterBuildNo()
        {
            // Returns 0 before startup, when the command fails, and when the reply block has fewer
            // than two bytes, so 0 also means unknown.
            if (this.startupCommandSend == false)
            {
                return 0;
            }

            this.receiveDataList.Clear();

            var dataSend = new CommandResponse(StickWriterMessageResources.ProgressBuildNoCommand,
                StickwriterCommandCode.GetFirmWareBuildNo,
                false, new CallBack(this.CommandCallBack));

            dataSend.WorkMethod();

            UInt16 ret;
            if (dataSend.ThreadResult == StickwriterResult.NormalEnd)
            {
                try
                {
                    // The two bytes are swapped before BitConverter, so the build number is read
                    // high byte first: a reply of 00 2A gives 0x002A, which is 42, on a
                    // little-endian machine.
                    byte[] trimArray = new byte[2];
                    trimArray[0] = receiveDataList[0][1];
                    trimArray[1] = receiveDataList[0][0];
                    ret = BitConverter.ToUInt16(trimArray, 0);
                }
                catch
                {
                    ret = 0;
                }
            }
            else
            {
                return 0;
            }
            return ret;
        }

        /// <summary>
        /// Deveice Read
        /// </summary>
        public void DeveiceRead(object sender, DoWorkEventArgs e)
        {
            // Returns with e.Result unset before startup; e.Argument must be the output file path
            // as a string.
            if (this.startupCommandSend == false)
            {
                return;
            }

            string filePath = (String)e.Argument;

            this.receiveDataList.Clear();

            try
            {
                // The read reply arrives in receiveDataList through CommandCallBack and is joined
                // into one buffer below.
                var totalByteCommand = new TargetReadCommand(StickWriterMessageResources.ProgressReadCommand,
                    TargetCommandCode.Read,
                    new CallBack(this.CommandCallBack));

                totalByteCommand.WorkMethod();

                // The file is written only when both the transfer and
                // TargetCommandResult.StickWriterResult report NormalEnd; e.Result still reflects
                // only the transfer.
                if ((totalByteCommand.ThreadResult == StickwriterResult.NormalEnd) &&
                    (TargetCommandResult.StickWriterResult == StickwriterResult.NormalEnd))
                {
                    using (StreamWriter sw = new StreamWriter(filePath))
                    {
                        string HexStringText = "";
                        // Addresses come from MainForm's current settings. When there are none,
                        // HexStringText stays empty and the file gets a single blank line.
                        uint[] tmpAddr = MainForm.Instance.GetSetFileAddres();
                        if (tmpAddr != null)
                        {
                            // The joined bytes are encoded as S-records with 32-bit addresses and
                            // returned through HexStringText by reference.
                            SrecordEncoder.Instance.ConvertBinaryDataToSMotorolaRecord(tmpAddr,ByteArrayListToByteArray(this.receiveDataList), MotorolaHexFormatTypes.S_MOTOROLA_FORMAT_32, ref HexStringText);
                        }

                        sw.WriteLine(HexStringText);
                    }
                }

                e.Result =  new StickWriterAccessResult(totalByteCommand.ThreadResult, totalByteCommand.ProcResult, totalByteCommand.CommandCode, totalByteCommand.STFlg);
            }
            catch (TimeoutException)
            {
                // Exceptions map to OtherError with STFlg true: a timeout to USBTimeoutErr, and
                // anything else to OtherErr.
                e.Result = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.USBTimeoutErr,(byte)TargetCommandCode.Read, true);
            }
            catch
            {
                e.Result = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.OtherErr, (byte)TargetCommandCode.Read, true);
            }
        }

        /// <summary>
        /// 設定ファイルと電圧情報読み込みコマンド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GetSettingFileDataAndUseParameterFileData(object sender, DoWorkEventArgs e)
        {
            // Loads a chosen settings file and its parameter file into SetAndPrmData. It reads the
            // name list, then the settings file, or for an empty slot finds the parameter file by
            // name, then the parameter file itself. Before startup it reports StartupNoSendErr
            // with command code 0.
            if (this.startupCommandSend == false)
            {
                //データ送信されていない
                e.Result = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.StartupNoSendErr, 0, false);
                return;
            }

            if (typeof(SelectFileInformation) != e.Argument.GetType())
            {
                // The argument must be exactly a SelectFileInformation, and its No must be 0–49;
                // otherwise an exception reaches the worker.
                throw new ArgumentException("Argument Error");
            }

            uint parameterFileNo = 0;
            SelectFileInformation selectFileInfomation = (SelectFileInformation)e.Argument;

            int index = selectFileInfomation.No;
            //設定ファイルと電圧情報ファイルを呼ぶだす

            if (index < 0 || index >= 50)
            {
                throw new ArgumentOutOfRangeException("settingfile rowIndex");
            }

            // The name list is read first to learn whether the chosen slot holds a settings file.
            // An ignored failure continues with the empty list that GetSettingFileNameList
            // returns.
            StickWriterAccessResult filelist = this.GetSettingFileNameList(true);
            if (filelist.AccessStickWriterResult != StickwriterResult.NormalEnd)
            {
                //失敗した場合のダイアログ表示
                StickWriterAccessErrProc snapError = new StickWriterAccessErrProc(filelist);
                snapError.resultDialogMsgDisp();
                if (snapError.ExitFlg == true)
                {
                    e.Result = filelist;
                    return;
                }
            }

            // With an empty list or a single entry, nothing is looked up and parameterFileNo stays
            // 0, which ends in the no-file result at the bottom.
            List<KeyValuePair<string,string>> ret = (List<KeyValuePair<string,string>>)filelist.ReturnObject;

            //設定ファイルがセットされていたら電圧情報を取得
            if(ret.Count > 1)
            {
                //設定ファイルがない
                if(ret[index].Key == "")
                {
                    //SetAndPrmData.SettingFile に null を入れておかないと
                    //QPAParameterInformation.Validate で 存在しないファイルを参照しにいくので
                    SetAndPrmData.SettingFile = null;

                    // For an empty slot, the parameter file number is found by matching the
                    // selected parameter file name against StickwriterInfo's list. The first match
                    // wins, and no match leaves 0.
                    ReadOnlyCollection<KeyValuePair<uint, string>> prmList = StickwriterInfo.Instance.PrmFileNameList;
                    foreach (KeyValuePair<uint, string> pair in prmList)
                    {
                        if (pair.Value == selectFileInfomation.ParameterFileName)
                        {
                            parameterFileNo = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // Reading the settings file also stores it in SetAndPrmData.SettingFile on
                    // success.
                    filelist = this.GetSettingFileData(index, true);
                    if (filelist.AccessStickWriterResult != StickwriterResult.NormalEnd)
                    {
                        //失敗した場合のダイアログ表示
                        StickWriterAccessErrProc snapError = new StickWriterAccessErrProc(filelist);
                        snapError.resultDialogMsgDisp();

                        // An ignored read failure erases that settings file on the device and
                        // continues with parameterFileNo still 0, so it ends in the no-file
                        // result.
                        if (snapError.ExitFlg == false)
                        {
                            //無視したので、問題の設定ファイルをスティックライターから消す方針にした
                            this.EraseSettingFile(index);
                        }
                        else
                        {
                            e.Result = filelist;
                            return;
                        }
                    }
                    else
                    {
                        //設定ファイルの読み出し成功
                        SetAndPrmData.SettingFile = (byte[])filelist.ReturnObject;

                        // Only a full 16384-byte file is decoded, with bytes 6–9 giving its
                        // parameter file number; any other length leaves 0.
                        if (SetAndPrmData.SettingFile.Length == SETTINGFILE_BYNARY_SIZE)
                        {
                            parameterFileNo = BitConverter.ToUInt32(SetAndPrmData.SettingFile, 6);
                        }
                    }
                }
            }

            // Here 0 serves as the no-parameter-file value.
            if(parameterFileNo != 0)
            {
                //設定ファイルに含むパラメータファイルNoのパラメータファイルが存在すれば読み込み
                filelist = this.GetParameterFileData(parameterFileNo,true);

                if (filelist.AccessStickWriterResult != StickwriterResult.NormalEnd)
                {
                    //失敗した場合のダイアログ表示
                    StickWriterAccessErrProc snapError = new StickWriterAccessErrProc(filelist);
                    snapError.resultDialogMsgDisp();
                }
                // On failure GetParameterFileData returns a null ReturnObject, so ParameterFile
                // becomes null and the settings file is cleared too, keeping the pair together.
                SetAndPrmData.ParameterFile = (byte[])filelist.ReturnObject;

                if(SetAndPrmData.ParameterFile == null)
                {
                    SetAndPrmData.SettingFile = null;
                }

                //結果を入れて終了（値取得コマンド失敗時にはコマンドが結果に現れていないため。)
                e.Result = new StickWriterAccessResult(filelist.AccessStickWriterResult, filelist.AccessProcResult,
                    selectFileInfomation, filelist.Command, filelist.STFlg);
                return;
            }
            
            //設定ファイルが無い場合は両方ともnull
            SetAndPrmData.ParameterFile = null;
            // Reached when no parameter file number was found: both static files are cleared and
            // the result is OtherError with USBReadErr. The command code and STFlg come from
            // whichever result filelist last held.
            SetAndPrmData.SettingFile = null;
            e.Result = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.USBReadErr, selectFileInfomation, filelist.Command, filelist.STFlg);
        }

        /// <summary>
        /// パラメータファイル情報アップロードコマンド
        /// </summary>
        /// <param name="parameterNo">セットファイルに含むパラメータファイルNo</param>
        /// <param name="updateProgress">プログレスバーの進捗更新をするならば、True。しないならFalse</param>
        /// <returns>コマンド結果</returns>
        public StickWriterAccessResult GetParameterFileData(UInt32 parameterNo, Boolean updateProgress)
        {
            // Sends the parameter number as its four BitConverter bytes, without checking
            // startupCommandSend. On success the joined reply is stored as one array in both
            // SetAndPrmData.ParameterFile and ReturnObject; on failure both become null, and STFlg
            // is always false.
            string proccessName = StickWriterMessageResources.ProgressParameterFileUpload;

            var dataReceive = new DataReceive(StickWriterMessageResources.ProgressParameterFileUpload,
                StickwriterCommandCode.GetParameterFileData,
                new CallBack(this.CommandCallBack), updateProgress, BitConverter.GetBytes(parameterNo));
            dataReceive.WorkMethod();

            StickWriterAccessResult smstResult = new StickWriterAccessResult(dataReceive.ThreadResult,
                dataReceive.ProcResult, (byte)StickwriterCommandCode.GetParameterFileData, false);

            if (dataReceive.ThreadResult != StickwriterResult.NormalEnd)
            {
                //ページ単位でデータ送信していたらそのデータ送信された名のデータが
                //一時SetFileDataに残っているので初期化しておかなければいけない

                //データアップロードコマンド失敗時は設定データ無効
                smstResult.ReturnObject = null;
                SetAndPrmData.ParameterFile = null;
            }
            else
            {
                var paramData = ByteArrayListToByteArray(this.receiveDataList);

                //SetAndPrmDataクラスの静的メンバを更新
                SetAndPrmData.ParameterFile = paramData;

                smstResult.ReturnObject = paramData;
            }
            return smstResult;
        }

        /// <summary>
        /// byte[]のリストをbye[]配列に変換
        /// </summary>
        /// <param name="sourceDataList">List<byte[]>リスト</param>
        /// <returns>結合したbyte[]配列</returns>
        private static byte[] ByteArrayListToByteArray(List<byte[]> sourceDataList)
        {
            // Joins the blocks in list order into one new array. Blocks of 3 and 2 bytes give a
            // 5-byte array with the second block starting at index 3, and an empty list gives an
            // empty array.
            int sumLength = 0;
            sourceDataList.ForEach( array => { sumLength += array.Length; });

            byte[] sumData = new byte[sumLength];

            int nextCopyPos = 0;
            foreach (var data in sourceDataList)
            {
                data.CopyTo(sumData, nextCopyPos);
                nextCopyPos += data.Length;
            }

            return sumData;
        }


        /// <summary>
        /// 512ByteづつListにする
        /// </summary>
        /// <param name="sourceData">512byteの倍数であること。</param>
        /// <returns>ページごとに区切ったList</returns>
        internal static List<byte[]> ByteArrayToByteArrayList(byte[] sourceData)
        {
            // Each page is a new 512-byte array, so a 16384-byte settings file gives 32 pages. A
            // length that is not a multiple of 512 makes the last Array.Copy throw
            // ArgumentException; an empty array gives an empty list.
            var newList = new List<byte[]>();

            for (int i = 0; i < sourceData.Length; i += 512)
            {
                byte[] nowData = new byte[512];

                Array.Copy(sourceData, i, nowData, 0, 512);
                newList.Add(nowData);
            }

            return newList;

        }

        /// <summary>
        /// スティックライターの終了コマンド送信
        /// </summary>
        /// <remarks>Task 13076</remarks>
        public void SendEndCommand()
        {
            // Sends the end command with an empty option and ignores the result. It does not check
            // startupCommandSend and allows the list to be null.
            if (this.receiveDataList != null)
            {
                this.receiveDataList.Clear();
            }

            var datasend = new CommandSend(StickWriterMessageResources.ProgressQuitCommand,
                StickwriterCommandCode.EndCommand,
                new CallBack(this.CommandCallBack),new byte[0]);

            datasend.WorkMethod();
        }

        /// <summary>
        /// ターゲット実行指示コマンド
        /// </summary>
        /// <returns>結果</returns>
        public void TargetCommandExecute(object sender, DoWorkEventArgs e)
        {
            // e.Argument must be a boxed TargetCommandCode; the enum member's name is used as the
            // progress name.
            TargetCommandCode cmd = (TargetCommandCode)e.Argument;

            try
            {
                // Every command except Read runs with Ftdi.Retry set. The finally block resets the
                // flag even when the command throws, so it does not carry over into later
                // commands.
                if (cmd != TargetCommandCode.Read)
                {
                    //リトライする場合フラグを立てる
                    Ftdi.Retry = true;
                }

                var dataSend = new TargetCommand(Enum.GetName(typeof(TargetCommandCode), cmd),
                    cmd,
                    new CallBack(this.CommandCallBack));

                dataSend.WorkMethod();

                e.Result = new StickWriterAccessResult(dataSend.ThreadResult, dataSend.ProcResult, dataSend.CommandCode, dataSend.STFlg);
            }
            catch (TimeoutException)
            {
                // Exceptions become OtherError results with STFlg true. Only a timeout is
                // distinguished; IOException and all other exceptions map to OtherErr.
                e.Result = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.USBTimeoutErr, (byte)cmd, true);
            }
            catch (IOException)
            {
                e.Result = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.OtherErr, (byte)cmd, true);
            }
            catch
            {
                e.Result = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.OtherErr, (byte)cmd, true);
            }
            finally
            {
                Ftdi.Retry = false;
            }
        }

        /// <summary>
        /// ターゲット実行指示コマンド
        /// </summary>
        /// <returns>結果</returns>
        public StickWriterAccessResult TargetCommandExecute(TargetCommandCode cmd, params byte[] option)
        {

            // Synchronous counterpart of the DoWork version that also forwards the option bytes to
            // the command. ret is never null on return, because the try and every catch assign it.
            StickWriterAccessResult ret = null;
            try
            {
                if (cmd != TargetCommandCode.Read)
                {
                    //リトライする場合フラグを立てる
                    Ftdi.Retry = true;
                }

                var dataSend = new TargetCommand(Enum.GetName(typeof(TargetCommandCode), cmd),
                    cmd,
                    new CallBack(this.CommandCallBack),option);

                dataSend.WorkMethod();

                ret = new StickWriterAccessResult(dataSend.ThreadResult, dataSend.ProcResult, dataSend.CommandCode, dataSend.STFlg);
            }
            catch (TimeoutException)
            {
                ret = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.USBTimeoutErr, (byte)cmd, true);
            }
            catch (IOException)
            {
                ret = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.OtherErr, (byte)cmd, true);
            }
            catch
            {
                ret = new StickWriterAccessResult(StickwriterResult.OtherError, ProcessResult.OtherErr, (byte)cmd, true);
            }
            finally
            {
                Ftdi.Retry = false;
            }
            return ret;
        }
    }
}
