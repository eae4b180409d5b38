// Stand-in for the device's soft keyboard panel (Microsoft.WindowsCE.Forms.InputPanel).
using System;

namespace Microsoft.WindowsCE.Forms
{
	/// <summary>
	/// The device's one soft keyboard: Enabled opens and closes it, and System.Hardware reports
	/// it.
	/// </summary>
	public class InputPanel
	{
		internal static bool open;
		internal static event EventHandler Changed;

		public bool Enabled
		{
			get { return open; }
			set
			{
				if (open == value)
					return;
				open = value;
				if (Changed != null)
					Changed(null, EventArgs.Empty);
			}
		}
	}
}
