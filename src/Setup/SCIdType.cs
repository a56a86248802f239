namespace Soldevan.StickWriter.Setup
{
	/// <summary>SCIDタイプを指定</summary>
	public enum SCIdType : int
	{
		/// <summary>IDを使用する</summary>
		SC_ID_HIGH = 0x1,

		/// <summary>IDを使用しない</summary>
		SC_ID_LOW = 0x2
	}
}
