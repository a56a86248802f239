/*
 * Uploads a list of data buffers to the device as one framed transfer on a worker thread.
 * WorkMethod first picks the data code that matches the setting, parameter or firmware command,
 * then sends the opening command and waits for a reply whose first byte is 1. It sends each buffer
 * with the data code and waits for an acknowledgement of 1 after every one, moving the progress
 * bar on by that buffer's length. It then sends end code 15, reads the closing reply and calls the
 * callback. Every failure after the opening reply also calls the callback and resets progress.
 */
using System;
using System.Collections.Generic;

namespace Soldevan.StickWriter.StickWriterAccess
{
    /// <summary>
    /// Parameterファイル、Settingファイルのデータを送信するコマンドクラス
    /// 送信するファイルのコマンドは'40h(書込制御)で始まるので、書込制御のコマンドに対する返信を受信する
    /// その後、送信待ち合せ状態になるため、送信ファイルのコマンドを送信
    /// 最後にコマンドを終了させるために'B5h(応答完了)を送信する
    /// </summary>
    public class DataSend : WorkThread
    {
        private StickwriterCommandCode command;  //実行するコマンド
        private byte[] option;                   //コマンドのオプションデータ
        /// <summary>
        /// Chosen in WorkMethod from command; no constructor sets it.
        /// </summary>
        private StickwriterCommandCode dataCode; //データ送信するコマンド

        /// <summary>
        /// 引数有りの同期型コール
        /// </summary>
        /// <param name="name">コマンドの名前</param>
        /// <param name="sc">コマンドコード</param>
        /// <param name="c">コール先</param>
        /// <param name="data">送信データ</param>
        public DataSend(string name, StickwriterCommandCode sc, CallBack c, List<byte[]> data, params byte[] opt)
        {
            commandName = name;
            command = sc;
            // WorkMethod walks this list twice, once to total the lengths and once to send, so it
            // must not be null.
            sendData = data;
            callBackMethod = c;
            option = opt;
            commandCode = (byte)sc;
            stFlg = false;
        }

        /// <summary>
        /// Passing null as the params argument stores a null option, so WorkMethod uses the plain
        /// Send(command).
        /// </summary>
        public DataSend(string name, StickwriterCommandCode sc, CallBack c, List<byte[]> data)
            : this(name, sc, c, data,null)
        {
        }

