using System;

namespace Soldevan.StickWriter
{
	/// <summary>
	/// The trace output shown in the main form's trace box. Each added line, and each clear, is
	/// passed to the TraceTextBoxChanged subscribers: the line as sender, null for a clear.
	/// </summary>
	internal class TraceLog
	{
		private static TraceLog instance;

		/// <summary>Trace box change event.</summary>
		public event TraceTextBoxChanged TraceTextBoxChangedEvent;

		/// <summary>
		/// The single shared trace log.
		/// </summary>
		public static TraceLog Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new TraceLog();
				}
				return instance;
			}
		}

		/// <summary>
		/// Whether Add writes; the main form follows its trace check box with it.
		/// </summary>
		public bool Enabled { get; set; }

		private TraceLog()
		{
		}

		/// <summary>
		/// Adds a line while the trace is enabled.
		/// </summary>
		public void Add(string message)
		{
			if (this.Enabled)
			{
				this.AddForce(message);
			}
		}

		/// <summary>
		/// Adds a line whether the trace is enabled or not (results the user must always see).
		/// </summary>
		public void AddForce(string message)
		{
			TraceTextBoxChanged handler = this.TraceTextBoxChangedEvent;
			if (handler != null)
			{
				handler(message, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Clears the trace.
		/// </summary>
		public void Clear()
		{
			TraceTextBoxChanged handler = this.TraceTextBoxChangedEvent;
			if (handler != null)
			{
				handler(null, EventArgs.Empty);
			}
		}
	}
}
