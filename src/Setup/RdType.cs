namespace Soldevan.StickWriter.Setup
{
	/// <summary>読み出しの可否を指定</summary>
	public enum RdType : int
	{
		/// <summary>読み出し禁止</summary>
		READ_DISABLE = 0,

		/// <summary>読み出し許可</summary>
		READ_ENABLE = 1
	}
}
