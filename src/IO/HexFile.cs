using System;
using System.Collections.Generic;
using System.IO;
using System.Security;

namespace Soldevan.StickWriter.IO
{
	/// <summary>
	/// Reads a hex file (Intel HEX or Motorola S-record) into its blocks. A block is the data up
	/// to an end record; a file holding several images holds one block per image.
	/// </summary>
	internal class HexFile : AbstractFile
	{
		#region	Fields
		/// <summary>Lines of the file, set by Load</summary>
		private string[] lines;
		#endregion


		#region	Properties "Public"
		/// <summary>
		/// The blocks of the file, in file order. Filled by Analyze.
		/// </summary>
		public List<HexData> HexData { get; private set; }
		#endregion


		#region	Constructor
		/// <summary>
		///		Constructor. Initialize the file path
		/// </summary>
		public HexFile(string path)
			: base(path)
		{
			HexData = new List<HexData>();
		}
		#endregion


		#region	Methods
		/// <summary>
		///	Loads the lines of the file. Returns an IOResults code (0 = Ok).
		/// </summary>
		public override int Load()
		{
			try
			{
				lines = File.ReadAllLines(FilePath);
			}
			catch (ArgumentNullException)
			{
				return (int)IOResults.ArgumentNull;
			}
			catch (ArgumentOutOfRangeException)
			{
				return (int)IOResults.ArgumentOutOfRange;
			}
			catch (ArgumentException)
			{
				return (int)IOResults.Argument;
			}
			catch (PathTooLongException)
			{
				return (int)IOResults.PathTooLong;
			}
			catch (DirectoryNotFoundException)
			{
				return (int)IOResults.DirectoryNotFound;
			}
			catch (FileNotFoundException)
			{
				return (int)IOResults.NotFound;
			}
			catch (IOException)
			{
				return (int)IOResults.IOError;
			}
			catch (UnauthorizedAccessException)
			{
				return (int)IOResults.UnauthorizedAccess;
			}
			catch (NotSupportedException)
			{
				return (int)IOResults.NotSupported;
			}
			catch (SecurityException)
			{
				return (int)IOResults.SecurityError;
			}

			return (int)IOResults.Ok;
		}

		/// <summary>
		/// A hex file is only read.
		/// </summary>
		public override int Save()
		{
			return (int)IOResults.NotSupported;
		}

		/// <summary>
		/// Releases the lines and the blocks
		/// </summary>
		public override void Dispose()
		{
			lines = null;
			HexData.Clear();
		}

		/// <summary>
		/// Loads the file and reads its records into HexData. Returns an AnalyzeResults code
		/// (0 = Ok).
		/// </summary>
		public int Analyze()
		{
			HexData.Clear();

			if (Load() != (int)IOResults.Ok)
			{
				return (int)AnalyzeResults.IOError;
			}

			SortedList<uint, byte> block = new SortedList<uint, byte>();
			uint baseAddress = 0;
			HexTypes hexType = HexTypes.Unidentified;

			foreach (string line in lines)
			{
				string record = line.Trim();
				if (record.Length == 0)
				{
					continue;
				}

				if (hexType == HexTypes.Unidentified)
				{
					hexType = (record[0] == ':') ? HexTypes.Intel : (record[0] == 'S') ? HexTypes.Motorola : HexTypes.Unknown;
					if (hexType == HexTypes.Unknown)
					{
						return (int)AnalyzeResults.UnsupportedFormat;
					}
				}

				AnalyzeResults result;
				bool isEnd;
				if (hexType == HexTypes.Intel)
				{
					result = analyzeIntelRecord(record, block, ref baseAddress, out isEnd);
				}
				else
				{
					result = analyzeMotorolaRecord(record, block, out isEnd);
				}
				if (result != AnalyzeResults.Ok)
				{
					return (int)result;
				}

				if (isEnd)
				{
					addBlock(block);
					block = new SortedList<uint, byte>();
					baseAddress = 0;
				}
			}
			addBlock(block);

			return (int)AnalyzeResults.Ok;
		}
		#endregion


		#region	Methods "Private"
		/// <summary>
		/// Adds the collected bytes as one block, unless there are none
		/// </summary>
		private void addBlock(SortedList<uint, byte> block)
		{
			if (block.Count != 0)
			{
				HexData.Add(new HexData(block));
			}
		}

