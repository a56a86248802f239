namespace Soldevan.StickWriter.HexFileManagement
{
    /// <summary>
    /// Hexファイルの保存位置列挙型です。
    /// </summary>
	public enum HexFileSaveSlotNo : byte
	{
        /// <summary>Slot1位置です。</summary>
        Slot1 = 0x00,

        /// <summary>Slot2位置です。</summary>
        Slot2 = 0x01,

        /// <summary>Slot3位置です。</summary>
        Slot3 = 0x02,

        /// <summary>Slot4位置です。</summary>
        Slot4 = 0x03,

        /// <summary>未設定です。</summary>
        None  = 0xff
	}

    /// <summary>
    /// Hexファイルの保存位置列挙型です。
    /// </summary>
	public enum HexFileSaveSlotNoCALVILOR : byte
	{
        /// <summary>Slot1位置です。</summary>
        Slot1 = 0x00,

        /// <summary>Slot2位置です。</summary>
        Slot2 = 0x01,

        /// <summary>Slot3位置です。</summary>
        Slot3 = 0x02,

        /// <summary>Slot4位置です。</summary>
        Slot4 = 0x03
	}
}
