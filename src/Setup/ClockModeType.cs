namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// クロック供給元を指定
	/// </summary>
    public enum ClockModeType : byte
    {
		/// <summary>
		/// 0:ターゲットのクロック
		/// </summary>
		TARGET_CLOCK = 0x00,

		/// <summary>
		/// 1:StickWriterから出力
		/// </summary>
		STICKWRITER_OUTPUT = 0x01
    }
}
