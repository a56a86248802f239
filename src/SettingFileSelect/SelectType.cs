namespace Soldevan.StickWriter.SettingFileSelect
{
	/// <summary>
	/// 選択タイプを示す
	/// </summary>
	public enum SelectType : int
	{	
		/// <summary>ダウンロード</summary>
		Download=0,
		
		/// <summary>アップロード</summary>
		Upload,
		
		/// <summary>選択</summary>
		Select,

        /// <summary>削除</summary>
        Erase
	}
}
