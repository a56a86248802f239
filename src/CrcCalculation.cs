namespace Soldevan.StickWriter
{
	/// <summary>
	/// CRC of setting and parameter files. Those files carry their CRC as a little-endian UInt32
	/// in bytes 2 to 5, so those four bytes are left out of the calculation: a file's stored CRC
	/// then matches the CRC calculated over the whole file as stored.
	/// </summary>
	internal static class CrcCalculation
	{
		/// <summary>Index of the first byte of the stored CRC.</summary>
		private const int CRC_INDEX = 2;

		/// <summary>Length of the stored CRC.</summary>
		private const int CRC_LENGTH = 4;

		/// <summary>CRC-32 polynomial (reflected).</summary>
		private const uint POLYNOMIAL = 0xEDB88320;

		private static readonly uint[] table = createTable();

		/// <summary>
		/// Calculates the CRC-32 of data, leaving out bytes 2 to 5 (the stored CRC).
		/// </summary>
		public static uint CalculateFileCrc(byte[] data)
		{
			uint crc = 0xFFFFFFFF;

			for (int i = 0; i < data.Length; i++)
			{
				if (i >= CRC_INDEX && i < CRC_INDEX + CRC_LENGTH)
				{
					continue;
				}
				crc = Update(crc, data[i]);
			}

			return crc ^ 0xFFFFFFFF;
		}

		/// <summary>
		/// Feeds one byte into a running CRC-32 (started at 0xFFFFFFFF, finished by XOR with
		/// 0xFFFFFFFF).
		/// </summary>
		public static uint Update(uint crc, byte value)
		{
			return table[(crc ^ value) & 0xFF] ^ (crc >> 8);
		}

		private static uint[] createTable()
		{
			uint[] result = new uint[256];

			for (uint n = 0; n < 256; n++)
			{
				uint c = n;
				for (int k = 0; k < 8; k++)
				{
					c = ((c & 1) != 0) ? (POLYNOMIAL ^ (c >> 1)) : (c >> 1);
				}
				result[n] = c;
			}

			return result;
		}
	}
}