        /// <summary>
        /// DataSendを別スレッドで実行する
        /// </summary>
        public override void WorkMethod()
        {
            threadResult = StickwriterResult.NormalEnd;
            procResult = ProcessResult.NormalEnd;

            //送信データをチェックすることで
            //元の定義(.h)で通りの順番になっていなくても良いがそれでは保守ができないので
            //コードで対応する

            if (command == StickwriterCommandCode.SetSettingFileData)
            {
                // The mapping runs before anything is sent, so an unsupported command never
                // reaches the device.
                dataCode = StickwriterCommandCode.SettingFileData;
            }
            else if (command == StickwriterCommandCode.SetParameterFileData)
            {
                dataCode = StickwriterCommandCode.ParameterFileData;
            }
            else if (command == StickwriterCommandCode.FirmwareVersionUp)
            {
                dataCode = StickwriterCommandCode.FirmwareData;
            }
            else
            {
                // threadResult stays NormalEnd on this path; only the callback carries
                // CommandUnknownError.
                callBackMethod(StickwriterResult.CommandUnknownError, null);
                return;
            }


            //コマンドを送信
            if (option != null)
            {
                if (!Send(command, option))
                {
                    threadResult = StickwriterResult.OtherError;
                    procResult = ProcessResult.USBWriteErr; 
                }
            }
            else
            {
                if (!Send(command))
                {
                    threadResult = StickwriterResult.OtherError;
                    procResult = ProcessResult.USBWriteErr;
                }
            }
            // コマンドの送信が完了していない場合は、ここで戻す
            if (threadResult == StickwriterResult.NormalEnd)
            {
                // write処理の応答受信
                byte endCode;
                byte[] receiveBuffData;
                try
                {
                    // A null reply or a read timeout here returns without calling the callback;
                    // the outcome is left only in threadResult and procResult.
                    receiveBuffData = Receive(out endCode);
                    
                    if (receiveBuffData == null)
                    {
                        threadResult = StickwriterResult.OtherError;
                        procResult = ProcessResult.USBReadErr;
                        return;
                    }
                }
                catch (System.TimeoutException)
                {
                    threadResult = StickwriterResult.OtherError;
                    procResult = ProcessResult.USBTimeoutErr;
                    return;
                }

                // 返ってきたコードがデータ送信可能（01h）でない場合
                if (receiveBuffData[0] != 1)
                {
                    // A value defined in StickwriterResult is passed through unchanged; any other
                    // byte becomes OtherError.
                    if (Enum.IsDefined(typeof(StickwriterResult),receiveBuffData[0]))
                    {
                        threadResult = (StickwriterResult)receiveBuffData[0];
                    }
                    else
                    {
                        threadResult = StickwriterResult.OtherError;
                    }
                    callBackMethod(threadResult, receiveData);
                    DisplayProgressReset();
                    return;
                }

                uint progressResult = 0;//プログレスバー用カウンター
                uint progressMaxValue = 0;//プログレスバー用最大値

                // The total is taken first so that the bar can show a ratio. Example: buffers of
                // 256, 256 and 100 bytes give 612, and after the first acknowledged buffer the bar
                // shows 256 of 612. An empty list gives 0 and goes straight to the end code.
                foreach (byte[] sendbuf in sendData)
                {
                    progressMaxValue += (uint)sendbuf.Length;
                }

                // 返ってきたコードがデータ送信可能（01h）の場合
                // データの送信
                foreach (byte[] sendbuf in sendData)
                {
                    // Each buffer must be acknowledged before the next one is sent, which keeps
                    // sends and replies in step.
                    if (!Send(dataCode, sendbuf))
                    {
                        threadResult = StickwriterResult.OtherError;
                        procResult = ProcessResult.USBWriteErr;
                        callBackMethod(threadResult, null);
                        DisplayProgressReset();
                        return;
                    }

                    // ここでデータ送信完了を待っています。
                    try
                    {
                        receiveBuffData = Receive(out endCode);
                        if (receiveBuffData == null)
                        {
                            threadResult = StickwriterResult.OtherError;
                            procResult = ProcessResult.USBReadErr;
                            callBackMethod(StickwriterResult.OtherError, receiveData);
                            DisplayProgressReset();
                            return;
                        }
                        if (receiveBuffData[0] != 1)
                        {
                            // A negative acknowledgement is reported as FirmwareVersionUpError for
                            // all three commands, not only for the firmware upload.
                            threadResult = StickwriterResult.FirmwareVersionUpError;
                            procResult = ProcessResult.OtherErr;
                            callBackMethod(threadResult, receiveData);
                            DisplayProgressReset();
                            return;
                        }
                    }
                    catch (System.TimeoutException)
                    {
                        threadResult = StickwriterResult.OtherError;
                        procResult = ProcessResult.USBTimeoutErr;
                        callBackMethod(StickwriterResult.OtherError, receiveData);
                        DisplayProgressReset();
                        return;
                    }
                    
                    // Progress counts only buffers that were both sent and acknowledged.
                    progressResult += (uint)sendbuf.Length;
                    
                    // プログレスバーの表示
                    DisplayProgress(commandName + " " + Messaging.StickWriterMessageResources.ProgressCommandRunning, progressResult, progressMaxValue);
                }
                // 返ってきたコードがデータ送信可能（01h）の場合
                // 送信する終了コードを送る
                if (!Send((StickwriterCommandCode)15))
                {
                    threadResult = StickwriterResult.OtherError;
                    procResult = ProcessResult.USBWriteErr;
                    callBackMethod(threadResult, null);
                    DisplayProgressReset();

                    return;
                }

                // 返ってきたコードがデータ送信可能（01h）の場合        
                try
                {
                    // Only a null closing reply or a timeout is treated as a failure here.
                    receiveBuffData = Receive(out endCode);
                    if (receiveBuffData == null)
                    {
                        threadResult = StickwriterResult.OtherError;
                        procResult = ProcessResult.USBReadErr;
                        callBackMethod(threadResult, null);
                        DisplayProgressReset();
                        return;
                    }
                }
                catch (System.TimeoutException)
                {
                    threadResult = StickwriterResult.OtherError;
                    procResult = ProcessResult.USBTimeoutErr;
                    callBackMethod(threadResult, null);
                    DisplayProgressReset();
                    return;
                }

                //返されたコードの確認はしない
                callBackMethod(threadResult, receiveData);

                // プログレスバーの表示
                DisplayProgress(commandName + " " + Messaging.StickWriterMessageResources.ProgressCommandCompletion, progressResult, progressMaxValue);
                // The completion message appears after the callback has returned and is cleared at
                // once.
                DisplayProgressReset();
            }
        }
    }
}