		/// <summary>
		/// Reads one Intel HEX record ":LLAAAATT[DD..]CC"
		/// </summary>
		private AnalyzeResults analyzeIntelRecord(string record, SortedList<uint, byte> block, ref uint baseAddress, out bool isEnd)
		{
			isEnd = false;

			byte[] bytes;
			if (record[0] != ':' || !tryParseHex(record.Substring(1), out bytes) || bytes.Length < 5)
			{
				return AnalyzeResults.IllegalRecord;
			}
			if (bytes.Length != bytes[0] + 5)
			{
				return AnalyzeResults.LengthError;
			}

			byte sum = 0;
			foreach (byte b in bytes)
			{
				sum += b;
			}
			if (sum != 0)
			{
				return AnalyzeResults.CheckSumError;
			}

			if ((bytes[3] == 0x02 || bytes[3] == 0x04) && bytes[0] != 2)
			{
				return AnalyzeResults.LengthError;
			}

			uint offset = (uint)((bytes[1] << 8) | bytes[2]);
			switch (bytes[3])
			{
				case 0x00:
					return addData(block, baseAddress + offset, bytes, 4, bytes[0]);
				case 0x01:
					isEnd = true;
					break;
				case 0x02:
					baseAddress = (uint)((bytes[4] << 8) | bytes[5]) << 4;
					break;
				case 0x04:
					baseAddress = (uint)((bytes[4] << 8) | bytes[5]) << 16;
					break;
				case 0x03:
				case 0x05:
					break;
				default:
					return AnalyzeResults.NotSupported;
			}
			return AnalyzeResults.Ok;
		}

		/// <summary>
		/// Reads one Motorola S-record "STLLAAAA[DD..]CC"
		/// </summary>
		private AnalyzeResults analyzeMotorolaRecord(string record, SortedList<uint, byte> block, out bool isEnd)
		{
			isEnd = false;

			byte[] bytes;
			if (record.Length < 2 || record[0] != 'S' || !tryParseHex(record.Substring(2), out bytes) || bytes.Length < 2)
			{
				return AnalyzeResults.IllegalRecord;
			}
			if (bytes.Length != bytes[0] + 1)
			{
				return AnalyzeResults.LengthError;
			}

			byte sum = 0;
			foreach (byte b in bytes)
			{
				sum += b;
			}
			if (sum != 0xFF)
			{
				return AnalyzeResults.CheckSumError;
			}

			int addressLength;
			switch (record[1])
			{
				case '0':
				case '5':
				case '6':
					return AnalyzeResults.Ok;
				case '1':
				case '9':
					addressLength = 2;
					break;
				case '2':
				case '8':
					addressLength = 3;
					break;
				case '3':
				case '7':
					addressLength = 4;
					break;
				default:
					return AnalyzeResults.NotSupported;
			}
			if (bytes.Length < addressLength + 2)
			{
				return AnalyzeResults.LengthError;
			}

			if (record[1] >= '7')
			{
				isEnd = true;
				return AnalyzeResults.Ok;
			}

			uint address = 0;
			for (int i = 1; i <= addressLength; i++)
			{
				address = (address << 8) | bytes[i];
			}
			return addData(block, address, bytes, 1 + addressLength, bytes.Length - addressLength - 2);
		}

		/// <summary>
		/// Adds count bytes from bytes[index] at address onwards to the block
		/// </summary>
		private AnalyzeResults addData(SortedList<uint, byte> block, uint address, byte[] bytes, int index, int count)
		{
			for (int i = 0; i < count; i++)
			{
				if (block.ContainsKey(address))
				{
					return AnalyzeResults.AddressOverride;
				}
				block.Add(address, bytes[index + i]);
				address++;
			}
			return AnalyzeResults.Ok;
		}

		/// <summary>
		/// Converts a string of hex digit pairs into bytes
		/// </summary>
		private static bool tryParseHex(string text, out byte[] bytes)
		{
			bytes = null;
			if (text.Length % 2 != 0)
			{
				return false;
			}

			byte[] result = new byte[text.Length / 2];
			for (int i = 0; i < result.Length; i++)
			{
				if (!byte.TryParse(text.Substring(i * 2, 2), System.Globalization.NumberStyles.AllowHexSpecifier, System.Globalization.CultureInfo.InvariantCulture, out result[i]))
				{
					return false;
				}
			}
			bytes = result;
			return true;
		}
		#endregion
	}
}
