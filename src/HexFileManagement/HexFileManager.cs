using System;
using Soldevan.StickWriter.StickWriterAccess;

namespace Soldevan.StickWriter.HexFileManagement
{
	/// <summary>
	/// Keeps what is known of the StickWriter's four hex file slots (file name, recorded date,
	/// size) and tells its subscribers when a slot changes: HexFileNameChanged with the slot index
	/// and the file name, HexFileInformationChanged with the slot (HexFileSaveSlotNo) as sender.
	/// </summary>
	internal class HexFileManager
	{
		/// <summary>Number of hex file slots.</summary>
		private const int SLOT_COUNT = 4;

		/// <summary>Size of the CRC ranges of Fp4CrcType.</summary>
		private const int CRC_RANGE_1MBYTE = 0x100000;

		private static HexFileManager instance;

		private readonly string[] fileNames = new string[SLOT_COUNT];
		private readonly DateTime?[] recordedDates = new DateTime?[SLOT_COUNT];
		private readonly uint[] fileSizes = new uint[SLOT_COUNT];

		/// <summary>File name change of a slot (slot index 0-3, file name; "" when empty).</summary>
		public event TextBoxChange HexFileNameChanged;

		/// <summary>Information change of a slot; the sender is the slot.</summary>
		public event HexFileInformationChangedEventHandler HexFileInformationChanged;

		/// <summary>
		/// The single shared hex file manager.
		/// </summary>
		public static HexFileManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new HexFileManager();
				}
				return instance;
			}
		}

		private HexFileManager()
		{
			for (int i = 0; i < SLOT_COUNT; i++)
			{
				this.fileNames[i] = "";
			}
		}

		/// <summary>
		/// Records the file held by a slot.
		/// </summary>
		public void SetHexInfo(HexFileSaveSlotNo slotNo, string fileName, DateTime recordedDate, uint fileSize)
		{
			int index = (int)slotNo;
			this.fileNames[index] = fileName;
			this.recordedDates[index] = recordedDate;
			this.fileSizes[index] = fileSize;
			this.OnChanged(slotNo);
		}

		/// <summary>
		/// Records a slot as empty.
		/// </summary>
		public void SetHexInfo(HexFileSaveSlotNo slotNo)
		{
			int index = (int)slotNo;
			this.fileNames[index] = "";
			this.recordedDates[index] = null;
			this.fileSizes[index] = 0;
			this.OnChanged(slotNo);
		}

		/// <summary>
		/// Erases a slot on the StickWriter; the slot is recorded as empty whatever the result.
		/// </summary>
		public void EraseHexFile(HexFileSaveSlotNo slotNo)
		{
			StickwriterAccess.Instance.EraseHexFile(slotNo);
			this.SetHexInfo(slotNo);
		}

		/// <summary>File name of a slot; "" when the slot is empty.</summary>
		public string GetFileName(HexFileSaveSlotNo slotNo)
		{
			return this.fileNames[(int)slotNo];
		}

		/// <summary>Recorded date of a slot; null when the slot is empty.</summary>
		public DateTime? GetRecordedDate(HexFileSaveSlotNo slotNo)
		{
			return this.recordedDates[(int)slotNo];
		}

		/// <summary>File size of a slot; 0 when the slot is empty.</summary>
		public uint GetFileSize(HexFileSaveSlotNo slotNo)
		{
			return this.fileSizes[(int)slotNo];
		}

		/// <summary>
		/// Computes the PC-side checksums of a slot image: the byte sum and the CRC-32 over each
		/// range of Fp4CrcType, the image filled up with 0xFF (erased flash) to the range size.
		/// </summary>
		public HexFileChecksumValue FP4CheckSum(byte[] data)
		{
			int sum = 0;
			foreach (byte b in data)
			{
				sum += b;
			}

			return new HexFileChecksumValue(sum,
				Crc(data, Fp4CrcType.Crc1Mbyte).ToString("X8"),
				Crc(data, Fp4CrcType.Crc2Mbyte).ToString("X8"));
		}

		private void OnChanged(HexFileSaveSlotNo slotNo)
		{
			TextBoxChange nameHandler = this.HexFileNameChanged;
			if (nameHandler != null)
			{
				nameHandler((int)slotNo, this.fileNames[(int)slotNo]);
			}

			HexFileInformationChangedEventHandler infoHandler = this.HexFileInformationChanged;
			if (infoHandler != null)
			{
				infoHandler(slotNo, EventArgs.Empty);
			}
		}

		/// <summary>
		/// CRC-32 over the range of crcType: data beyond the range is left out, a shorter image is
		/// followed by 0xFF.
		/// </summary>
		private static uint Crc(byte[] data, Fp4CrcType crcType)
		{
			int range = (crcType == Fp4CrcType.Crc2Mbyte) ? CRC_RANGE_1MBYTE * 2 : CRC_RANGE_1MBYTE;
			uint crc = 0xFFFFFFFF;

			for (int i = 0; i < range; i++)
			{
				crc = CrcCalculation.Update(crc, (i < data.Length) ? data[i] : (byte)0xFF);
			}

			return crc ^ 0xFFFFFFFF;
		}
	}
}
