/*
 * Holds one process-wide mutable bool flag, initialized to false.
 */
namespace Soldevan.StickWriter.Setup.Renesas
{
	internal static class SecurityIDGenericBootConverterShown
	{
		public static bool shown = false;
	}
}
