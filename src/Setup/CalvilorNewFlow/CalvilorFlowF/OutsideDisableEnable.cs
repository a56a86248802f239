namespace Soldevan.StickWriter.Setup.CalvilorNewFlow.CalvilorFlowF
{
	/// <summary>
	/// 外部フラッシュ制御を行うか
	/// </summary>
	public enum OutsideDisableEnable : int
	{
		/// <summary>
		/// 禁止
		/// </summary>
		OutsideDisable = 0x00,

		/// <summary>
		/// 内部指定
		/// </summary>
		InsideDisable = 0x01
	}
}
