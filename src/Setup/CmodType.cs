namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// 通信モードを指定
	/// </summary>
	public enum CmodType : byte
	{
		/// <summary>未設定(500000bps)</summary>
		BitRate_500000 = 0x00,

		/// <summary>SIO</summary>
		SIO = 0x01,

		/// <summary>SIOHS</summary>
		SIOWithHandShake = 0x02,

		/// <summary>UART</summary>
		UART = 0x03,

		/// <summary>シングルワイヤーUART</summary>
		SinglewireUART = 0x04
	}
}
