namespace Soldevan.StickWriter.Setup.Renesas
{
    /// <summary>
    /// 設定ファイル情報クラス（R8C標準シリアル）
    /// Same image as the R32C setting file; only the parameter file (PRMFileStandardSerial) differs.
    /// </summary>
    internal class SETFileStandardSerial : SETFileStandardSerialR32
    {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <param name="paramData">パラメータファイル情報</param>
        /// <param name="settingData">設定モードファイル情報</param>
        internal SETFileStandardSerial(PRMFileRenesas paramData, byte[] settingData)
            : base(paramData as PRMFileStandardSerialR32, settingData)
        {
        }

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <param name="paramData">パラメータファイル情報</param>
        /// <param name="settingName">設定モードファイル名</param>
        internal SETFileStandardSerial(PRMFileRenesas paramData, string settingName)
            : base(paramData, settingName)
        {
        }
    }
}
