using Soldevan.StickWriter.ComponentModel;
using Soldevan.StickWriter.Setup;
namespace Soldevan.StickWriter.Setup
{
	/// <summary>シリアルクロックの速度</summary>
	public enum SerialClockSpeed : uint
	{
		/// <summary>8MHz</summary>
		[DisplayString("8 MHz")]
		Sck8MHz = 8000000,

		/// <summary>4MHz</summary>
		[DisplayString("4 MHz")]
		Sck4MHz = 4000000,

		/// <summary>2MHz</summary>
		[DisplayString("2 MHz")]
		Sck2MHz = 2000000,

		/// <summary>1MHz</summary>
		[DisplayString("1 MHz")]
		Sck1MHz = 1000000,

		/// <summary>500KHz</summary>
		[DisplayString("500 KHz")]
		Sck500KHz = 500000,

		/// <summary>250KHz</summary>
		[DisplayString("250 KHz")]
		Sck250KHz = 250000,

		/// <summary>125KHz</summary>
		[DisplayString("125 KHz")]
		Sck125KHz = 125000,

		/// <summary>80KHz</summary>
		[DisplayString("80 KHz")]
		Sck80KHz = 80000,

		/// <summary>40KHz</summary>
		[DisplayString("40 KHz")]
		Sck40Kz = 40000,

		/// <summary>4KHz</summary>
		[DisplayString("4 KHz")]
		Sck4KHz = 4000
	}
}
