namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// 電源電圧の供給元を指定
	/// </summary>
	public enum VolTageType : int
	{
		/// <summary>5V出力</summary>
		Output5V = 80,

		/// <summary>3.3V出力</summary>
		Output33V = 51,

		/// <summary>ターゲットから供給</summary>
		OutputTarget = 0
	}
}
