namespace Soldevan.StickWriter.Setup
{
	/// <summary>リセットタイプを選択できます。</summary>
	public enum RType : int
	{
		/// <summary>リセット指定しない</summary>
		TYPE_1 = 1,
		
		/// <summary>リセット指定する</summary>
		TYPE_2 = 2
	}
}
