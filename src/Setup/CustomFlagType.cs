/*
 * Declares a [Flags] byte enum whose members are single bits meant to be combined. It also
 * declares two static classes, each holding one shared, mutable bool flag that starts false.
 */
using System;

namespace Soldevan.StickWriter.Setup
{
		/// <summary>
		/// カスタムフラグの列挙型です。
		/// </summary>
		[Flags]
		public enum CustomFlagType : byte
		{
			/// <summary>CPUクロックを設定している</summary>
			CCLK = 0x01,
			
			/// <summary>toolログ無し</summary>
			NotEntry = 0x02,
			
			/// <summary>LowKcgModeで多重化あり</summary>
			MultipleFix = 0x04,

			/// <summary>IDコードチェック</summary>
			IDCodeCheck = 0x08,
		}
		
		internal static class CustomResetTimeConverterShown
		{
			public static bool shown = false;
		}
		
		internal static class CustomWaitTimeConverterShown
		{
			public static bool shown = false;
		}
}
