// Stand-in for the device's FormLib library (context menu). Called members only.
using System;
using System.Windows.Forms;

namespace FormLib
{
	/// <summary>
	/// A context menu of texts; clicking an item keeps its index in SelectedIndex and raises Click.
	/// </summary>
	public class ContextMenu : IDisposable
	{
		public System.Windows.Forms.ContextMenu Value = new System.Windows.Forms.ContextMenu();
		public int SelectedIndex = -1;

		public event EventHandler Click;

		public void AddItem(string text)
		{
			Value.MenuItems.Add(text, OnItemClick);
		}

		private void OnItemClick(object sender, EventArgs e)
		{
			SelectedIndex = ((MenuItem)sender).Index;
			if (Click != null)
				Click(this, e);
		}

		public void RemoveItem(int index)
		{
			Value.MenuItems.RemoveAt(index);
		}

		public int Count
		{
			get { return Value.MenuItems.Count; }
		}

		public void Dispose()
		{
			Value.Dispose();
		}
	}
}
