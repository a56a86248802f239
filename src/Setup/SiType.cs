namespace Soldevan.StickWriter.Setup
{
	/// <summary>リセットタイプを選択できます。</summary>
	public enum  SiType : int
	{
		/// <summary>リセット指定しない</summary>
		TYPE_1 = 1,
		
		/// <summary>リセット指定する</summary>
		TYPE_2 = 2,

		/// <summary>リセット指定しない</summary>
		TYPE_3 = 3,

        /// <summary>特殊コマンドが必要な機種</summary>
        TYPE_12 = 18
	}
}
