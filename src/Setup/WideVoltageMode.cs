namespace Soldevan.StickWriter.Setup
{
	/// <summary>ワイドボルテージ (1.8-3.6V)</summary>
	public enum WideVoltageMode : int
	{
	   /// <summary>
		/// セットしない
		/// </summary>
		Normal = 0x00,

		/// <summary>
		/// 1.8-3.6V
		/// </summary>
		WideVoltage = 0x01
	}
}
