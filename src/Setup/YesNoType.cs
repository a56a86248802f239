namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// YesNo型選択（ユーザブートの消去）
	/// </summary>
	public enum YesNoType : int
	{
		/// <summary>はい</summary>
		Yes = 0x00,
		
		/// <summary>いいえ</summary>
		No = 0x01
	}
}
