namespace Soldevan.StickWriter.Setup.Renesas
{
	/// <summary>
	/// 端子のプルモード
	/// </summary>
	public enum PullModes : byte
	{
		/// <summary>HL</summary>
		HL = 0x00,

		/// <summary>LL</summary>
		LL = 0x01,

		/// <summary>LH</summary>
		LH = 0x02,

		/// <summary>HH</summary>
		HH = 0x03
	}
}
