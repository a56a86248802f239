namespace Soldevan.StickWriter.HexFileManagement
{
	/// <summary>
	/// CRC計算範囲の種別
	/// </summary>
	internal enum Fp4CrcType : int
	{
		/// <summary>1Mbyte</summary>
		Crc1Mbyte = 0,

		/// <summary>2Mbyte</summary>
		Crc2Mbyte = 1
	}
}
