using System.Drawing;
using System.Windows.Forms;

namespace Dbasic.EnhancedControls
{
	/// <summary>
	/// A form that fills the screen, as on the device, with a picture behind its controls that
	/// graphics paints on. Closing it runs name + "_close"; the main form then closes and ends the
	/// program unless that sub set cancelClose, and any other form is only hidden.
	/// </summary>
	public class CEnhancedForm : Form
	{
		private b4p b;
		public string name = "";
		public bool cancelClose = false;
		public Graphics graphics;

		public CEnhancedForm(b4p b)
		{
			this.b = b;
			StartPosition = FormStartPosition.Manual;
			Bounds = Screen.PrimaryScreen.Bounds;
			BackgroundImage = new Bitmap(Width, Height);
			graphics = Graphics.FromImage(BackgroundImage);
		}

		public void AddEvents()
		{
			if (b.htSubs.Contains(name + "_close"))
				FormClosing += delegate { if (!b.quitFlag) ((b4p.del0)b.htSubs[name + "_close"])(); };
		}

		/// <summary>
		/// Shows the form in front, restored if it was minimised, and runs name + "_show". The
		/// first form shown is the main form.
		/// </summary>
		public void show()
		{
			if (WindowState == FormWindowState.Minimized)
				WindowState = FormWindowState.Normal;
			Show();
			Activate();
			b.shownForm = this;
			if (b.mainForm == null)
				b.mainForm = this;
			if (b.htSubs.Contains(name + "_show"))
				((b4p.del0)b.htSubs[name + "_show"])();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			cancelClose = false;
			base.OnFormClosing(e);
			if (b.quitFlag)
				return;
			e.Cancel = cancelClose || this != b.mainForm;
			if (this != b.mainForm)
				Hide();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			if (this == b.mainForm)
				b.CloseProgram();
		}
	}
}
