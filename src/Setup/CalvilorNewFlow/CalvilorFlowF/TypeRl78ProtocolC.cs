namespace Soldevan.StickWriter.Setup.CalvilorNewFlow.CalvilorFlowF
{
	/// <summary>
	/// RL78プロトコルCの設定を行う
	/// </summary>
	public enum TypeRl78ProtocolC : byte
	{
		/// <summary>
		/// 無効
		/// </summary>
		Disable = 0x00,

		/// <summary>
		/// 設定する
		/// </summary>
		Enable = 0x01
	}
}
