/*
 * Sends a single command, with option bytes when given, on a worker thread and reports only
 * whether the send worked; no reply is read, and the callback always receives null data.
 */
namespace Soldevan.StickWriter.StickWriterAccess
{
    /// <summary>
    /// 送信のみのコマンド実行クラス
    /// </summary>
    public class CommandSend : WorkThread
    {
        private StickwriterCommandCode command;  //実行するコマンド
        private byte[] option;                   //コマンドのオプションデータ

        /// <summary>
        /// 送信のみのコマンド実行クラス
        /// </summary>
        /// <param name="name">コマンドの名前</param>
        /// <param name="sc">コマンドコード</param>
        /// <param name="c">コールバック関数の呼び出し先</param>
        /// <param name="opt">コマンドのオプション</param>
        public CommandSend(string name, StickwriterCommandCode sc, CallBack c, params byte[] opt)
        {
            commandName = name;
            command = sc;
            option = opt;
            callBackMethod = c;
            commandCode = (byte)sc;
            stFlg = false;
        }


        /// <summary>
        /// CommandSendを別スレッドで実行する
        /// </summary>
        public override void WorkMethod()
        {
            threadResult = StickwriterResult.NormalEnd;
            procResult = ProcessResult.NormalEnd;

            // Only a null option selects the plain send; a call with no option bytes passes an
            // empty params array and still takes this branch.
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
            
            // threadResult stays NormalEnd unless Send returned false.
            callBackMethod(threadResult, null);
        }
    }

}
