using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Dbasic
{
	/// <summary>
	/// The built-in functions that the subs call as Other.X: text, pictures, colours, files and
	/// the registered controls.
	/// </summary>
	public class Other
	{
		private b4p b;

		public Other(b4p b)
		{
			this.b = b;
		}

		/// <summary>
		/// count characters of text from start, which is 0-based.
		/// </summary>
		public string SubString(string text, int start, int count)
		{
			return text.Substring(start, count);
		}

		/// <summary>
		/// A file path gives the picture in that file; a bitmap is given back as it is. The file
		/// is read through a stream so that MONO_IOMAP maps a path with "\\".
		/// </summary>
		public Bitmap GetBitmapFromString(object picture)
		{
			if (picture is Bitmap)
				return (Bitmap)picture;
			return new Bitmap(new MemoryStream(File.ReadAllBytes((string)picture)));
		}

		/// <summary>
		/// The red, green and blue parts of a colour, in that order.
		/// </summary>
		public string[] GetRGB(Color color)
		{
			return new string[] { color.R.ToString(b4p.cul), color.G.ToString(b4p.cul), color.B.ToString(b4p.cul) };
		}

		/// <summary>
		/// Fills the list registered as listName with the paths of the files in folder that match
		/// pattern, and returns how many there are.
		/// </summary>
		public int FileSearch(string listName, string folder, string pattern)
		{
			ArrayList list = (ArrayList)b.htControls[listName];
			list.AddRange(Directory.GetFiles(folder, pattern));
			return list.Count;
		}

		/// <summary>
		/// The names, without the leading "_", of the registered controls on form formName, or
		/// of every registered control when formName is "".
		/// </summary>
		public string[] GetControls(string formName)
		{
			ArrayList names = new ArrayList();
			foreach (DictionaryEntry de in b.htControls)
			{
				Control c = de.Value as Control;
				if (c != null && (formName == "" || c.FindForm() == b.htControls["_" + formName.ToLower(b4p.cul)]))
					names.Add(((string)de.Key).Substring(1));
			}
			return (string[])names.ToArray(typeof(string));
		}

		/// <summary>
		/// The kind of the control registered as name: "Label", "CheckBox", "TextBox" and so on.
		/// </summary>
		public string ControlType(string name)
		{
			return b.htControls["_" + name.ToLower(b4p.cul)].GetType().Name.Replace("CEnhanced", "");
		}
	}
}
