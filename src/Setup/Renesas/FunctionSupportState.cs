namespace Soldevan.StickWriter.Setup.Renesas
{
	/// <summary>
	/// 関数サポート状態
	/// </summary>
	public enum FunctionSupportState : byte		
	{
		/// <summary>非サポート</summary>
		NotSupport = 0x00,

		/// <summary>サポート</summary>
		Support = 0x01,

		/// <summary>モード2</summary>
		Mode2 = 0x02
	}
}
