// Stand-in for the device's TabControl library. Called members only.
using System.Drawing;
using System.Windows.Forms;

namespace TabControl
{
	/// <summary>
	/// A tab control placed on a form; pages are addressed by index from 0.
	/// </summary>
	public class TabControl
	{
		private System.Windows.Forms.TabControl tabs = new System.Windows.Forms.TabControl();

		public TabControl(Control parent, int left, int top, int width, int height)
		{
			tabs.Bounds = new Rectangle(left, top, width, height);
			parent.Controls.Add(tabs);
		}

		public void AddTabPage(string text)
		{
			tabs.TabPages.Add(text);
		}

		public void RemoveTabPage(int index)
		{
			tabs.TabPages.RemoveAt(index);
		}

		public int PageCount()
		{
			return tabs.TabPages.Count;
		}

		public void SetText(int index, string text)
		{
			tabs.TabPages[index].Text = text;
		}

		public void SetColor(int index, Color color)
		{
			tabs.TabPages[index].BackColor = color;
		}

		public void AddControl(Control control, int index, int left, int top)
		{
			tabs.TabPages[index].Controls.Add(control);
			control.Location = new Point(left, top);
		}

		public int SelectedIndex
		{
			get { return tabs.SelectedIndex; }
			set { tabs.SelectedIndex = value; }
		}

		public int Left
		{
			get { return tabs.Left; }
			set { tabs.Left = value; }
		}

		public int Top
		{
			get { return tabs.Top; }
			set { tabs.Top = value; }
		}

		public int Width
		{
			get { return tabs.Width; }
			set { tabs.Width = value; }
		}

		public int Height
		{
			get { return tabs.Height; }
			set { tabs.Height = value; }
		}
	}
}
