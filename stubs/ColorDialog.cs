// Stand-in for the device's ControlsExDevice library (colour dialog). Called members only.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ControlsExDevice
{
	/// <summary>
	/// A colour picker: twelve colours to click, a sample, and the blue, green and red parts as
	/// numbers. The form's controls 13 to 15 are the captions of those parts, and its menu holds
	/// OK (item 0) and Cancel (item 1).
	/// </summary>
	public class ColorDialog : IDisposable
	{
		public Form dialog = new Form();
		private Panel sample = new Panel();
		private NumericUpDown[] parts = new NumericUpDown[3];
		private static Color[] basic = { Color.Black, Color.White, Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.Cyan, Color.Magenta, Color.Gray, Color.Maroon, Color.Green, Color.Navy };

		public ColorDialog()
		{
			dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
			dialog.ClientSize = new Size(240, 180);
			for (int i = 0; i < basic.Length; i++)
			{
				Panel swatch = new Panel();
				swatch.Bounds = new Rectangle(5 + i % 6 * 30, 5 + i / 6 * 30, 25, 25);
				swatch.BackColor = basic[i];
				swatch.Click += delegate(object sender, EventArgs e) { SetColor(((Control)sender).BackColor); };
				dialog.Controls.Add(swatch);
			}
			sample.Bounds = new Rectangle(190, 5, 45, 55);
			dialog.Controls.Add(sample);
			string[] captions = { "Blue", "Green", "Red" };
			for (int i = 0; i < captions.Length; i++)
				dialog.Controls.Add(new Label { Text = captions[i], Bounds = new Rectangle(5, 70 + i * 26, 60, 22) });
			for (int i = 0; i < parts.Length; i++)
			{
				parts[i] = new NumericUpDown { Maximum = 255, Bounds = new Rectangle(70, 70 + i * 26, 60, 22) };
				parts[i].ValueChanged += delegate { sample.BackColor = GetColor(); };
				dialog.Controls.Add(parts[i]);
			}
			dialog.Menu = new MainMenu();
			dialog.Menu.MenuItems.Add("OK", delegate { dialog.DialogResult = DialogResult.OK; });
			dialog.Menu.MenuItems.Add("Cancel", delegate { dialog.DialogResult = DialogResult.Cancel; });
		}

		private void SetColor(Color color)
		{
			parts[0].Value = color.B;
			parts[1].Value = color.G;
			parts[2].Value = color.R;
		}

		/// <summary>
		/// Opens the dialog on color; 1 when a colour is accepted with OK, else 0.
		/// </summary>
		public int Show(Color color)
		{
			SetColor(color);
			return dialog.ShowDialog() == DialogResult.OK ? 1 : 0;
		}

		public Color GetColor()
		{
			return Color.FromArgb((int)parts[2].Value, (int)parts[1].Value, (int)parts[0].Value);
		}

		public void Dispose()
		{
			dialog.Dispose();
		}
	}
}
