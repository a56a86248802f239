/*
 * Holds one process-wide bool flag; left unassigned, it starts false.
 */
namespace Soldevan.StickWriter.Setup.Renesas
{
	internal static class SecurityIDConverterShown
	{
		public static bool shown;
	}
}
