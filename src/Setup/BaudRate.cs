using Soldevan.StickWriter.ComponentModel;
using Soldevan.StickWriter.Setup;
namespace Soldevan.StickWriter.Setup
{
	/// <summary>通信のボーレート</summary>
	public enum BaudRate : uint
	{
        /// <summary>Baudrate500000</summary>
        [Flow(FlowType.FlowE)]
        [Flow(FlowType.FlowF)]
        [DisplayString("500000 bps")]
        Bps500000 = 500000,

		/// <summary>BaudRate 153600</summary>
		[Flow(FlowType.FlowA)]
		[DisplayString("153600 bps")]
		Bps153600 = 153600,
		
		/// <summary>BaudRate 115200</summary>
		[Flow(FlowType.FlowA)]
		[Flow(FlowType.FlowB)]
		[Flow(FlowType.FlowE)]
		[Flow(FlowType.FlowF)]
		[DisplayString("115200 bps")]
		Bps115200 = 115200,
		
		/// <summary>BaudRate 86400</summary>
		[Flow(FlowType.FlowB)]
		[DisplayString("86400 bps")]
		Bps86400 = 86400,
		
		/// <summary>BaudRate 76800</summary>
		[Flow(FlowType.FlowA)]
		[DisplayString("76800 bps")]
		Bps76800 = 76800,
		
		/// <summary>BaudRate 38400</summary>
		[Flow(FlowType.FlowA)]
		[DisplayString("38400 bps")]
		Bps38400 = 38400,
		
		/// <summary>BaudRate 31250</summary>
		[Flow(FlowType.FlowA)]
		[DisplayString("31250 bps")]
		Bps31250 = 31250,
		
		/// <summary>BaudRate 19200</summary>
		[Flow(FlowType.FlowA)]
		[DisplayString("19200 bps")]
		Bps19200 = 19200,
		
		/// <summary>BaudRate 9600</summary>
		[Flow(FlowType.FlowA)]
		[Flow(FlowType.FlowE)]
		[DisplayString("9600 bps")]
		Bps9600 = 9600,

		/// <summary>BaudRate 300K</summary>
		[Flow(FlowType.FlowC)]
		[Flow(FlowType.FlowD)]
		[DisplayString("300K bps")]
		Bps300000 = 300000,
		
		/// <summary>BaudRate 200K</summary>
		[Flow(FlowType.FlowC)]
		[Flow(FlowType.FlowD)]
		[DisplayString("200K bps")]
		Bps200000 = 200000,
		
		/// <summary>BaudRate 250K</summary>
		[Flow(FlowType.FlowD)]
		[DisplayString("250K bps")]
		Bps250000 = 250000,

		/// <summary>BaudRate 125K</summary>
		[Flow(FlowType.FlowD)]
		[DisplayString("125K bps")]
		Bps125000 = 125000,

		/// <summary>BaudRate 100K</summary>
		[Flow(FlowType.FlowC)]
		[Flow(FlowType.FlowD)]
		[DisplayString("100K bps")]
		Bps100000 = 100000
	}
}
