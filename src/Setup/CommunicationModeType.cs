namespace Soldevan.StickWriter.Setup
{
	/// <summary>
	/// 通信モードを指定
	/// </summary>
	public enum CommunicationModeType : byte
	{
		/// <summary>SIO</summary>
		SIO = 0x01,

		/// <summary>SIOHS</summary>
		SIOHS = 0x02,

		/// <summary>UART</summary>
		UART = 0x03,

		/// <summary>UART1Wire</summary>
		UART1Wire = 0x04,

		/// <summary>SIOKF2</summary>
		SIOKF2 =  0x05
	}
}
