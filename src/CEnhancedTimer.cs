using System.Windows.Forms;

namespace Dbasic.EnhancedControls
{
	/// <summary>
	/// A timer; each tick runs name + "_tick".
	/// </summary>
	public class CEnhancedTimer : Timer
	{
		private b4p b;
		public string name = "";

		public CEnhancedTimer(b4p b)
		{
			this.b = b;
		}

		public void AddEvents()
		{
			if (b.htSubs.Contains(name + "_tick"))
				Tick += delegate { ((b4p.del0)b.htSubs[name + "_tick"])(); };
		}
	}
}
