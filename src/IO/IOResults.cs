namespace Soldevan.StickWriter.IO
{
	/// <summary>
	/// IO処理結果コード
	/// </summary>
	internal enum IOResults : int
	{
		/// <summary>異常なし</summary>
		Ok = 0,
		
		/// <summary>Null参照 例外変換コード</summary>
		ArgumentNull = -1,

		/// <summary>無効な引数  例外変換コード</summary>
		Argument = -2,
		
		/// <summary>非対応メソッド 例外変換コード</summary>
		NotSupported = -3,

		/// <summary>FileNotFound  ファイルが見つからない 例外変換コード</summary>
		NotFound = -4,
		
		/// <summary>IOError  IOエラー 例外変換コード</summary>
		IOError = -5,
		
		/// <summary>SecurityError ファイルの作成/修正権限がない 例外変換コード</summary>
		SecurityError = -6,
		
		/// <summary>DirectoryNotFound フォルダが見つからないエラー 例外変換コード</summary>
		DirectoryNotFound = -7,
		
		/// <summary>UnauthorizedAccess ファイルの作成/修正権限がない 例外変換コード</summary>
		UnauthorizedAccess = -8,
		
		/// <summary>PathTooLong 260文字を超えるファイル名  例外変換コード</summary>
		PathTooLong = -9,
		
		/// <summary>ArgumentOutOfRange ファイルサイズが大きい 例外変換コード </summary>
		ArgumentOutOfRange = -10
	}
}
