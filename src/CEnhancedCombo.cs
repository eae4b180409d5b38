using System.Windows.Forms;

namespace Dbasic.EnhancedControls
{
	/// <summary>
	/// A drop-down list; choosing an item runs name + "_selectionchanged" with its index and
	/// text. Index -1 is no selection and runs nothing.
	/// </summary>
	public class CEnhancedCombo : ComboBox
	{
		private b4p b;
		public string name = "";

		public CEnhancedCombo(b4p b)
		{
			this.b = b;
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		public void AddEvents()
		{
			SelectedIndexChanged += delegate { b.CEnhancedObject.SelectionChanged(name, SelectedIndex, SelectedItem); };
		}
	}
}
