namespace Soldevan.StickWriter.HexFileManagement
{
	/// <summary>
	/// Checksums of one hex file slot: the values computed on the PC from the slot's image (a sum
	/// and the CRCs over the 1 MB and 2 MB ranges, see Fp4CrcType) and the program, data and user
	/// boot checksums the StickWriter reports, as display strings.
	/// </summary>
	internal class HexFileChecksumValue
	{
		/// <summary>
		/// Takes the values computed on the PC; the StickWriter's checksums are set afterwards.
		/// </summary>
		public HexFileChecksumValue(int value, string checksum1, string checksum2)
		{
			this.Value = value;
			this.Crc1Mbyte = checksum1;
			this.Crc2Mbyte = checksum2;
		}

		/// <summary>Byte sum of the image.</summary>
		public int Value { get; set; }

		/// <summary>CRC over the first 1 MB (<see cref="Fp4CrcType.Crc1Mbyte"/>).</summary>
		public string Crc1Mbyte { get; set; }

		/// <summary>CRC over the first 2 MB (<see cref="Fp4CrcType.Crc2Mbyte"/>).</summary>
		public string Crc2Mbyte { get; set; }

		/// <summary>Program flash checksum.</summary>
		public string ProgramChecksum { get; set; }

		/// <summary>Data flash checksum.</summary>
		public string DataChecksum { get; set; }

		/// <summary>User boot flash checksum.</summary>
		public string UserBootChecksum { get; set; }
	}
}
