/*
 * Uploads HEX data buffers to the device on a worker thread without waiting between buffers. It
 * sends the opening command with its option bytes and requires a first reply byte of 1. It then
 * writes every buffer with the HexData code back to back, sends end code 15 and reads one closing
 * reply, whose first byte becomes the thread result. Unlike DataSend, no acknowledgement is read
 * after each buffer, and the callback is also called when the opening send or read fails.
 */
using System;
using System.Collections.Generic;

namespace Soldevan.StickWriter.StickWriterAccess
{
    /// <summary>
    /// 高速モードでのHEXファイルUPDATEで使用するデータ送信のクラス
    /// ほとんどDataSendと一緒だが、プログレスバーの表示方法が異なる
    /// </summary>
    public class DataSendNoWait : WorkThread
    {
        private StickwriterCommandCode command;  //実行するコマンド
        private byte[] option;                   //コマンドのオプションデータ
        private StickwriterCommandCode dataCode; //データ送信するコマンド

        /// <summary>
        /// Each instance adds one subscription of the main form's progress handler, so
        /// MainForm.Instance must exist before construction.
        /// </summary>
        public DataSendNoWait(string name, StickwriterCommandCode sc, CallBack c, List<byte[]> data, params byte[] opt)
        {
            //プログレスバー表示のための処理
            progressBarEvent += MainForm.Instance.ProgressBarChangedHandler;
            commandName = name;
            command = sc;
            sendData = data;
            callBackMethod = c;
            option = opt;
            commandCode = (byte)sc;
            stFlg = false;
        }

        /// <summary>
        /// DataSendNoWaitを別スレッドで実行する
        /// </summary>
        public override void WorkMethod()
        {
            threadResult = StickwriterResult.NormalEnd;
            procResult = ProcessResult.NormalEnd;

            //送信データをチェックすることで
            //元の定義(.h)で通りの順番になっていなくても良いがそれでは保守ができないので
            //コードで対応する

            dataCode = StickwriterCommandCode.HexData;
            

            //コマンドを送信
            if (!Send(command,option))
            {
                // The opening command is always sent with the option field, even when it is null.
                // If the send fails, the callback is told, and the check below skips the transfer.
                threadResult = StickwriterResult.OtherError;
                procResult = ProcessResult.USBWriteErr;
                callBackMethod(threadResult, receiveData);
            }          
            // コマンドの送信が完了していない場合は、ここで戻す
            if (threadResult == StickwriterResult.NormalEnd)
            {
                #region OJ_COMMAND-DATA送信-応答受信
                // write処理の応答受信
                byte endCode;
                byte[] receiveBuffData;
                try
                {
                    // Unlike DataSend, a null reply or a timeout here also calls the callback with
                    // the error result.
                    receiveBuffData = Receive(out endCode);
                    
                    if (receiveBuffData == null)
                    {
                        threadResult = StickwriterResult.OtherError;
                        procResult = ProcessResult.USBReadErr;
                        callBackMethod(threadResult, receiveData);
                        return;
                    }
                }
                catch (System.TimeoutException)
                {
                    threadResult = StickwriterResult.OtherError;
                    procResult = ProcessResult.USBTimeoutErr;
                    callBackMethod(threadResult, receiveData);
                    return;
                }

                // 返ってきたコードがデータ送信可能（01h）でない場合
                if (receiveBuffData[0] != 1)
                {
                    // Values defined in StickwriterResult pass through and any other byte becomes
                    // OtherError; nothing further is sent.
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

                // The total across all buffers is the progress maximum; for example, buffers of
                // 512 and 4 bytes give 516. sendData must not be null.
                foreach (byte[] sendbuf in sendData)
                {
                    progressMaxValue += (uint)sendbuf.Length;
                }
                
                // 返ってきたコードがデータ送信可能（01h）の場合
                // データの送信
                foreach (byte[] sendbuf in sendData)
                {
                    // Buffers go out one after another with no reply read in between, so any error
                    // the device reports shows up only in the closing reply.
                    if (!Send(dataCode, sendbuf))
                    {
                        threadResult = StickwriterResult.OtherError;
                        procResult = ProcessResult.USBWriteErr;
                        callBackMethod(threadResult, null);
                        DisplayProgressReset();
                        return;
                    }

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
                    // This single closing reply answers the whole transfer.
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
                    callBackMethod(threadResult, receiveData);
                    return;
                }
                // The closing reply's first byte decides the result passed to the callback; bytes
                // that StickwriterResult does not define become OtherError.
                if (Enum.IsDefined(typeof(StickwriterResult), receiveBuffData[0]))
                {
                    threadResult = (StickwriterResult)receiveBuffData[0];
                }
                else
                {
                    threadResult = StickwriterResult.OtherError;
                }
                callBackMethod(threadResult, receiveData);
                
                // プログレスバーの表示
                DisplayProgress(commandName + " " + Messaging.StickWriterMessageResources.ProgressCommandCompletion, progressResult, progressMaxValue);
                // The completion message appears after the callback returns and is cleared at
                // once.
                DisplayProgressReset();
                #endregion
            }
        }
    }
}
