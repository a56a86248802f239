namespace Soldevan.StickWriter
{
	/// <summary>
	/// デバイス種別
	/// </summary>
	public enum Devices : byte
	{
		/// <summary>未識別</summary>
		Unidentified = 0,

		/// <summary>SG2</summary>
		SG2 = 2,

		/// <summary>JG3</summary>
		JG3 = 3
	}
}
