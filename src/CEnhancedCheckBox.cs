using System.Windows.Forms;

namespace Dbasic.EnhancedControls
{
	/// <summary>
	/// A check box; a click runs name + "_click", while code that sets Checked runs no sub.
	/// </summary>
	public class CEnhancedCheckBox : CheckBox
	{
		private b4p b;
		public string name = "";

		public CEnhancedCheckBox(b4p b)
		{
			this.b = b;
		}

		public void AddEvents()
		{
			if (b.htSubs.Contains(name + "_click"))
				Click += delegate { ((b4p.del0)b.htSubs[name + "_click"])(); };
		}
	}
}
