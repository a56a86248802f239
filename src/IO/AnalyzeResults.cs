namespace Soldevan.StickWriter.IO
{
	/// <summary>
	/// Hexファイル解析結果コード
	/// </summary>
	public enum AnalyzeResults : byte
	{
		/// <summary>異常なし</summary>
		Ok = 0,

		/// <summary>不正なレコード</summary>
		IllegalRecord = 1,

		/// <summary>長さエラー</summary>
		LengthError = 2,

		/// <summary>チェックサムエラー</summary>
		CheckSumError = 3,

		/// <summary>アドレスの重複</summary>
		AddressOverride = 4,

		/// <summary>非対応</summary>
		NotSupported = 5,

		/// <summary>非対応フォーマット</summary>
		UnsupportedFormat = 6,

		/// <summary>IOエラー</summary>
		IOError = 7
	}
}
