namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// ブロック情報を継承しているか、直接参照しているかを判別
	/// </summary>
	public enum UseBlockType : int
	{
		/// <summary>
		/// 継承のパターン
		/// </summary>
		PROGRAM_TYPE = 1,
		
		/// <summary>
		/// データパターン
		/// </summary>
		DATA_TYPE = 2,

		/// <summary>
		/// ユーザーパターン
		/// </summary>
		USER_TYPE = 3
	}
}
