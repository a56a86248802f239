/*
 * Sends a device command, then pulls a multi-part reply chunk by chunk on a worker thread. After
 * the command it reads a first reply whose leading byte must be 1. The loop then repeatedly sends
 * continue code 14 and reads one chunk, until the device answers with end code 0x0F. Progress is
 * measured against a per-command expected byte total, which for HEX file data is replaced by a
 * size read from the second chunk. The callback is called from inside the loop on completion or
 * failure. Failures before the loop only set threadResult and procResult and return.
 */
using System;
using System.Collections.Generic;

namespace Soldevan.StickWriter.StickWriterAccess
{
    /// <summary>
    /// データ受信用のコマンドクラス
    /// </summary>
    public class DataReceive : WorkThread
    {
        private StickwriterCommandCode command;  //実行するコマンド
        private byte[] option;                   //コマンドのオプションデータ

        /// <summary>
        /// 引数なしの同期型コール
        /// </summary>
        /// <param name="name">コマンドの名前</param>
        /// <param name="sc">コマンドコード</param>
        /// <param name="c">コール先</param>
        public DataReceive(string name, StickwriterCommandCode sc, CallBack c)
            : this(name, sc, c, null)
        {
        }

        /// <summary>
        /// 引数なし同期型のコールで、プログレスバーの表示のON/OFF付き
        /// </summary>
        /// <param name="name">コマンドの名前</param>
        /// <param name="sc">コマンドコード</param>
        /// <param name="update">プログレスバー表示をするかどうか</param>
        /// <param name="c">コール先</param>
        public DataReceive(string name, StickwriterCommandCode sc, bool update, CallBack c)
        {
            // This constructor and the next one do the same thing with the bool in a different
            // position; neither stores option bytes, so the command is sent without them.
            receiveData = new List<byte[]>();
            commandName = name;
            command = sc;
            callBackMethod = c;
            updateProgressFlg = update;
            commandCode = (byte)sc;
            stFlg = false;
        }

