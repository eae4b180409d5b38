using System.Windows.Forms;

namespace Dbasic.EnhancedControls
{
	/// <summary>
	/// A number box; each change of its value runs name + "_valuechanged".
	/// </summary>
	public class CEnhancedNumUpDown : NumericUpDown
	{
		private b4p b;
		public string name = "";

		public CEnhancedNumUpDown(b4p b)
		{
			this.b = b;
		}

		public void AddEvents()
		{
			if (b.htSubs.Contains(name + "_valuechanged"))
				ValueChanged += delegate { ((b4p.del0)b.htSubs[name + "_valuechanged"])(); };
		}
	}
}
