using System.Windows.Forms;

namespace Dbasic.EnhancedControls
{
	/// <summary>
	/// A table of rows and columns; a click runs name + "_click".
	/// </summary>
	public class CEnhancedTable : DataGrid
	{
		private b4p b;
		public string name;

		public CEnhancedTable(b4p b, string name)
		{
			this.b = b;
			this.name = name;
		}

		public void AddEvents()
		{
			if (b.htSubs.Contains(name + "_click"))
				Click += delegate { ((b4p.del0)b.htSubs[name + "_click"])(); };
		}
	}
}
