namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// Hexファイルのスロット
	/// </summary>
	public enum HexFileSlotType : int
	{
		/// <summary>スロット1</summary>
		HexSlot1 = 0,

		/// <summary>スロット2</summary>
		HexSlot2 = 1,

		/// <summary>スロット3</summary>
		HexSlot3 = 2,

		/// <summary>スロット4</summary>
		HexSlot4 = 3
	}
}
