using System;
using System.Windows.Forms;
using Soldevan.StickWriter.Messaging;
using Soldevan.StickWriter.StickWriterAccess;

namespace Soldevan.StickWriter
{
	/// <summary>
	/// The program's start.
	/// </summary>
	internal static class Program
	{
		/// <summary>
		/// Opens the StickWriter and runs the main window. Without a writer to open the program
		/// ends before the window is shown.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			try
			{
				// The first access opens the USB device; it also creates MainForm.Instance.
				StickwriterAccess access = StickwriterAccess.Instance;
			}
			catch (ApplicationException)
			{
				// Only an old writer was found: the user has already been offered its version-up.
				return;
			}
			catch (InvalidOperationException)
			{
				MessageBox.Show(StickWriterMessageResources.StickWriterUsbError,
					StickWriterMessageResources.MessageBoxTitleError,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				return;
			}

			Application.Run(MainForm.Instance);
		}
	}
}
