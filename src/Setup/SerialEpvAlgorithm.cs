namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// シリアル番号付きEPVのシリアル番号の更新方法
	/// </summary>
	internal enum SerialEpvAlgorithm : int
	{
		/// <summary>増加</summary>
		Increment = 0x00,

		/// <summary>減少</summary>
		Decrement = 0x01
	}
}
