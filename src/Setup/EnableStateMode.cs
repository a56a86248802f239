namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// 有効状態のモードを指定
	/// </summary>
	public enum EnableStateMode : int
	{
		/// <summary>無効</summary>
		Disable = 0x00,
		
		/// <summary>有効</summary>
		Enable = 0x01

	}
}
