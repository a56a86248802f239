namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// 周辺クロックを選択できます。
	/// </summary>
	public enum PClockType : int
	{
		/// <summary>HEAPCLK</summary>
		HEAPCLK = 0,

		/// <summary>HEAPCLK2</summary>
		HEAPCLK2 = 1,

		/// <summary>HEAPCLK4</summary>
		HEAPCLK4 = 2
	}
}
