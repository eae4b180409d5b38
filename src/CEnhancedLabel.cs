using System.Windows.Forms;

namespace Dbasic.EnhancedControls
{
	/// <summary>
	/// A text on a form.
	/// </summary>
	public class CEnhancedLabel : Label
	{
		public string name = "";

		public CEnhancedLabel(b4p b)
		{
		}
	}
}
