using System.Windows.Forms;

namespace Dbasic.EnhancedControls
{
	/// <summary>
	/// A text box; leaving it runs name + "_lostfocus".
	/// </summary>
	public class CEnhancedTextBox : TextBox, IText
	{
		private b4p b;
		public string name = "";

		public CEnhancedTextBox(b4p b)
		{
			this.b = b;
		}

		public string propName
		{
			get { return name; }
		}

		/// <summary>
		/// Several lines, with Enter starting a new one.
		/// </summary>
		public bool multiline
		{
			set { Multiline = AcceptsReturn = value; }
		}

		/// <summary>
		/// Mono's TextBox counts each line break inside the selection more than once here, so the
		/// length is taken from the selected text itself.
		/// </summary>
		public override int SelectionLength
		{
			get { return SelectedText.Length; }
			set { base.SelectionLength = value; }
		}

		public void AddEvents()
		{
			if (b.htSubs.Contains(name + "_lostfocus"))
				LostFocus += delegate { ((b4p.del0)b.htSubs[name + "_lostfocus"])(); };
		}
	}
}