        /// <summary>
        /// 引数なし同期型のコールで、プログレスバーの表示のON/OFF付き
        /// </summary>
        /// <param name="name">コマンドの名前</param>
        /// <param name="sc">コマンドコード</param>
        /// <param name="update">プログレスバー表示をするかどうか</param>
        /// <param name="c">コール先</param>
        public DataReceive(string name, StickwriterCommandCode sc, CallBack c, bool update)
        {
            receiveData = new List<byte[]>();
            commandName = name;
            command = sc;
            callBackMethod = c;
            updateProgressFlg = update;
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
        public DataReceive(string name, StickwriterCommandCode sc, CallBack c, params byte[] opt)
        {
            // This constructor does not set updateProgressFlg.
            receiveData = new List<byte[]>();
            commandName = name;
            command = sc;
            option = opt;
            callBackMethod = c;
            commandCode = (byte)sc;
            stFlg = false;
        }

        /// <summary>
        /// 引数有り同期型でプログレスバーの表示のON/OFFあり
        /// </summary>
        /// <param name="name">コマンドの名前</param>
        /// <param name="sc">コマンドコード</param>
        /// <param name="c">コール先</param>
        /// <param name="update">プログレスバー表示をするかどうか</param>
        /// <param name="opt">コマンドオプション引数</param>
        public DataReceive(string name, StickwriterCommandCode sc, CallBack c, bool update, params byte[] opt)
        {
            receiveData = new List<byte[]>();
            commandName = name;
            command = sc;
            option = opt;
            callBackMethod = c;
            updateProgressFlg = update;
            commandCode = (byte)sc;
            stFlg = false;
        }

        /// <summary>
        /// DataReceiveを別スレッドで実行する
        /// </summary>
        public override void WorkMethod()
        {
            threadResult = StickwriterResult.NormalEnd;
            procResult = ProcessResult.NormalEnd;
            byte endCode;
            byte[] receiveBuffData;
            int receiveResult = 0;
            uint progressResult = 0;
            // This is the default expected size for commands not listed below; it only scales the
            // progress display and does not limit how much is read.
            uint progressMaxValue = 3328;
            // The timeout is chosen before sending so that it already applies to the first reply:
            // StartUp gets the short one, every other command the default.
            if (command == StickwriterCommandCode.StartUp)
            {
                ReceiveTimeoutChange(true); // StartUpの時にtimeoutを短くする
            }
            else
            {
                ReceiveTimeoutChange(false);// それ以外の時はtimeoutを通信デフォルトにする
            }
            // コマンドを送信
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
            // コマンドの戻りを受信
            if (threadResult == StickwriterResult.NormalEnd)
            {
                try
                {
                    // Only the first payload byte of this reply decides whether the transfer goes
                    // on; its endCode is not examined.
                    receiveBuffData = Receive(out endCode);
                    if (receiveBuffData == null)
                    {
                        threadResult = StickwriterResult.OtherError;
                        procResult = ProcessResult.USBReadErr;
                        // This path returns without calling the callback; the outcome is left in
                        // threadResult and procResult.
                        return;
                    }
                }
                catch (System.TimeoutException)
                {
                    threadResult = StickwriterResult.OtherError;
                    procResult = ProcessResult.USBTimeoutErr;
                    return;
                }

                // A first byte other than 1 ends the command without a callback. A value defined
                // in StickwriterResult becomes the thread result as it is; any other value becomes
                // OtherError.
                if ( receiveBuffData[0] != 1) 
                {
                    if (Enum.IsDefined(typeof(StickwriterResult),receiveBuffData[0]))
                    {
                        threadResult = (StickwriterResult)receiveBuffData[0];
                        return;
                    }
                    else
                    {
                        threadResult = StickwriterResult.OtherError;
                        return;
                    }
                }

                //ファイルがなくて、返事が「'B4h(応答失敗)の場合
                if (command == StickwriterCommandCode.GetParameterFileNameList && receiveBuffData[1] == 0) 
                {
                    // For the file-name list, a zero second byte means no chunks follow, so the
                    // method returns with NormalEnd, an empty receiveData and no callback.
                    return;
                }
                //GetHexFileDataのセキュリティエラー
                if (command == StickwriterCommandCode.GetHexFileData || command == StickwriterCommandCode.HexUploadPage)
                {
                    if (receiveBuffData[0] == 0x0E)
                    {
                        threadResult = StickwriterResult.HexFileSecurityError;
                        return;
                    }
                }

                #region データ受信
                // 戻りデータが20byte以内に収まっている場合は戻ってこないので取る必要はない
                // コマンドごとのデータ数取得
                if (command == StickwriterCommandCode.GetParameterFileData
                || command == StickwriterCommandCode.GetSettingFileData)
                {
                    // These totals only scale the bar. For example, after three 20-byte chunks of
                    // a parameter file it shows 60 of 16384.
                    progressMaxValue = 16384;
                }
                else if (command == StickwriterCommandCode.GetHexFileName)
                {
                    progressMaxValue = 531;
                }
                else if (command == StickwriterCommandCode.GetHexFileData)
                {
                    progressMaxValue = 0x10000;// 65535byte + CR
                }
                else if (command == StickwriterCommandCode.HexUploadPage)
                {
                    progressMaxValue = 516;// 512byte + CR
                }
                // Each pass is one request/response pair: the continue code asks for the next
                // chunk and exactly one Receive answers it. The loop ends only through a break: a
                // failed send, a failed or timed-out read, or the end code.
                while (true)
                {
                    // 継続受信のためのコマンドを送信
                    //次のデータをくれ！という合図b'00001110h (継続)
                    if (!Send((StickwriterCommandCode)14))
                    {
                        threadResult = StickwriterResult.OtherError;
                        procResult = ProcessResult.USBWriteErr;
                        // Chunks gathered so far go to the caller along with the error.
                        callBackMethod(StickwriterResult.OtherError, receiveData);
                        DisplayProgressReset();
                        break;
                    }
                    // ここでデータを受信
                    try
                    {
                        receiveBuffData = Receive(out endCode);
                        if (receiveBuffData == null)
                        {
                            threadResult = StickwriterResult.OtherError;
                            procResult = ProcessResult.USBReadErr;
                            callBackMethod(StickwriterResult.OtherError, receiveData);
                            break;
                        }
                    }
                    catch (System.TimeoutException)
                    {
                        threadResult = StickwriterResult.OtherError;
                        procResult = ProcessResult.USBTimeoutErr;
                        callBackMethod(StickwriterResult.OtherError, receiveData);
                        break;
                    }
                    // データがなくなったら抜ける
                    if (endCode == 0x0F)
                    {
                        // The reply that carries end code 0x0F is not added, so the list holds
                        // only the chunks received before it.
                        threadResult = StickwriterResult.NormalEnd;
                        // プログレスバーの表示
                        DisplayProgress(commandName + " " + Messaging.StickWriterMessageResources.ProgressCommandCompletion, progressResult, progressMaxValue);
                        callBackMethod(threadResult, receiveData);
                        break;
                    }
                    // List<byte[]>でデータを返す
                    receiveData.Add(receiveBuffData);

                    // プログレスバーのための処理
                    // 今受け取った取得数をコマンド終了時の合計とする
                    progressResult += (uint)receiveBuffData.Length;
                    // receiveResult counts stored chunks, so the value 2 below means the second
                    // chunk after the first reply.
                    receiveResult++;
                    if (command == StickwriterCommandCode.GetHexFileData)
                    {
                        if (receiveResult == 2)
                        {
                            // 最大サイズを取得
                            if (receiveBuffData[0] == 0) // アプリ
                            {
                                // For application data, bytes 9 to 12 of the second chunk hold the
                                // total size, most significant byte first. Reversing them lets
                                // BitConverter read the value on a little-endian machine. Example:
                                // 00 01 00 00 reversed to 00 00 01 00 gives 65536. The chunk must
                                // be at least 13 bytes long, or Array.Copy throws.
                                byte[] bytedate = new byte[4];
                                Array.Copy(receiveBuffData, 9, bytedate, 0, bytedate.Length);
                                Array.Reverse(bytedate);
                                progressMaxValue = BitConverter.ToUInt32(bytedate, 0);
                            }
                            else // ベリファイデータなので最大数を表示する必要はない
                            {
                                // Verify data keeps the default maximum and is read on to the end
                                // code.
                            }
                        }
                    }
                    else if (command == StickwriterCommandCode.HexUploadPage)
                    {
                        //何もしない
                    }

                    // プログレスバーの表示
                    DisplayProgress(commandName + " " + Messaging.StickWriterMessageResources.ProgressCommandRunning, progressResult, progressMaxValue);
                }
                // Clears the progress display after the loop ends, whether it ended on success or
                // on a failure inside it.
                DisplayProgressReset();
                #endregion
            }
        }

    }
}
