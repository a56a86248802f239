namespace Soldevan.StickWriter.HexFileManagement.HexFileConverter
{
	/// <summary>
	/// Sレコードの種別
	/// </summary>
	internal enum SrecordType : byte
	{
		/// <summary>S0</summary>
		Start = 0,

		/// <summary>S1</summary>
		Data16 = 1,

		/// <summary>S2</summary>
		Data24 = 2,

		/// <summary>S3</summary>
		Data32 = 3,

		/// <summary>S4</summary>
		Simbol = 4,

		/// <summary>S5</summary>
		Count2Byte = 5,

		/// <summary>S6</summary>
		Count3Byte = 6,

		/// <summary>S7</summary>
		EndS3 = 7,

		/// <summary>S8</summary>
		EndS2 = 8,

		/// <summary>S9</summary>
		EndS1 = 9
	}
}
