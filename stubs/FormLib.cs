// Stand-in for the device's FormLib library (form helpers). Called members only.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FormLib
{
	/// <summary>
	/// Helpers for one form: its Resize event, and text alignment, font styles and context menus
	/// of its controls.
	/// </summary>
	public class FormLib : IDisposable
	{
		private Form form;

		public event EventHandler Resize;

		public FormLib(Form form, object program)
		{
			this.form = form;
			form.Resize += OnResize;
		}

		private void OnResize(object sender, EventArgs e)
		{
			if (Resize != null)
				Resize(this, e);
		}

		/// <summary>
		/// Aligns a label's text: 0 left, 1 centre, 2 right.
		/// </summary>
		public void TextAlignment(Control control, int alignment)
		{
			((Label)control).TextAlign = alignment == 1 ? ContentAlignment.MiddleCenter : alignment == 2 ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
		}

		public void SetFontStyle(Control control, bool bold, bool underline, bool italic, bool strikeout)
		{
			FontStyle style = (bold ? FontStyle.Bold : 0) | (underline ? FontStyle.Underline : 0) | (italic ? FontStyle.Italic : 0) | (strikeout ? FontStyle.Strikeout : 0);
			control.Font = new Font(control.Font, style);
		}

		public void AddContextMenu(Control control, System.Windows.Forms.ContextMenu menu)
		{
			control.ContextMenu = menu;
		}

		public void Dispose()
		{
			form.Resize -= OnResize;
		}
	}
}
