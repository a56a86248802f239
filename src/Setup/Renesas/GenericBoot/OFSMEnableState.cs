namespace Soldevan.StickWriter.Setup.Renesas.GenericBoot
{
	/// <summary>
	/// Generic Bootで使用する有効状態
	/// </summary>
	public enum OFSMEnableState : int
	{
		/// <summary>
		/// Generic Bootで使用するための無効状態
		/// </summary>
		Disable = 0x00,
		
		/// <summary>
		/// Generic Bootで使用するための有効状態
		/// </summary>
		Enable = 0x01

	}
}
