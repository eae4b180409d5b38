using System.Windows.Forms;

namespace Dbasic.EnhancedControls
{
	/// <summary>
	/// A list; choosing an item runs name + "_selectionchanged" with its index and
	/// text. Index -1 is no selection and runs nothing.
	/// </summary>
	public class CEnhancedListBox : ListBox
	{
		private b4p b;
		public string name = "";

		public CEnhancedListBox(b4p b)
		{
			this.b = b;
		}

		public void AddEvents()
		{
			SelectedIndexChanged += delegate { b.CEnhancedObject.SelectionChanged(name, SelectedIndex, SelectedItem); };
		}
	}
}
