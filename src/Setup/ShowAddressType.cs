namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// Hexファイルの表示設定列挙型です。
	/// </summary>
	public enum  ShowAddressType : int
	{
		/// <summary>ブロックNoを表示</summary>
		Block,
		
		/// <summary>アドレスを表示</summary>
		Address
	}
}
