namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// スタンドアロン時の動作
	/// </summary>
	public enum StandAloneModeType : int
	{
		/// <summary>イレース・プログラム・ベリファイ</summary>
		EPV = 1,

		/// <summary>ベリファイのみ</summary>
		VerifyOnly = 2,

		/// <summary>イレースのみ</summary>
		EraseOnly = 3,

		/// <summary>ブランクチェックのみ</summary>
		BlankCheckOnly = 4,

		/// <summary>動作なし</summary>
		NoOperation = 0
	}
}
