namespace Soldevan.StickWriter
{
	/// <summary>
	/// パラメータファイルの登録種別
	/// </summary>
	public enum ParameterFileRegisterType : int
	{
		/// <summary>新規</summary>
		New = 0,

		/// <summary>既存を上書き</summary>
		ExistOverWrite = 1,

		/// <summary>ライセンスなしの新規</summary>
		LicenseLessNew = 2
	}
}
