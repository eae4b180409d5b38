// Stand-in for the device's Hardware library: clipboard, the Today screen and the soft keyboard.
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace System
{
	/// <summary>
	/// The device's clipboard and soft keyboard, and the Today screen that the program hides
	/// behind.
	/// </summary>
	public class Hardware : IDisposable
	{
		/// <summary>
		/// Raised when the soft keyboard opens or closes.
		/// </summary>
		public event EventHandler SIPChanged;

		public Hardware()
		{
			InputPanel.Changed += OnChanged;
		}

		private void OnChanged(object sender, EventArgs e)
		{
			if (SIPChanged != null)
				SIPChanged(this, e);
		}

		public bool SIPEnabled
		{
			get { return InputPanel.open; }
		}

		/// <summary>
		/// The height in pixels of the soft keyboard, as on a QVGA device.
		/// </summary>
		public int SIPHeight
		{
			get { return 80; }
		}

		public void SetClipboardData(string text)
		{
			Clipboard.SetDataObject(text, true);
		}

		public string GetClipboardData()
		{
			return Clipboard.GetText();
		}

		/// <summary>
		/// Puts the program's windows behind the desktop: they are hidden until shown again, which
		/// works with or without a window manager.
		/// </summary>
		public void ShowTodayScreen()
		{
			foreach (Form form in new Collections.ArrayList(Application.OpenForms))
				form.Hide();
		}

		public void Dispose()
		{
			InputPanel.Changed -= OnChanged;
		}
	}
}
