/*
 * Holds one process-wide mutable bool flag, starting false.
 */
namespace Soldevan.StickWriter.Setup
{
	internal static class OcdIDCalvilorNewFlowConverterShown
	{
		public static bool shown = false;
	}
}
