using System.Drawing;
using System.Windows.Forms;

namespace Dbasic.EnhancedControls
{
	/// <summary>
	/// A button that shows a picture; a click runs name + "_click".
	/// </summary>
	public class CEnhancedImageButton : Button
	{
		private b4p b;
		public string name = "";

		public CEnhancedImageButton(b4p b)
		{
			this.b = b;
		}

		public Bitmap MyBitmap
		{
			set { BackgroundImage = value; }
		}

		/// <summary>
		/// "ccenterimage" centres the picture, "cstretchimage" stretches it over the button.
		/// </summary>
		public string imageMode
		{
			set { BackgroundImageLayout = value == "cstretchimage" ? ImageLayout.Stretch : ImageLayout.Center; }
		}

		public void AddEvents()
		{
			if (b.htSubs.Contains(name + "_click"))
				Click += delegate { ((b4p.del0)b.htSubs[name + "_click"])(); };
		}
	}
}
