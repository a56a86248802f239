namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// 操作エリアを区分けする
	/// </summary>
	public enum OperationAreaType : int
	{
		/// <summary>チップのみ</summary>
		Chip,
		
		/// <summary>ブロックあり</summary>
		Block
	}
}
