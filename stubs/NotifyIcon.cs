// Stand-in for the device's NotifyIcon library (tray icon). Called members only.
using System;
using System.Drawing;

namespace NotifyIconNS
{
	/// <summary>
	/// The program's icon in the tray; clicking it raises Click.
	/// </summary>
	public class NotifyIcon : IDisposable
	{
		private System.Windows.Forms.NotifyIcon icon = new System.Windows.Forms.NotifyIcon();

		public event EventHandler Click;

		/// <summary>
		/// The device's notification style; the desktop tray has only one.
		/// </summary>
		public bool Version6andAbove { get; set; }

		public NotifyIcon()
		{
			icon.Icon = SystemIcons.Application;
			icon.Click += delegate(object sender, EventArgs e) { if (Click != null) Click(this, e); };
		}

		public void Add()
		{
			icon.Visible = true;
		}

		public void Dispose()
		{
			icon.Dispose();
		}
	}
}
