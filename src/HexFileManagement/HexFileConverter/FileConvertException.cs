/*
 * Declares a public exception whose constructors pass their message, and an optional cause,
 * straight to Exception.
 */
using System;

namespace Soldevan.StickWriter.HexFileManagement.HexFileConverter
{
    // HEXファイル変換例外
    //   メッセージは利用者に表示する変換エラーの内容（行番号とレコードを含む）。
    public class FileConvertException : Exception
    {
        public FileConvertException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// The cause stays reachable through InnerException.
        /// </summary>
        public FileConvertException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
