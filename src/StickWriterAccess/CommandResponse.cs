/*
 * Runs one device command on a worker thread and collects its single reply. A constructor stores
 * the command code, any option bytes and the callback in WorkThread fields. WorkMethod then sends
 * the command, reads one reply buffer and passes the result and a list holding that buffer to the
 * callback. A failed send or read sets threadResult to OtherError and procResult to the matching
 * USB error, and the callback then receives null instead of a list.
 */
using System;
using System.Collections.Generic;

namespace Soldevan.StickWriter.StickWriterAccess
{
    /// <summary>
    /// StickWriterのコマンドを実行し、完了を待つクラス
    /// </summary>
    public class CommandResponse : WorkThread
    {
        private StickwriterCommandCode command;  //実行するコマンド
        private byte[] option;                   //コマンドのオプションデータ

        /// <summary>
        /// 引数なしの同期型コール
        /// </summary>
        /// <param name="name">コマンドの名前</param>
        /// <param name="sc">コマンドコード</param>
        /// <param name="c">コール先</param>
        public CommandResponse(string name, StickwriterCommandCode sc, CallBack c)
            : this(name, sc, c, null)
        {
        }

        /// <summary>
        /// 引数なし同期型のコール
        /// </summary>
        /// <param name="name">コマンドの名前</param>
        /// <param name="sc">コマンドコード</param>
        /// <param name="update">プログレスバー表示指定（使用しない）</param>
        /// <param name="c">コール先</param>
        public CommandResponse(string name, StickwriterCommandCode sc, bool update, CallBack c)
        {
            receiveData = new List<byte[]>();
            commandName = name;
            command = sc;
            callBackMethod = c;
            // The update argument is ignored and progress updating is switched off; option stays
            // null, so WorkMethod sends the command without option bytes.
            updateProgressFlg = false;
            commandCode = (byte)sc;
            stFlg = false;
        }

        /// <summary>
        /// 引数有りの同期型コール
        /// </summary>
        /// <param name="name">コマンドの名前</param>
        /// <param name="sc">コマンドコード</param>
        /// <param name="c">コール先</param>
        /// <param name="opt">コマンドオプション引数</param>
        public CommandResponse(string name, StickwriterCommandCode sc, CallBack c, params byte[] opt) 
        {
            receiveData = new List<byte[]>();
            commandName = name;
            command = sc;
            // Only a null opt selects the plain Send(command) later; an empty params array still
            // goes through Send(command, option).
            option = opt;
            callBackMethod = c;
            commandCode = (byte)sc;
            stFlg = false;
        }


        /// <summary>
        /// CommandResponseを別スレッドで実行する
        /// </summary>
        public override void WorkMethod() 
        {
            // Both results start as success, so the check below sees NormalEnd unless the send
            // fails.
            threadResult = StickwriterResult.NormalEnd;
            procResult = ProcessResult.NormalEnd;

	        // USBライブラリ関数にアクセス要求を出します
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

            // The halfway "running" message is shown whether or not the send succeeded.
            DisplayProgress(commandName + " " + Messaging.StickWriterMessageResources.ProgressCommandRunning ,50,100);

	        // USBライブラリ関数にアクセス要求を出します
            if (threadResult == StickwriterResult.NormalEnd) 
            {
                #region 正常処理
                try 
                {
                    byte endCode;
                    // A null buffer counts as a read error, and a read timeout arrives as
                    // TimeoutException, which becomes USBTimeoutErr.
                    byte[] receiveBuffData = Receive(out endCode);
                    if (receiveBuffData == null) 
                    {
                        // On a failed read the list is dropped, so the callback receives null
                        // rather than an empty list.
                        receiveData = null;
                        threadResult = StickwriterResult.OtherError;
                        procResult = ProcessResult.USBReadErr;
                    } 
                    else 
                    {
                        receiveData.Add(receiveBuffData);
                        threadResult = StickwriterResult.NormalEnd;
                    }
                } 
                catch (System.TimeoutException) 
                {
                    receiveData = null;
                    threadResult = StickwriterResult.OtherError;
                    procResult = ProcessResult.USBTimeoutErr;
                }
                #endregion
            } 
            else 
            {
                receiveData = null;
            }
            
            // The callback runs before the completion message and reset, so the display still
            // shows the command as running while the caller handles the result.
            callBackMethod(ThreadResult, receiveData);
            DisplayProgress(commandName + " " + Messaging.StickWriterMessageResources.ProgressCommandCompletion, 100, 100);
            DisplayProgressReset();
        }
    }
}
