namespace Soldevan.StickWriter.IO
{
	/// <summary>
	/// Hexファイルの種別
	/// </summary>
	internal enum HexTypes : byte
	{
		/// <summary>未識別</summary>
		Unidentified = 0,

		/// <summary>IntelHex</summary>
		Intel = 1,

		/// <summary>MotorolaHex</summary>
		Motorola = 2,

		/// <summary>不明</summary>
		Unknown = 0xff
	}
}
