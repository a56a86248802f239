using Soldevan.StickWriter.ComponentModel;
using Soldevan.StickWriter.Setup;
namespace Soldevan.StickWriter.Setup
{
	/// <summary>供給する発振クロック</summary>
	public enum SupplyOscillatorClock : uint
	{
		/// <summary>1MHz</summary>
		[DisplayString("1 MHz")]
		Clock1MHz = 1000000,

		/// <summary>2MHz</summary>
		[DisplayString("2 MHz")]
		Clock2MHz = 2000000,

		/// <summary>4MHz</summary>
		[DisplayString("4 MHz")]
		Clock4MHz = 4000000,

		/// <summary>6MHz</summary>
		[DisplayString("6 MHz")]
		Clock6MHz = 6000000,

		/// <summary>8MHz</summary>
		[DisplayString("8 MHz")]
		Clock8MHz = 8000000
	}
}
