namespace Soldevan.StickWriter
{
	/// <summary>
	/// イベント番号
	/// </summary>
	public enum eventNo : uint
	{
		/// <summary>ファームウェア自動更新</summary>
		FW_AUTOUPDATE = 0
	}
}
