using System.Windows.Forms;

namespace Dbasic.EnhancedControls
{
	/// <summary>
	/// A panel that holds other controls; a click runs name + "_click".
	/// </summary>
	public class CEnhancedPanel : Panel
	{
		private b4p b;
		public string name = "";

		public CEnhancedPanel(b4p b)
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
