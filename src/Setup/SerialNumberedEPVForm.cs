/*
 * Writes a serial number into target memory through the stick writer, then steps it up or down for
 * the next unit. Setting OptionData copies size, address, serial number and algorithm from a
 * shared OptionObject into fields and then into the controls. The EPV button reads the controls
 * back, checks the written range against the default setting file chosen by manufacture type and
 * flow type, and starts a BackgroundWorker that sends a 9-byte payload. The completion handler
 * steps the number, writes the fields back into the same OptionObject and re-enables the controls.
 * OnLoad must run and OptionData must be set before a command, since both events and m_option are
 * used without null checks.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Soldevan.StickWriter.Messaging;
using Soldevan.StickWriter.StickWriterAccess;
using Soldevan.StickWriter.HexFileManagement;
using Soldevan.StickWriter.Setup;
using Soldevan.StickWriter.Setup.EnumType;
using Soldevan.StickWriter.Setup.Renesas;
using Soldevan.StickWriter.LogHistory;
using Soldevan.StickWriter.OrgException;

namespace Soldevan.StickWriter.Setup
{
    /// <summary>シリアル番号付きEPV設定のフォーム</summary>
    public partial class SerialNumberedEPVForm : Form
    {
        #region Private field
        /// <summary>シリアル番号設定（データバイト数）</summary>
        private const int SerialNoDataLength = 9;
        /// <summary>シリアル番号設定（最大値）</summary>
        private const byte SerialMaxDataBase = 255;
        #endregion

        #region Private constant value
        /// <summary>シリアル番号設定（データサイズコンボボックスの設定値）</summary>
        private readonly int[] serialSize = {1, 2, 4};
        #endregion

        #region Private variable
        /// <summary>シリアル番号設定（シリアル番号）</summary>
        private uint serialNo;
        /// <summary>シリアル番号設定（データ設定アドレス）</summary>
        private uint address;
        /// <summary>シリアル番号設定（データサイズ）</summary>
        private uint size;
        /// <summary>シリアル番号設定（加算アルゴリズム）</summary>
        private int algorithm;
        /// <summary>シリアル番号設定（加算最大値）</summary>
        private uint serialMax = 0xff;
        /// <summary>シリアル番号設定（加算最小値）</summary>
        private uint serialMin = 0x00;
        /// <summary>メイン画面のオプション情報保持用変数</summary>
        private OptionObject m_option = null;
        #endregion

        #region Private event
        /// <summary>プログレスバー機能呼び出し用イベント</summary>
        private event ProgressBarChanged progressBarEvent;
        /// <summary>プログレスバー機能表示メッセージ変更用イベント</summary>
        private event ProgressMessageChanged messageChangeEvent;
        #endregion

        #region ShadowCopy
        /// <summary>ソフト設定の設定情報を反映または後で反映するために保持する任意情報</summary>
        public OptionObject OptionData
        {
            // Returns the reference passed in by the caller, so edits made at command completion
            // are seen by whoever holds it; null until the setter runs.
            get
            {
                return m_option;
            }
            set
            {
                // Assigning the object already held does nothing, so the controls are not
                // reloaded; setOption must run before changeOption because changeOption reads the
                // fields it fills.
                if (m_option != value)
                {
                    this.m_option = value;
                    this.setOption();
                    this.changeOption();
                }
            }
        }
        #endregion

        #region SerialNumberedEPVForm Constructor
        /// <summary>
        /// SerialNumberedEPVFormの初期化
        /// </summary>
        public SerialNumberedEPVForm()
        {
            // The controls are created here, and the OptionData setter writes into them, so
            // OptionData can only be set after construction.
            InitializeComponent();
        }
        #endregion

        #region SerialNumberedEPVForm Event_OnLoad
        /// <summary>
        /// フォームのロードイベント
        /// 手動でロードイベントに登録するようにした(初期設定画面表示時のエラー回避のため)
        /// </summary>
        /// <param name="e">e</param>
        protected override void OnLoad(EventArgs e)
        {
            // プログレスバー機能イベントを登録(イベント登録はメイン画面から実行)
            this.progressBarEvent += new ProgressBarChanged(MainForm.Instance.ProgressBarChangedHandler);
            // プログレスバー機能表示メッセージ変更イベントを登録(イベント登録はメイン画面から実行)
            this.messageChangeEvent += new ProgressMessageChanged(MainForm.Instance.ProgressMessageChangeHandler);
            // Calling the base last means the Load event is raised only after both progress
            // handlers are attached.
            base.OnLoad(e);
        }
        #endregion

        #region private method
        /// <summary>
        /// 本フォーム表示時に元画面(MainDlg)から受け取った設定情報を
        /// 本フォーム用の変数に設定する
        /// </summary>
        private void setOption()
        {
            // Values are taken as stored, with no range check; any size, address or serial number
            // the option holds is shown as is.
            this.size = m_option.SerialSize;
            this.address = m_option.SerialAddress;
            this.serialNo = m_option.SerialNo;
            this.algorithm = m_option.SerialAlgorithm;
        }

        /// <summary>
        /// テキストボックスや、コンボボックスの値を変更する場合はこのメソッドを使っている
        /// </summary>
        private void changeOption()
        {
            // Shown as uppercase hex with no prefix, e.g. address 0x1FFE appears as "1FFE", the
            // form epvButtonClick parses back with AllowHexSpecifier.
            this.addressTextBox.Text = this.address.ToString("X");
            // The list must be bound before Text is set so the drop-down list has the items 1, 2
            // and 4 to match against.
            this.sizeComboBox.DataSource = serialSize;

            this.sizeComboBox.Text = this.size.ToString();
            this.dataTextBox.Text = this.serialNo.ToString("X");

            // Setting Checked raises the CheckedChanged handlers, which write algorithm again from
            // SerialEpvAlgorithm; values other than 0 and 1 leave both buttons as they were.
            if (algorithm == 0x00)
            {
                incrementRadioButton.Checked = true;
            }
            else if (algorithm == 0x01)
            {
                decrementRadioButton.Checked = true;
            }
        }

        /// <summary>
        /// Cancelボタンを押したときの処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void cancelButtonClick(object sender, EventArgs e)
        {
            // The Cancel button is disabled while a command runs, so whenever this click can
            // happen the FormClosing handler lets the close go through.
            Close();
        }

        /// <summary>
        /// EPVボタン処理
        /// データ・サイズ・範囲のチェックを行っている
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void epvButtonClick(object sender, EventArgs e)
        {
            // Starts false; the CALVILOR branches other than FlowF set it only on a range
            // violation, while the remaining branches set it true and clear it on a match.
            bool isSerialErr = false;               // T:アドレス範囲エラー
            // This flag stays true only when no branch below clears it. The CALVILOR branches always
            // clear it. The other branches clear it only when a program or data slot is set, and
            // otherwise the "no HEX slot" message is shown instead of the address error.
            bool isCheckErr = true;                 // T:HEXスロット未設定エラー
            // 1 or 2 or 4 byte
            uint.TryParse(sizeComboBox.Text, out this.size);
            // size must be parsed first because GetSerialMax builds the wrap limit from it, e.g.
            // size 2 gives 0xFFFF; a failed parse leaves size at 0.
            this.GetSerialMax();
            // 有効なデータが入力されたかチェック
            if (!uint.TryParse(
                    addressTextBox.Text,
                    System.Globalization.NumberStyles.AllowHexSpecifier,
                    null,
                    out address))
            {
                // Reached for input that is not hex, such as an empty box or "G0"; TryParse has
                // set address to 0 and no command is started.
                MessageBox.Show(
                    StickWriterMessageResources.MessageSerialEpvAddressError,
                    StickWriterMessageResources.MessageBoxTitleWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // 入力されたデータがデフォルト設定ファイルで設定したプログラム/データエリアの範囲内かチェック
            if ((int)SetupInfoFactroty.Instance.ManufactureType == (int)ManufactureType.Calvilor)
            {
                // FlowE chooses between a flat range bounded by PMEMSIZE and a segment range
                // bounded by SBADD and EBADD, depending on MOD.
                if (SetupInfoFactroty.Instance.FlowType == FlowType.FlowE)
                {
                    SETFileCalvilorNewFlow calvilorSetting = (SETFileCalvilorNewFlow)MainForm.Instance.GetDefaultSetthingFileInfo();
                    isCheckErr = false;
                    // フラットレンジ
                    if ((int)calvilorSetting.MOD == 0) 
                    {
                        // The last byte written is at address + size - 1. For example, address
                        // 0x1FFE with size 4 ends at 0x2001. A flat range checks only this end
                        // against PMEMSIZE, a byte count, so the end must lie below it.
                        if (calvilorSetting.PMEMSIZE <= (address + size - 1))
                        {
                            isSerialErr = true;
                        }
                    }
                    else
                    // セグメントレンジ
                    {
                        // Both the first and the last written byte must lie within SBADD..EBADD
                        // inclusive; with SBADD 0x1000 and EBADD 0x1FFF, address 0x1FFE with size
                        // 4 ends at 0x2001 and fails.
                        if (calvilorSetting.SBADD > address || calvilorSetting.EBADD < (address + size - 1))
                        {
                            isSerialErr = true;
                        }
                    }
                } 
                else if (SetupInfoFactroty.Instance.FlowType == FlowType.FlowF)
                {
                    SETFileCalvilorFlowF calvilorSetting = (SETFileCalvilorFlowF)MainForm.Instance.GetDefaultSetthingFileInfo();
                    // FlowF starts in error and accepts the address if it fits the program range
                    // or, failing that, the data range; isCheckErr is cleared here, so a miss
                    // always reports the address error.
                    isSerialErr = true;
                    isCheckErr = false;

                    // プログラムアドレス適合のチェック 
                    if ((calvilorSetting.PMEMSIZE > 0) && (calvilorSetting.SBADD <= address && calvilorSetting.EBADD >= (address + size - 1)))
                    {
                        isSerialErr = false;
                    }

                    // データアドレス有
                    if (calvilorSetting.HexFileDataSlotType != HexFileSaveSlotNo.None
                        && calvilorSetting.DMEMSIZE > 0)
                    {
                        // The isSerialErr guard means the data range is consulted only when the
                        // program range did not match; it needs a data slot and a nonzero
                        // DMEMSIZE.
                        if (isSerialErr && calvilorSetting.DSBADD <= address && calvilorSetting.DEBADD >= (address + size - 1))
                        {
                            isSerialErr = false;
                        }
                    }

                }
                else
                {
                    // Setting files other than FlowE and FlowF use the same flat and segment
                    // tests, with MEMSIZE as the flat bound.
                    SETFileCALVILOR calvilorSetting = (SETFileCALVILOR)MainForm.Instance.GetDefaultSetthingFileInfo();
                    isCheckErr = false;
                    // フラットレンジ
                    if ((int)calvilorSetting.MOD == 0)  
                    {
                        // Same end-of-write test as the FlowE flat range, but against MEMSIZE.
                        if (calvilorSetting.MEMSIZE <= (address + size - 1))           
                        {
                            isSerialErr = true;
                        }
                    }
                    else
                    // セグメントレンジ
                    {
                        if (calvilorSetting.SBADD > address || calvilorSetting.EBADD < (address + size - 1))
                        {
                            isSerialErr = true;
                        }
                    }
                }
            }
                // R8Cターゲットのセットアップ情報のチェック
            else if ((int)SetupInfoFactroty.Instance.ManufactureType == (int)ManufactureType.RenesasR8C)
            {
                // The object returned by the main form is cast to the type for this manufacture
                // type; the branch chosen by ManufactureType decides which cast is made.
                SETFileStandardSerial setData = (SETFileStandardSerial)MainForm.Instance.GetDefaultSetthingFileInfo();

                isSerialErr = true;

                // Widening to Int64 keeps the end address from wrapping: 0xFFFFFFFE + 4 - 1 gives
                // 0x100000001 here, which is greater than any 32-bit end address.
                Int64 addressChk = address;
                // With neither a program nor a data slot set, isCheckErr stays true and the "no
                // HEX slot" message is shown.
                if (setData.ProgramArea != HexFileSaveSlotNo.None || setData.DataArea != HexFileSaveSlotNo.None)
                {
                    isCheckErr = false;

                    // プログラムアドレス適合のチェック 
                    if (setData.ProgramMemorySize > 0)
                    {
                        // The program range counts only when its memory size is nonzero and a
                        // program slot is assigned; start and end of the write must both fall
                        // inside it.
                        if (isSerialErr && setData.ProgramArea != HexFileSaveSlotNo.None
                                        && setData.ProgramStartAddress <= addressChk
                                        && setData.ProgramEndAddress >= (addressChk + size - 1))
                        {
                            isSerialErr = false;
                        }
                    }
                    // データアドレス有
                    if (setData.DataMemorySize > 0)
                    {
                        // Checked only if the program range did not already accept the address;
                        // the same start and end rule applies to the data range.
                        if (isSerialErr  && setData.DataArea != HexFileSaveSlotNo.None 
                                     && setData.DataStartAddress <= addressChk
                                     && setData.DataEndAddress >= (addressChk + size - 1))
                        {
                            isSerialErr = false;
                        }
                    }
                }
            }
            // Standard Generic ターゲットのセットアップ情報のチェック: STANDARD_BOOT
            else if ((int)SetupInfoFactroty.Instance.ManufactureType == (int)ManufactureType.RenesasGenericBoot)
            {
                // STANDARD_BOOT targets use the same program-then-data rules as R8C, with their
                // own setting type.
                SETFileGenericBoot setData = (SETFileGenericBoot)MainForm.Instance.GetDefaultSetthingFileInfo();

                isSerialErr = true;

                Int64 addressChk = address;
                if (setData.ProgramArea != HexFileSaveSlotNo.None || setData.DataArea != HexFileSaveSlotNo.None)
                {
                    isCheckErr = false;

                    // プログラムアドレス適合のチェック 
                    if (setData.ProgramMemorySize > 0)
                    {
                        if (isSerialErr && setData.ProgramArea != HexFileSaveSlotNo.None
                                        && setData.ProgramStartAddress <= addressChk
                                        && setData.ProgramEndAddress >= (addressChk + size - 1))
                        {
                            isSerialErr = false;
                        }
                    }
                    // データアドレス有
                    if (setData.DataMemorySize > 0)
                    {
                        if (isSerialErr && setData.DataArea != HexFileSaveSlotNo.None
                                     && setData.DataStartAddress <= addressChk
                                     && setData.DataEndAddress >= (addressChk + size - 1))
                        {
                            isSerialErr = false;
                        }
                    }
                }
            }
            // Standard Generic ターゲットのセットアップ情報のチェック: STANDARD_BOOT_MODE2
            else if ((int)SetupInfoFactroty.Instance.ManufactureType == (int)ManufactureType.RenesasGenericBootMode2)
            {
                // STANDARD_BOOT_MODE2 targets follow the same rules again with their own setting
                // type.
                SETFileGenericBootMode2 setData = (SETFileGenericBootMode2)MainForm.Instance.GetDefaultSetthingFileInfo();

                isSerialErr = true;

                Int64 addressChk = address;
                if (setData.ProgramArea != HexFileSaveSlotNo.None || setData.DataArea != HexFileSaveSlotNo.None)
                {
                    isCheckErr = false;

                    // プログラムアドレス適合のチェック 
                    if (setData.ProgramMemorySize > 0)
                    {
                        if (isSerialErr && setData.ProgramArea != HexFileSaveSlotNo.None
                                        && setData.ProgramStartAddress <= addressChk
                                        && setData.ProgramEndAddress >= (addressChk + size - 1))
                        {
                            isSerialErr = false;
                        }
                    }
                    // データアドレス有
                    if (setData.DataMemorySize > 0)
                    {
                        if (isSerialErr && setData.DataArea != HexFileSaveSlotNo.None
                                     && setData.DataStartAddress <= addressChk
                                     && setData.DataEndAddress >= (addressChk + size - 1))
                        {
                            isSerialErr = false;
                        }
                    }
                }
            }
            // R32Cターゲットのセットアップ情報のチェック
            else 
            {
                // Every manufacture type not matched above is treated as R32C and cast to its
                // setting type.
                SETFileStandardSerialR32 setData = (SETFileStandardSerialR32)MainForm.Instance.GetDefaultSetthingFileInfo();

                isSerialErr = true;

                Int64 addressChk = address;
                if (setData.ProgramArea != HexFileSaveSlotNo.None || setData.DataArea != HexFileSaveSlotNo.None)
                {
                    isCheckErr = false;

                    // プログラムアドレス適合のチェック 
                    if (setData.ProgramMemorySize > 0)
                    {
                        if (isSerialErr && setData.ProgramArea != HexFileSaveSlotNo.None
                                        && setData.ProgramStartAddress <= addressChk 
                                        && setData.ProgramEndAddress >= (addressChk + size - 1))
                        {
                            isSerialErr = false;
                        }
                    }
                    // データアドレス有
                    if (setData.DataMemorySize > 0)
                    {
                        if (isSerialErr && setData.DataArea != HexFileSaveSlotNo.None 
                                     && setData.DataStartAddress <= addressChk
                                     && setData.DataEndAddress >= (addressChk + size - 1))
                        {
                            isSerialErr = false;
                        }
                    }
                }
            }

            // One failure flag, two messages: the slot message when no slot was found to test
            // against, otherwise the address range message.
            if (isSerialErr)
            {
                if (!isCheckErr)
                {
                    MessageBox.Show(
                        StickWriterMessageResources.MessageSerialEpvAddressError,
                        StickWriterMessageResources.MessageBoxTitleWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(
                        StickWriterMessageResources.MessageNoHexSlotError,
                        StickWriterMessageResources.MessageBoxTitleWarning,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                return;
            }

            // 有効なデータが入力されたかチェック
            if (!uint.TryParse(
                    dataTextBox.Text,
                    System.Globalization.NumberStyles.AllowHexSpecifier,
                    null,
                    out serialNo))
            {
                // Non-hex serial numbers stop here; TryParse has set serialNo to 0.
                MessageBox.Show(
                    StickWriterMessageResources.MessageSerialEpvNoError,
                    StickWriterMessageResources.MessageBoxTitleWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            // 入力した値がサイズに対しておかしくないか
            if (dataTextBox.Text.Length > (size * 2))
            {
                MessageBox.Show(
                    StickWriterMessageResources.MessageSerialEpvNoError,
                    StickWriterMessageResources.MessageBoxTitleWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }           

            // 画面制御
            this.Cursor = Cursors.WaitCursor;
            // Disabling the Cancel button also makes FormClosing refuse to close the form until
            // the completion handler enables it again.
            EpvButton.Enabled = false;
            cancelButton.Enabled = false;
            tableLayoutPanel1.Enabled = false;
            algorithmGroupBox.Enabled =false;

            // シリアル番号用
            BackgroundWorker worker = new BackgroundWorker();
            // The command code goes to the worker as e.Argument; a worker started from the UI
            // thread runs RunWorkerCompleted back on that thread, which is why the completion
            // handler can touch controls.
            worker.DoWork += new DoWorkEventHandler(targetCommandExecute);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(targetCommandCompleted);
            worker.RunWorkerAsync(TargetCommandCode.SerialEpv);
        }

        /// <summary>
        /// バックグラウンドでシリアル番号書き込みコマンドを実行する
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">実行するコマンド</param>
        private void targetCommandExecute(object sender, DoWorkEventArgs e)
        {
            // Payload layout: bytes 0-3 address, byte 4 size, bytes 5-8 serial number, each in the
            // machine's byte order; on a little-endian machine address 0x1FFE becomes FE 1F 00 00.
            TargetCommandCode command = (TargetCommandCode)e.Argument;
            byte[] data = new byte[SerialNoDataLength];
            BitConverter.GetBytes(address).CopyTo(data, 0);
            data[4] = (byte)size;
            // The serial number always takes four bytes whatever the size, so 4 + 1 + 4 fills the
            // 9 bytes exactly.
            BitConverter.GetBytes(serialNo).CopyTo(data, 5);

            // EPV Messageセット
            this.messageChangeEvent(Enum.GetName(typeof(TargetCommandCode), command), new EventArgs());
            // The returned access result is carried in e.Result to targetCommandCompleted, which
            // casts it back to StickWriterAccessResult.
            e.Result = StickwriterAccess.Instance.TargetCommandExecute(command, data);
        }

        /// <summary>
        /// コマンド実行完了時の処理
        /// 成功時はシリアル番号を更新する
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">実行結果</param>
        private void targetCommandCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The status text is built from the name of TargetCommandResult.RunningCommand.
            this.Cursor = Cursors.Default;
            string message = Enum.GetName(typeof(TargetCommandCode), TargetCommandResult.RunningCommand);
            StickWriterAccessResult result = (StickWriterAccessResult)e.Result;
            // Two levels of result: this one says whether access to the stick writer succeeded,
            // TargetCommandResult.StickWriterResult says whether the target command itself
            // succeeded.
            if (result.AccessStickWriterResult == StickwriterResult.NormalEnd)
            {
                if (TargetCommandResult.StickWriterResult == StickwriterResult.NormalEnd)
                {
                    this.messageChangeEvent(message + " " + StickWriterMessageResources.ProgressCommandCompletion, new EventArgs());
                    // Increment wraps at serialMax, e.g. size 1 turns 0xFF into 0x00; decrement
                    // wraps at serialMin, e.g. size 2 turns 0 into 0xFFFF; with neither button
                    // checked the number stays as it is.
                    if (incrementRadioButton.Checked)
                    {
                        if (serialNo == serialMax)
                        {
                            serialNo = 0;
                        }
                        else
                        {
                            serialNo++;
                        }
                    }
                    else if (decrementRadioButton.Checked)
                    {
                        if (serialNo == serialMin)
                        {
                            serialNo = serialMax;
                        }
                        else
                        {
                            serialNo--;
                        }
                    }
                    // The stepped number is put back in the box so the next EPV press writes it.
                    dataTextBox.Text = serialNo.ToString("X");
                }
                else
                {
                    this.messageChangeEvent(message + " " + StickWriterMessageResources.ProgressCommandFailure, new EventArgs());
                    // ErrorCode 0 selects the message by StickWriterResult; any other value looks
                    // up RowErrorCode in the log message table.
                    if (TargetCommandResult.ErrorCode == 0)
                    {
                        MessageBox.Show(StickwriterErrorMessageTable.Instance.GetMessageString(TargetCommandResult.StickWriterResult),
                        StickWriterMessageResources.MessageBoxTitleWarning, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(LogMessageTable.Instance.GetMessageString(TargetCommandResult.RowErrorCode),
                        StickWriterMessageResources.MessageBoxTitleWarning, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                // The error procedure shows its own dialog; when ExitFlg is set the throw leaves
                // this handler before the settings are saved and the controls are re-enabled
                // below.
                StickWriterAccessErrProc errProc = new StickWriterAccessErrProc(result);
                errProc.resultDialogMsgDisp();
                if(errProc.ExitFlg)
                {
                    throw new StickWriterGuiException("USB Communication Error");
                }
                this.messageChangeEvent(message + " " + StickWriterMessageResources.ProgressCommandFailure, new EventArgs());
            }

            // 現在設定値を保持する
            m_option.SerialSize = this.size;
            // Saved after success and after target-command failure alike, so the shared
            // OptionObject holds the latest entries; serialNo differs only after a successful
            // write.
            m_option.SerialAddress = this.address;
            m_option.SerialNo = this.serialNo;
            m_option.SerialAlgorithm = this.algorithm;

            // 進捗情報は0に戻す
            this.progressBarEvent(0, new EventArgs());

            // ボタンを解除する
            EpvButton.Enabled = true;
            // Once Cancel is enabled again, FormClosing no longer blocks closing.
            cancelButton.Enabled = true;
            tableLayoutPanel1.Enabled = true;
            algorithmGroupBox.Enabled =true;
        }

        /// <summary>
        /// シリアル番号設定（加算最大値）を設定する
        /// </summary>
        private void GetSerialMax()
        {
            // Each pass shifts in a byte of ones: size 1 gives 0xFF, 2 gives 0xFFFF, 4 gives
            // 0xFFFFFFFF; size 0 gives 0, and larger sizes shift the high bits out and stay at
            // 0xFFFFFFFF.
            uint max = 0;
            for (int i = 0; i < size; ++i)
            {
                max <<= 8;
                max |= 0xff;
            }
            serialMax = max;
        }

        #endregion

        #region FormClosing
        /// <summary>
        /// 通信中はウインドウを閉じられない
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void SerialNumberedEPVForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The Cancel button's Enabled state marks a running command: it is false from the EPV
            // start until completion.
            if (!cancelButton.Enabled)
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region algorithmGroupBox

        /// <summary>
        /// 増加ラジオボタンイベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void incrementRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both for the button losing and the button gaining the check, so
            // only the checked one writes algorithm.
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked)
            {
                algorithm = (int)SerialEpvAlgorithm.Increment;
            }
        }

        /// <summary>
        /// 減少ラジオボタンイベント
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void decrementRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as the increment handler: algorithm is written only when this button
            // becomes checked.
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked)
            {
                algorithm = (int)SerialEpvAlgorithm.Decrement;
            }
        }

        #endregion
    }
}
