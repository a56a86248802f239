namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// CPUクロックを選択できます。
	/// </summary>
	public enum CpuClockType : int
	{
		/// <summary>クロック0　指定</summary>
		CLOCK0,
		
		/// <summary>クロック1　指定</summary>
		CLOCK1
	}
}
