namespace Soldevan.StickWriter.HexFileManagement.HexFileConverter
{
	/// <summary>
	/// Hexファイルの形式
	/// </summary>
	internal enum HexFileType : int
	{
		/// <summary>IntelHex</summary>
		Intel = 0,

		/// <summary>MotorolaHex</summary>
		Motorola = 1
	}
}
