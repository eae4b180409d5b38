/*
 * Lays out, creates and resizes the controls of a tabbed notes screen, tracks per-page colour and
 * style settings, and saves each tab's text to a file. Positions come from var_vobject rows
 * (column 0 left, 1 top, 2 height, 3 width). Horizontal values pass through _sx and vertical ones
 * through _sy. Each control is kept in htControls under "_" plus its lowercased name, so later
 * methods can find it. _setcontrolsize fills var_screen, and _hw_sipchanged reads its height back.
 * Page settings live in var_stranky rows, picked by the numzalozka value minus one. Each method
 * returns an empty string and reports exceptions through ShowError.
 */
using System;
using Microsoft.WindowsCE.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using System.Collections.Generic;

using Door;
namespace Dbasic
{
	/// <summary>
	/// 
	/// B4P
	/// 
	/// </summary>
	/// 
	public partial class b4p
	{
		/// <summary>
		/// Writes the text of each tab's main text box to its own UTF-8 notes file. Page n goes to
		/// notes n.txt and is read from txbmain(n-1). With zero pages the loop never runs and
		/// nothing is written.
		/// </summary>
		private string _uloz_poznamky()
		{
			string path = "";
			string number = "";
			try
			{
				number = "1";
				// i runs from 1 to PageCount inclusive, and number mirrors it as a string for the
				// file name.
				double i = double.Parse(number, cul);
				while (i <= this._tabzalozky.PageCount())
				{
					// path already begins with b4pdir. If b4pdir is a rooted path, Path.Combine
					// returns path unchanged.
					path = this.b4pdir + "\\Data\\notes" + number + ".txt";
					// The writer is stored under the fixed key "c4". It is closed and removed
					// again within the same pass, so each page starts without a "c4" entry when
					// Add runs.
					this.htStreams.Add("c4", new CStreamWriter(Path.Combine(this.b4pdir, path), false, System.Text.Encoding.UTF8));
					((StreamWriter)this.htStreams["c4"]).WriteLine(((CEnhancedTextBox)this.htControls["_" + ("txbmain" + ((number == "" ? 0.0 : double.Parse(number, cul)) - 1.0).ToString(cul)).ToLower(cul)]).Text);
					if (this.htStreams.Contains("c4"))
					{
						((IStream)this.htStreams["c4"]).Close();
						this.htStreams.Remove("c4");
						GC.Collect();
					}
					i = i + 1.0;
					number = i.ToString(cul);
				}
				return "";
			}
			catch (Exception ex)
			{
				this.ShowError(ex, "_uloz_poznamky");
				return "";
			}
		}

