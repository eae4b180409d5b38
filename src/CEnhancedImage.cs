using System.Drawing;
using System.Windows.Forms;

namespace Dbasic.EnhancedControls
{
	/// <summary>
	/// A picture on a form.
	/// </summary>
	public class CEnhancedImage : PictureBox
	{
		private b4p b;
		public string name = "";

		public CEnhancedImage(b4p b)
		{
			this.b = b;
		}

		public string propName
		{
			get { return name; }
		}

		public Bitmap MyBitmap
		{
			set { Image = value; }
		}

		/// <summary>
		/// "cstretchimage" stretches the picture over the control, "ccenterimage" centres it.
		/// </summary>
		public string MyImageMode
		{
			set { SizeMode = value == "cstretchimage" ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.CenterImage; }
		}

		public void AddEvents()
		{
			if (b.htSubs.Contains(name + "_click"))
				Click += delegate { ((b4p.del0)b.htSubs[name + "_click"])(); };
		}
	}
}