		/// <summary>
		/// Moves and resizes an existing image button to the var_vobject row given by var_index,
		/// and an empty index uses row 0. Width is read from column 3 and height from column 2. If
		/// the name is not in htControls or a cell does not parse, the exception goes to ShowError.
		/// Any fields set before the failure keep their new values.
		/// </summary>
		private string _rimagebutton(string var_name, string var_index)
		{
			string width = "";
			string height = "";
			string left = "";
			string top = "";
			try
			{
				left = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 0];
				((CEnhancedImageButton)this.htControls["_" + var_name.ToLower(cul)]).Left = (int)double.Parse(this._sx(left ?? ""), cul);
				top = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 1];
				((CEnhancedImageButton)this.htControls["_" + var_name.ToLower(cul)]).Top = (int)double.Parse(this._sy(top ?? ""), cul);
				width = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 3];
				((CEnhancedImageButton)this.htControls["_" + var_name.ToLower(cul)]).Width = (int)double.Parse(this._sx(width ?? ""), cul);
				height = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 2];
				((CEnhancedImageButton)this.htControls["_" + var_name.ToLower(cul)]).Height = (int)double.Parse(this._sy(height ?? ""), cul);
				return "";
			}
			catch (Exception ex)
			{
				this.ShowError(ex, "_rimagebutton");
				return "";
			}
		}

		/// <summary>
		/// Resizes the tab control and each page's main text box to the height stored in
		/// var_screen[3], minus a reserved strip. The strip is the input panel height plus _sy("2")
		/// when the panel is shown, otherwise _sy("28"). Each text box ends _sy("20") shorter than
		/// the tab control. The reserve and tab height come out the same on every pass. Only the
		/// text box changes with index, which runs from 0 to PageCount-1 to match txbmain0 onward.
		/// </summary>
		private string _hw_sipchanged()
		{
			string screenHeight = "";
			string reserved = "";
			string index = "";
			try
			{
				index = "0";
				double i = double.Parse(index, cul);
				while (i <= (double)this._tabzalozky.PageCount() - 1.0)
				{
					// SIPEnabled is compared through its lowercased text, so only a value that
					// prints as "true" counts as shown.
					if (this._hw.SIPEnabled.ToString(cul).ToLower(cul) == "true")
					{
						reserved = (this._hw.SIPHeight + double.Parse(this._sy("2"), cul)).ToString(cul);
					}
					else
					{
						reserved = this._sy("28");
					}
					screenHeight = ((string[])this.var_screen)[3];
					// A null or empty stored height counts as 0. For example, a stored height of
					// 376 with a reserve of 28 gives a tab height of 348.
					this._tabzalozky.Height = (int)((screenHeight == null ? 0.0 : double.Parse(screenHeight == "" ? "0" : screenHeight, cul)) - (reserved == "" ? 0.0 : double.Parse(reserved, cul)));
					((CEnhancedTextBox)this.htControls["_" + ("txbmain" + index).ToLower(cul)]).Height = (int)((double)this._tabzalozky.Height - double.Parse(this._sy("20"), cul));
					i = i + 1.0;
					index = i.ToString(cul);
				}
				return "";
			}
			catch (Exception ex)
			{
				this.ShowError(ex, "_hw_sipchanged");
				return "";
			}
		}

		/// <summary>
		/// Reapplies the var_vobject row's position and size to an existing image control, using
		/// the same columns and order as _rimagebutton.
		/// </summary>
		private string _rimage(string var_name, string var_index)
		{
			string height = "";
			string width = "";
			string left = "";
			string top = "";
			try
			{
				left = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 0];
				((CEnhancedImage)this.htControls["_" + var_name.ToLower(cul)]).Left = (int)double.Parse(this._sx(left ?? ""), cul);
				top = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 1];
				((CEnhancedImage)this.htControls["_" + var_name.ToLower(cul)]).Top = (int)double.Parse(this._sy(top ?? ""), cul);
				width = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 3];
				((CEnhancedImage)this.htControls["_" + var_name.ToLower(cul)]).Width = (int)double.Parse(this._sx(width ?? ""), cul);
				height = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 2];
				((CEnhancedImage)this.htControls["_" + var_name.ToLower(cul)]).Height = (int)double.Parse(this._sy(height ?? ""), cul);
				return "";
			}
			catch (Exception ex)
			{
				this.ShowError(ex, "_rimage");
				return "";
			}
		}

		/// <summary>
		/// Lets the user pick a custom text colour for the current page, unless var_otvor is
		/// "true". A fresh dialog replaces any earlier one in htControls. If its result prints as
		/// "1", the new ARGB goes in column 4, "0" (the custom combo entry) in column 5 and "true"
		/// in column 6, and _stranka redraws the page. The dialog and any disposable _obj1 to _obj3
		/// are disposed whether or not a colour was chosen.
		/// </summary>
		private string _btnfarbapismo_click()
		{
			try
			{
				string page = "";
				string colorText = "";
				if (this.var_otvor.ToLower(cul) != "true")
				{
					// Removing first means the key is free when Add runs on every later click.
					this.htControls.Remove("_colordialog");
					this._colordialog = new ControlsExDevice.ColorDialog();
					this.htControls.Add("_colordialog", this._colordialog);
					if (!this.CEnhancedObject.htShemotAzamim.Contains(this._colordialog))
					{
						this.CEnhancedObject.htShemotAzamim.Add(this._colordialog, "_colordialog");
					}
					this._preloz_dialog();
					// The up-down shows 1-based page numbers, so a value of 3 selects row 2 of
					// var_stranky.
					page = (((double)((CEnhancedNumUpDown)this.htControls["_" + "numzalozka".ToLower(cul)]).Value - 1.0)).ToString(cul);
					colorText = ((string[,])this.var_stranky)[(int)(page == "" ? 0.0 : double.Parse(page, cul)), 4];
					// Column 4 holds the value written by ToArgb below, so the dialog reopens on
					// the last chosen colour. An empty or missing value gives 0.
					if (this._colordialog.Show(Color.FromArgb((int)(colorText == null ? 0.0 : double.Parse(colorText == "" ? "0" : colorText, cul)))).ToString(cul) == "1")
					{
						// The flag is set before SelectedIndex changes, so
						// _cbxfarbapismo_selectionchanged swallows that programmatic change and
						// clears the flag instead of reopening this dialog. It is cleared here too,
						// for a combo already at 0 raises no change event.
						this.var_setup = "true";
						((CEnhancedCombo)this.htControls["_" + "cbxfarbapismo".ToLower(cul)]).SelectedIndex = 0;
						this.var_setup = "false";
						((string[,])this.var_stranky)[(int)(page == "" ? 0.0 : double.Parse(page, cul)), 4] = this._colordialog.GetColor().ToArgb().ToString(cul);
						((string[,])this.var_stranky)[(int)(page == "" ? 0.0 : double.Parse(page, cul)), 5] = "0";
						((string[,])this.var_stranky)[(int)(page == "" ? 0.0 : double.Parse(page, cul)), 6] = "true";
						this._stranka(page);
					}
					if (this._colordialog != null)
					{
						this._colordialog.Dispose();
					}
					if (this._obj1 != null && this._obj1 is IDisposable)
					{
						((IDisposable)this._obj1).Dispose();
					}
					if (this._obj2 != null && this._obj2 is IDisposable)
					{
						((IDisposable)this._obj2).Dispose();
					}
					if (this._obj3 != null && this._obj3 is IDisposable)
					{
						((IDisposable)this._obj3).Dispose();
					}
				}
				return "";
			}
			catch (Exception ex)
			{
				this.ShowError(ex, "_btnfarbapismo_click");
				return "";
			}
		}

		/// <summary>
		/// Creates an image control, sizes it from the var_vobject row, and puts it inside the
		/// control registered as "_" plus the lowercased var_parent. Any htControls entry with the
		/// same name is removed first, so the new control takes its place in the table. AddEvents
		/// runs last.
		/// </summary>
		private string _saddimage(string var_parent, string var_name, string var_index)
		{
			string width = "";
			string left = "";
			string top = "";
			string height = "";
			try
			{
				string parent = var_parent.ToLower(cul);
				CEnhancedImage image = new CEnhancedImage(this);
				image.name = "_" + var_name.ToLower(cul);
				left = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 0];
				image.Left = (int)double.Parse(this._sx(left ?? ""), cul);
				top = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 1];
				image.Top = (int)double.Parse(this._sy(top ?? ""), cul);
				width = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 3];
				image.Width = (int)double.Parse(this._sx(width ?? ""), cul);
				height = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 2];
				image.Height = (int)double.Parse(this._sy(height ?? ""), cul);
				image.BackColor = Color.Beige;
				image.ForeColor = Color.Black;
				((Control)this.htControls["_" + parent]).Controls.Add(image);
				this.htControls.Remove(image.name);
				this.htControls.Add(image.name, image);
				image.AddEvents();
				return "";
			}
			catch (Exception ex)
			{
				this.ShowError(ex, "_saddimage");
				return "";
			}
		}

		/// <summary>
		/// Derives the screen class, two scale factors and the usable height into var_screen from
		/// the primary screen bounds. 52 pixels come off the height first, and again for VGA and
		/// WVGA. A short side of exactly 245 matches no branch, so var_screen[0] to [2] keep
		/// whatever they held.
		/// </summary>
		private string _setcontrolsize(string var_name)
		{
			string longSide = "";
			string shortSide = "";
			string swap = "";
			string height = "";
			try
			{
				((string[])this.var_screen)[3] = (Screen.PrimaryScreen.Bounds.Height - 52).ToString(cul);
				((string[])this.var_screen)[4] = Screen.PrimaryScreen.Bounds.Width.ToString(cul);
				string screenHeight = ((string[])this.var_screen)[3];
				string screenWidth = ((string[])this.var_screen)[4];
				// Whatever the orientation, shortSide is the shorter side and longSide the longer one.
				if ((screenHeight == null ? 0.0 : double.Parse(screenHeight == "" ? "0" : screenHeight, cul)) < (screenWidth == null ? 0.0 : double.Parse(screenWidth == "" ? "0" : screenWidth, cul)))
				{
					((string[])this.var_screen)[5] = "Landscape";
					longSide = ((string[])this.var_screen)[4] ?? "";
					shortSide = ((string[])this.var_screen)[3] ?? "";
				}
				else
				{
					((string[])this.var_screen)[5] = "Portrait";
					shortSide = ((string[])this.var_screen)[4] ?? "";
					longSide = ((string[])this.var_screen)[3] ?? "";
				}
				// Later checks overwrite earlier ones, so the last matching branch wins. For
				// example, 240x320 becomes height 268, so shortSide=240 and longSide=268, which gives
				// QVGA with 1 and 1.333.
				if ((shortSide == "" ? 0.0 : double.Parse(shortSide, cul)) < 245.0)
				{
					if ((longSide == "" ? 0.0 : double.Parse(longSide, cul)) < 245.0)
					{
						((string[])this.var_screen)[0] = "240x240";
						((string[])this.var_screen)[1] = "1";
						((string[])this.var_screen)[2] = "1";
					}
					else
					{
						((string[])this.var_screen)[0] = "QVGA";
						((string[])this.var_screen)[1] = "1";
						((string[])this.var_screen)[2] = "1.333";
					}
					// A long side over 320 moves the class to WQVGA. For example, 240x400 gives a
					// height of 348, so it becomes WQVGA with 1 and 1.666. A long side from 245 to
					// 320 stays QVGA.
					if ((longSide == "" ? 0.0 : double.Parse(longSide, cul)) > 320.0)
					{
						((string[])this.var_screen)[0] = "WQVGA";
						((string[])this.var_screen)[1] = "1";
						((string[])this.var_screen)[2] = "1.666";
					}
				}
				// Any short side above 245 becomes SQVGA at 1.333 both ways first, and the next
				// check may override it.
				if ((shortSide == "" ? 0.0 : double.Parse(shortSide, cul)) > 245.0)
				{
					((string[])this.var_screen)[0] = "SQVGA";
					((string[])this.var_screen)[1] = "1.333";
					((string[])this.var_screen)[2] = "1.333";
				}
				// With 480x640, the height is 588, so shortSide=480 and longSide=588, which gives VGA
				// with 2 and 2.666. A longSide of exactly 650 stays SQVGA.
				if ((shortSide == "" ? 0.0 : double.Parse(shortSide, cul)) > 320.0)
				{
					if ((longSide == "" ? 0.0 : double.Parse(longSide, cul)) < 650.0)
					{
						((string[])this.var_screen)[0] = "VGA";
						((string[])this.var_screen)[1] = "2";
						((string[])this.var_screen)[2] = "2.666";
					}
					if ((longSide == "" ? 0.0 : double.Parse(longSide, cul)) > 650.0)
					{
						((string[])this.var_screen)[0] = "WVGA";
						((string[])this.var_screen)[1] = "2";
						((string[])this.var_screen)[2] = "3.333";
					}
				}
				string resolution = ((string[])this.var_screen)[0] ?? "";
				// For VGA and WVGA the height loses another 52, so 480x640 ends at 588 - 52 = 536.
				if (CompareEqual(resolution, "VGA") || CompareEqual(resolution, "WVGA"))
				{
					height = ((string[])this.var_screen)[3];
					((string[])this.var_screen)[3] = ((height == null ? 0.0 : double.Parse(height == "" ? "0" : height, cul)) - 52.0).ToString(cul);
				}
				// In landscape the two factors swap. A 640x480 screen has a height of 428, so
				// shortSide is 428 and longSide 640, which gives VGA. It then ends with 2.666 in
				// [1] and 2 in [2].
				if (CompareEqual(((string[])this.var_screen)[5] ?? "", "Landscape"))
				{
					swap = ((string[])this.var_screen)[1] ?? "";
					((string[])this.var_screen)[1] = ((string[])this.var_screen)[2] ?? "";
					((string[])this.var_screen)[2] = swap;
				}
				return "";
			}
			catch (Exception ex)
			{
				this.ShowError(ex, "_setcontrolsize");
				return "";
			}
		}

		/// <summary>
		/// Creates a list box with a white background and black text. It uses the same layout,
		/// parent lookup, replace-by-name registration and AddEvents order as _saddimage.
		/// </summary>
		private string _saddlistbox(string var_parent, string var_name, string var_index)
		{
			string top = "";
			string left = "";
			string width = "";
			string height = "";
			try
			{
				string parent = var_parent.ToLower(cul);
				CEnhancedListBox listBox = new CEnhancedListBox(this);
				listBox.name = "_" + var_name.ToLower(cul);
				left = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 0];
				listBox.Left = (int)double.Parse(this._sx(left ?? ""), cul);
				top = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 1];
				listBox.Top = (int)double.Parse(this._sy(top ?? ""), cul);
				width = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 3];
				listBox.Width = (int)double.Parse(this._sx(width ?? ""), cul);
				height = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 2];
				listBox.Height = (int)double.Parse(this._sy(height ?? ""), cul);
				listBox.BackColor = Color.White;
				listBox.ForeColor = Color.Black;
				((Control)this.htControls["_" + parent]).Controls.Add(listBox);
				this.htControls.Remove(listBox.name);
				this.htControls.Add(listBox.name, listBox);
				listBox.AddEvents();
				return "";
			}
			catch (Exception ex)
			{
				this.ShowError(ex, "_saddlistbox");
				return "";
			}
		}

		/// <summary>
		/// Follows the same creation flow as _saddimage, but the height is set last. That happens
		/// after the control is added to its parent and registered, by looking it up again in
		/// htControls under the name just stored.
		/// </summary>
		private string _saddnumupdown(string var_parent, string var_name, string var_index)
		{
			string left = "";
			string height = "";
			string width = "";
			string top = "";
			try
			{
				string parent = var_parent.ToLower(cul);
				CEnhancedNumUpDown numUpDown = new CEnhancedNumUpDown(this);
				numUpDown.name = "_" + var_name.ToLower(cul);
				left = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 0];
				numUpDown.Left = (int)double.Parse(this._sx(left ?? ""), cul);
				top = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 1];
				numUpDown.Top = (int)double.Parse(this._sy(top ?? ""), cul);
				width = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 3];
				numUpDown.Width = (int)double.Parse(this._sx(width ?? ""), cul);
				((Control)this.htControls["_" + parent]).Controls.Add(numUpDown);
				this.htControls.Remove(numUpDown.name);
				this.htControls.Add(numUpDown.name, numUpDown);
				numUpDown.AddEvents();
				height = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 2];
				((CEnhancedNumUpDown)this.htControls["_" + var_name.ToLower(cul)]).Height = (int)double.Parse(this._sy(height ?? ""), cul);
				return "";
			}
			catch (Exception ex)
			{
				this.ShowError(ex, "_saddnumupdown");
				return "";
			}
		}

		/// <summary>
		/// Handles a choice in the tab colour combo. A pending var_setup flag is only cleared, so a
		/// selection made by code changes nothing. Index "0" opens the custom dialog through
		/// _btnfarbazal_click. Any other index copies column 1 of that var_farby row into column 1
		/// of the current page's var_stranky row, and keeps the index in column 2.
		/// </summary>
		private string _cbxfarbazal_selectionchanged(string var_index, string var_value)
		{
			try
			{
				string page = "";
				if (this.var_setup.ToLower(cul) == "true")
				{
					this.var_setup = "false";
				}
				else if (CompareEqual(var_index, "0"))
				{
					this._btnfarbazal_click();
				}
				else
				{
					page = (((double)((CEnhancedNumUpDown)this.htControls["_" + "numzalozka".ToLower(cul)]).Value - 1.0)).ToString(cul);
					((string[,])this.var_stranky)[(int)(page == "" ? 0.0 : double.Parse(page, cul)), 1] = ((string[,])this.var_farby)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 1] ?? "";
					((string[,])this.var_stranky)[(int)(page == "" ? 0.0 : double.Parse(page, cul)), 2] = var_index;
				}
				return "";
			}
			catch (Exception ex)
			{
				this.ShowError(ex, "_cbxfarbazal_selectionchanged");
				return "";
			}
		}

		/// <summary>
		/// Stores the italic check box state as "true" or "false" in column 10 of the current
		/// page's var_stranky row. It then calls _stranka so the page picks up the change.
		/// </summary>
		private string _chxstylitalic_click()
		{
			try
			{
				string page = "";
				page = (((double)((CEnhancedNumUpDown)this.htControls["_" + "numzalozka".ToLower(cul)]).Value - 1.0)).ToString(cul);
				((string[,])this.var_stranky)[(int)(page == "" ? 0.0 : double.Parse(page, cul)), 10] = ((CEnhancedCheckBox)this.htControls["_" + "chxstylitalic".ToLower(cul)]).Checked.ToString(cul).ToLower(cul);
				this._stranka(page);
				return "";
			}
			catch (Exception ex)
			{
				this.ShowError(ex, "_chxstylitalic_click");
				return "";
			}
		}

		/// <summary>
		/// Creates a text box holding var_text, with a white background and black text. It uses the
		/// same layout, parent lookup and registration steps as _saddimage.
		/// </summary>
		private string _saddtextbox(string var_parent, string var_name, string var_index, string var_text)
		{
			string height = "";
			string left = "";
			string width = "";
			string top = "";
			try
			{
				string parent = var_parent.ToLower(cul);
				CEnhancedTextBox textBox = new CEnhancedTextBox(this);
				textBox.name = "_" + var_name.ToLower(cul);
				left = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 0];
				textBox.Left = (int)double.Parse(this._sx(left ?? ""), cul);
				top = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 1];
				textBox.Top = (int)double.Parse(this._sy(top ?? ""), cul);
				width = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 3];
				textBox.Width = (int)double.Parse(this._sx(width ?? ""), cul);
				height = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 2];
				textBox.Height = (int)double.Parse(this._sy(height ?? ""), cul);
				textBox.Text = var_text;
				textBox.BackColor = Color.FromArgb(255, 255, 255);
				textBox.ForeColor = Color.Black;
				((Control)this.htControls["_" + parent]).Controls.Add(textBox);
				this.htControls.Remove(textBox.name);
				this.htControls.Add(textBox.name, textBox);
				textBox.AddEvents();
				return "";
			}
			catch (Exception ex)
			{
				this.ShowError(ex, "_saddtextbox");
				return "";
			}
		}

		/// <summary>
		/// Reapplies the var_vobject row's position and size to an existing panel, using the same
		/// columns and order as _rimagebutton.
		/// </summary>
		private string _rpanel(string var_name, string var_index)
		{
			string width = "";
			string height = "";
			string left = "";
			string top = "";
			try
			{
				left = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 0];
				((CEnhancedPanel)this.htControls["_" + var_name.ToLower(cul)]).Left = (int)double.Parse(this._sx(left ?? ""), cul);
				top = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 1];
				((CEnhancedPanel)this.htControls["_" + var_name.ToLower(cul)]).Top = (int)double.Parse(this._sy(top ?? ""), cul);
				width = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 3];
				((CEnhancedPanel)this.htControls["_" + var_name.ToLower(cul)]).Width = (int)double.Parse(this._sx(width ?? ""), cul);
				height = ((string[,])this.var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 2];
				((CEnhancedPanel)this.htControls["_" + var_name.ToLower(cul)]).Height = (int)double.Parse(this._sy(height ?? ""), cul);
				return "";
			}
			catch (Exception ex)
			{
				this.ShowError(ex, "_rpanel");
				return "";
			}
		}

		/// <summary>
		/// Works like _cbxfarbazal_selectionchanged, but for the text colour combo. The colour goes
		/// to column 4 and the index to column 5. Index "0" opens _btnfarbapismo_click, which sets
		/// var_setup before moving this combo back to 0.
		/// </summary>
		private string _cbxfarbapismo_selectionchanged(string var_index, string var_value)
		{
			try
			{
				string page = "";
				if (this.var_setup.ToLower(cul) == "true")
				{
					this.var_setup = "false";
				}
				else if (CompareEqual(var_index, "0"))
				{
					this._btnfarbapismo_click();
				}
				else
				{
					page = (((double)((CEnhancedNumUpDown)this.htControls["_" + "numzalozka".ToLower(cul)]).Value - 1.0)).ToString(cul);
					((string[,])this.var_stranky)[(int)(page == "" ? 0.0 : double.Parse(page, cul)), 4] = ((string[,])this.var_farby)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, cul)), 1] ?? "";
					((string[,])this.var_stranky)[(int)(page == "" ? 0.0 : double.Parse(page, cul)), 5] = var_index;
				}
				return "";
			}
			catch (Exception ex)
			{
				this.ShowError(ex, "_cbxfarbapismo_selectionchanged");
				return "";
			}
		}
	}
}
