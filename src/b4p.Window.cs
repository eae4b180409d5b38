/*
 * Builds, lays out and feeds the controls of a notes window, and saves its settings. Controls are
 * sized from rows of the var_vobject layout table through _sx and _sy, then registered in
 * htControls under "_" plus the lower-cased name, which is how every other method here finds them
 * again. Notes text and language names are read from files through readers parked in htStreams
 * under fixed keys ("c1", "c99"), and settings are written through "c2". Per-page values live in
 * the var_stranky table, one row per tab page. Every method catches all exceptions, passes them to
 * ShowError with its own name and returns "", so a failure is reported but never reaches the
 * caller.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WindowsCE.Forms;
using System.Collections;
using Dbasic.EnhancedControls;

namespace Dbasic
{
	public partial class b4p
	{
		/// <summary>
		/// Creates a label inside the control registered as "_" plus the lower-cased var_parent.
		/// The var_index row of var_vobject gives the geometry: column 0 is left and 1 is top, but
		/// width comes from column 3 and height from column 2. Each value goes through _sx or _sy,
		/// is parsed as a double and is cut to an int. A missing parent gives a null Control and
		/// the error goes to ShowError.
		/// </summary>
		private string _saddlabel(string var_parent, string var_name, string var_index, string var_text)
		{
			try
			{
				string var_lparent = (var_parent.ToLower(cul));

				CEnhancedLabel var_label = new CEnhancedLabel(this);
				var_label.name = "_" + (var_name.ToLower(cul));
				var_label.Left = (int)double.Parse(this._sx(((string[,])var_vobject)[int.Parse(var_index, cul), 0]), cul);
				var_label.Top = (int)double.Parse(this._sy(((string[,])var_vobject)[int.Parse(var_index, cul), 1]), cul);
				var_label.Width = (int)double.Parse(this._sx(((string[,])var_vobject)[int.Parse(var_index, cul), 3]), cul);
				var_label.Height = (int)double.Parse(this._sy(((string[,])var_vobject)[int.Parse(var_index, cul), 2]), cul);
				var_label.Text = var_text;
				var_label.BackColor = Color.FromArgb(-2830136);
				var_label.ForeColor = Color.Black;
				((Control)htControls["_" + var_lparent]).Controls.Add(var_label);


				// Removing first means a second control with the same name replaces the entry in
				// htControls, where Hashtable.Add would otherwise throw on the duplicate key.
				htControls.Remove(var_label.name);
				htControls.Add(var_label.name, var_label);
				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "_saddlabel");
				return "";
			}
		}

		private string _chxstylunderline_click()
		{
			string var_index;

			try
			{
				// The spinner counts pages from 1, so subtracting one gives the 0-based
				// var_stranky row. For example, a value of 3 selects row 2.
				var_index = (System.Convert.ToString(((CEnhancedNumUpDown)htControls["_" + ("numzalozka").ToLower(cul)]).Value - 1, cul));

				((string[,])var_stranky)[int.Parse(var_index, cul), 9] = (System.Convert.ToString(((CEnhancedCheckBox)htControls["_" + ("chxstylunderline").ToLower(cul)]).Checked, cul).ToLower(cul));
				// Column 9 now holds "true" or "false", and _stranka is called on the same row so
				// the page takes on the new setting.
				this._stranka(var_index);
				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "_chxstylunderline_click");
				return "";
			}
		}

		/// <summary>
		/// Fills each tab's text box from its notes file. Page z, counted from 1, reads
		/// Data\notesz.txt and writes to txbmain(z-1), so page 1 goes to txbmain0. When a page has
		/// no file, its text box is set to "".
		/// </summary>
		private string _nacitaj_poznamky()
		{
			string var_poznamky;
			string var_subor;
			string var_citaj;
			string var_riadok;
			string var_z;

			try
			{
				var_z = "1";
				for (; double.Parse(var_z, cul) <= this._tabzalozky.PageCount(); var_z = (System.Convert.ToString(double.Parse(var_z, cul) + 1, cul)))
				{
					var_subor = (this.b4pdir + "\\Data\\notes" + var_z + ".txt");
					var_poznamky = "";
					// File.Exists is turned into text and compared with "true", which has the same
					// effect as testing the bool itself.
					if ((System.IO.File.Exists(System.IO.Path.Combine(this.b4pdir, var_subor)).ToString(cul).ToLower(cul) == "true"))
					{
						// The key "c1" must be free here, because Hashtable.Add throws on a
						// duplicate. The close-and-remove step below frees it again on each pass.
						this.htStreams.Add("c1", new CStreamReader(System.IO.Path.Combine(this.b4pdir, var_subor), System.Text.Encoding.UTF8));
						var_citaj = (((System.IO.StreamReader)this.htStreams["c1"]).ReadLine());
						// ReadLine returns null at end of file, and that null is mapped to the
						// sentinel "@eof@". A line whose text is exactly @eof@ also stops the
						// reading.
						for (var_riadok = (System.Convert.ToString(var_citaj ?? "@eof@", cul)); !(var_riadok == "@eof@"); )
						{
							var_poznamky = System.Convert.ToString(var_poznamky + var_riadok, cul);
							var_citaj = (((System.IO.StreamReader)this.htStreams["c1"]).ReadLine());
							var_riadok = (System.Convert.ToString(var_citaj ?? "@eof@", cul));
							// "\r\n" is added only when another line follows, so the lines "a" and
							// "b" become "a\r\nb" with no trailing break.
							var_poznamky = System.Convert.ToString(var_poznamky + ((!(var_riadok == "@eof@")) ? ("\r\n") : ("")), cul);
						}
					}
					// The check is needed because no reader was opened when the file does not
					// exist.
					if ((this.htStreams.Contains("c1")))
					{
						((IStream)this.htStreams["c1"]).Close();
						this.htStreams.Remove("c1");
						GC.Collect();
					}
					((CEnhancedTextBox)htControls["_" + ("txbmain" + (System.Convert.ToString(double.Parse(var_z, cul) - 1, cul))).ToLower(cul)]).Text = var_poznamky;
				}

				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "_nacitaj_poznamky");
				return "";
			}
		}

		/// <summary>
		/// Works like _saddlabel, including the same column order and the replace-by-name
		/// registration. After the combo is registered, AddEvents is called on it.
		/// </summary>
		private string _saddcombobox(string var_parent, string var_name, string var_index)
		{
			try
			{
				string var_lparent = (var_parent.ToLower(cul));

				CEnhancedCombo var_combo = new CEnhancedCombo(this);
				var_combo.name = "_" + (var_name.ToLower(cul));
				var_combo.Left = (int)double.Parse(this._sx(((string[,])var_vobject)[int.Parse(var_index, cul), 0]), cul);
				var_combo.Top = (int)double.Parse(this._sy(((string[,])var_vobject)[int.Parse(var_index, cul), 1]), cul);
				var_combo.Width = (int)double.Parse(this._sx(((string[,])var_vobject)[int.Parse(var_index, cul), 3]), cul);
				var_combo.Height = (int)double.Parse(this._sy(((string[,])var_vobject)[int.Parse(var_index, cul), 2]), cul);
				var_combo.BackColor = Color.FromArgb(-1);
				var_combo.ForeColor = Color.Black;
				((Control)htControls["_" + var_lparent]).Controls.Add(var_combo);


				htControls.Remove(var_combo.name);
				htControls.Add(var_combo.name, var_combo);
				var_combo.AddEvents();
				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "_saddcombobox");
				return "";
			}
		}

		/// <summary>
		/// Overwrites WMMNotes.ini (append is false) as UTF-8. The file starts with var_jazyk, then
		/// the chxikona, chxsip and chxminimize states as "true" or "false", then the page count.
		/// After that come eight lines per page: columns 1 and 4 through _color2str, then columns
		/// 7, 0, 8, 9, 10 and 11. This line order is the file's whole format.
		/// </summary>
		private string _uloznastavenie()
		{
			string var_index;
			string var_pocet;

			try
			{
				this.htStreams.Add("c2", new CStreamWriter(System.IO.Path.Combine(this.b4pdir, "WMMNotes.ini"), false, System.Text.Encoding.UTF8));
				((System.IO.StreamWriter)this.htStreams["c2"]).WriteLine(this.var_jazyk);
				((System.IO.StreamWriter)this.htStreams["c2"]).WriteLine(System.Convert.ToString(((CEnhancedCheckBox)htControls["_" + ("chxikona").ToLower(cul)]).Checked, cul).ToLower(cul));
				((System.IO.StreamWriter)this.htStreams["c2"]).WriteLine(System.Convert.ToString(((CEnhancedCheckBox)htControls["_" + ("chxsip").ToLower(cul)]).Checked, cul).ToLower(cul));
				((System.IO.StreamWriter)this.htStreams["c2"]).WriteLine(System.Convert.ToString(((CEnhancedCheckBox)htControls["_" + ("chxminimize").ToLower(cul)]).Checked, cul).ToLower(cul));
				((System.IO.StreamWriter)this.htStreams["c2"]).WriteLine((var_pocet = System.Convert.ToString(this._tabzalozky.PageCount(), cul)));
				// Runs over rows 0 to pocet-1. With a page count of 0 the file ends right after
				// the count line.
				for (var_index = "0"; double.Parse(var_index, cul) <= double.Parse(var_pocet, cul) - 1; var_index = System.Convert.ToString(double.Parse(var_index, cul) + 1, cul))
				{
					((System.IO.StreamWriter)this.htStreams["c2"]).WriteLine(this._color2str(((string[,])var_stranky)[int.Parse(var_index, cul), 1] ?? ""));
					((System.IO.StreamWriter)this.htStreams["c2"]).WriteLine(this._color2str(((string[,])var_stranky)[int.Parse(var_index, cul), 4] ?? ""));
					((System.IO.StreamWriter)this.htStreams["c2"]).WriteLine(((string[,])var_stranky)[int.Parse(var_index, cul), 7]);
					((System.IO.StreamWriter)this.htStreams["c2"]).WriteLine(((string[,])var_stranky)[int.Parse(var_index, cul), 0]);
					((System.IO.StreamWriter)this.htStreams["c2"]).WriteLine(((string[,])var_stranky)[int.Parse(var_index, cul), 8]);
					((System.IO.StreamWriter)this.htStreams["c2"]).WriteLine(((string[,])var_stranky)[int.Parse(var_index, cul), 9]);
					((System.IO.StreamWriter)this.htStreams["c2"]).WriteLine(((string[,])var_stranky)[int.Parse(var_index, cul), 10]);
					((System.IO.StreamWriter)this.htStreams["c2"]).WriteLine(((string[,])var_stranky)[int.Parse(var_index, cul), 11]);
				}

				// Closing the writer flushes what was written, and removing "c2" lets the next
				// save Add the key again.
				if ((this.htStreams.Contains("c2")))
				{
					((IStream)this.htStreams["c2"]).Close();
					this.htStreams.Remove("c2");
					GC.Collect();
				}
				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "_uloznastavenie");
				return "";
			}
		}

		/// <summary>
		/// Rebuilds the cbxjazyk items from the ArrayList of file paths stored in htControls under
		/// "_arrjazyky". Items are added in list order, so item i belongs to list entry i.
		/// </summary>
		private string _napln_jazyky()
		{
			string var_slov;
			string var_citaj;
			string var_menu;
			string var_i;

			try
			{
				((CEnhancedCombo)htControls["_" + ("cbxjazyk").ToLower(cul)]).Items.Clear();
				for (var_i = "0"; double.Parse(var_i, cul) <= ((System.Collections.ArrayList)htControls["_arrjazyky"]).Count - 1; var_i = System.Convert.ToString(double.Parse(var_i, cul) + 1, cul))
				{
					// Only the first line of each file is read, and the reader is closed and "c99"
					// removed before the next pass adds the key again.
					this.htStreams.Add("c99", new CStreamReader(System.IO.Path.Combine(this.b4pdir, ((System.Collections.ArrayList)htControls["_arrjazyky"])[int.Parse(var_i, cul)].ToString()), System.Text.Encoding.UTF8));
					var_citaj = (((System.IO.StreamReader)this.htStreams["c99"]).ReadLine());
					// An empty file gives the text "@eof@" and not an empty name.
					var_slov = (System.Convert.ToString(var_citaj ?? "@eof@", cul));
					if ((this.htStreams.Contains("c99")))
					{
						((IStream)this.htStreams["c99"]).Close();
						this.htStreams.Remove("c99");
						GC.Collect();
					}
					// The item text is the result of Other.SubString on the file name with 0 and
					// 2, followed by " - " and the file's first line.
					var_menu = ((this.Other.SubString(System.IO.Path.GetFileName(((System.Collections.ArrayList)htControls["_arrjazyky"])[int.Parse(var_i, cul)].ToString()), 0, 2)));
					var_menu = ((var_menu + " - " + var_slov));
					((CEnhancedCombo)htControls["_" + ("cbxjazyk").ToLower(cul)]).Items.Add(var_menu);
				}

				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "_napln_jazyky");
				return "";
			}
		}

		/// <summary>
		/// Moves and sizes a text box that already exists, using the same var_vobject columns as
		/// the add methods. A name that is not registered gives null, and the resulting exception
		/// goes to ShowError.
		/// </summary>
		private string _rtextbox(string var_name, string var_index)
		{
			try
			{

				CEnhancedTextBox var_textbox = ((CEnhancedTextBox)this.htControls["_" + ((var_name).ToLower(cul))]);
				var_textbox.Left = (int)double.Parse(this._sx(((string[,])var_vobject)[int.Parse(var_index, cul), 0]), cul);
				var_textbox.Top = (int)double.Parse(this._sy(((string[,])var_vobject)[int.Parse(var_index, cul), 1]), cul);
				var_textbox.Width = (int)double.Parse(this._sx(((string[,])var_vobject)[int.Parse(var_index, cul), 3]), cul);
				var_textbox.Height = (int)double.Parse(this._sy(((string[,])var_vobject)[int.Parse(var_index, cul), 2]), cul);
				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "_rtextbox");
				return "";
			}
		}

		/// <summary>
		/// The same layout step as _rtextbox, applied to a registered CEnhancedTable.
		/// </summary>
		private string _rtable(string var_name, string var_index)
		{
			try
			{

				CEnhancedTable var_table = ((CEnhancedTable)this.htControls["_" + ((var_name).ToLower(cul))]);
				var_table.Left = (int)double.Parse(this._sx(((string[,])var_vobject)[int.Parse(var_index, cul), 0]), cul);
				var_table.Top = (int)double.Parse(this._sy(((string[,])var_vobject)[int.Parse(var_index, cul), 1]), cul);
				var_table.Width = (int)double.Parse(this._sx(((string[,])var_vobject)[int.Parse(var_index, cul), 3]), cul);
				var_table.Height = (int)double.Parse(this._sy(((string[,])var_vobject)[int.Parse(var_index, cul), 2]), cul);
				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "_rtable");
				return "";
			}
		}

		/// <summary>
		/// Lays out the setup controls from var_vobject rows 0 to 20, then the four bottom buttons,
		/// then the tab control and its text boxes. var_screen[3] is used as the screen height and
		/// var_screen[4] as the width.
		/// </summary>
		private string _formlib_resize()
		{
			string var_j;
			string var_tabheight;
			string var_screenheight;

			try
			{
				// Each row number passed below must match that control's row in var_vobject.
				this._setcontrolsize("frmmain");
				this._rlabel("lbljazyk", "0");
				this._rcombobox("cbxjazyk", "1");
				this._rcheckbox("chxsip", "2");
				this._rcheckbox("chxikona", "3");
				this._rlabel("lblpocetzal", "4");
				this._rnumupdown("numpocetzal", "5");
				this._rlabel("lblcislotab", "6");
				this._rnumupdown("numzalozka", "7");
				this._rtextbox("txbnazovtab", "8");
				this._rlabel("lblfarbazal", "9");
				this._rcombobox("cbxfarbazal", "10");
				this._rimagebutton("btnfarbazal", "11");
				this._rlabel("lblfarbapismo", "12");
				this._rcombobox("cbxfarbapismo", "13");
				this._rimagebutton("btnfarbapismo", "14");
				this._rlabel("lblfontsize", "15");
				this._rnumupdown("numfontsize", "16");
				this._rcheckbox("chxstylbold", "17");
				this._rcheckbox("chxstylunderline", "18");
				this._rcheckbox("chxstylitalic", "19");
				this._rcheckbox("chxstylstrike", "20");
				this._frmsetup.Refresh();
				((CEnhancedImageButton)this.htControls["_" + ("btnsetup").ToLower(cul)]).Left = (int)double.Parse(this._sx("2"), cul);
				((CEnhancedImageButton)this.htControls["_" + ("btnsetup").ToLower(cul)]).Top = (int)(double.Parse(((string[])var_screen)[3], cul) - double.Parse(this._sy("28"), cul));
				((CEnhancedImageButton)htControls["_" + ("btnsetup").ToLower(cul)]).Width = (int)double.Parse(this._sx("62"), cul);
				((CEnhancedImageButton)htControls["_" + ("btnsetup").ToLower(cul)]).Height = (int)double.Parse(this._sy("27"), cul);
				((CEnhancedImageButton)this.htControls["_" + ("btnskry").ToLower(cul)]).Left = (int)double.Parse(this._sx("65"), cul);
				((CEnhancedImageButton)this.htControls["_" + ("btnskry").ToLower(cul)]).Top = (int)(double.Parse(((string[])var_screen)[3], cul) - double.Parse(this._sy("28"), cul));
				((CEnhancedImageButton)htControls["_" + ("btnskry").ToLower(cul)]).Width = (int)double.Parse(this._sx("62"), cul);
				((CEnhancedImageButton)htControls["_" + ("btnskry").ToLower(cul)]).Height = (int)double.Parse(this._sy("27"), cul);
				((CEnhancedImageButton)this.htControls["_" + ("btnkoniec").ToLower(cul)]).Left = (int)double.Parse(this._sx("128"), cul);
				((CEnhancedImageButton)this.htControls["_" + ("btnkoniec").ToLower(cul)]).Top = (int)(double.Parse(((string[])var_screen)[3], cul) - double.Parse(this._sy("28"), cul));
				((CEnhancedImageButton)htControls["_" + ("btnkoniec").ToLower(cul)]).Width = (int)double.Parse(this._sx("62"), cul);
				((CEnhancedImageButton)htControls["_" + ("btnkoniec").ToLower(cul)]).Height = (int)double.Parse(this._sy("27"), cul);
				((CEnhancedImageButton)this.htControls["_" + ("btnabout").ToLower(cul)]).Left = (int)double.Parse(this._sx("191"), cul);
				((CEnhancedImageButton)this.htControls["_" + ("btnabout").ToLower(cul)]).Top = (int)(double.Parse(((string[])var_screen)[3], cul) - double.Parse(this._sy("28"), cul));
				((CEnhancedImageButton)htControls["_" + ("btnabout").ToLower(cul)]).Width = (int)double.Parse(this._sx("47"), cul);
				((CEnhancedImageButton)htControls["_" + ("btnabout").ToLower(cul)]).Height = (int)double.Parse(this._sy("27"), cul);
				// Uses the smaller tab height only on a PPC, with var_klavesnica set to "true" and
				// the input panel enabled; in that case the tabs end sy(2) above the panel's
				// height. In every other case sy(28) is kept free for the button row. For example,
				// if screen[3] is 320 and _sy("28") gives 28, the tabs are 292 high.
				if ((string.Compare(this.cPPC.ToLower(cul), true.ToString(cul), true, cul) == 0))
				{
					if ((string.Compare(var_klavesnica.ToLower(cul), true.ToString(cul), true, cul) == 0 && string.Compare(((this._hw.SIPEnabled.ToString(cul))).ToLower(cul), true.ToString(cul), true, cul) == 0))
					{
						var_screenheight = ((string[])var_screen)[3];
						var_tabheight = (System.Convert.ToString(double.Parse(var_screenheight, cul) - this._hw.SIPHeight - double.Parse(this._sy("2"), cul), cul));
					}
					else
					{
						var_screenheight = ((string[])var_screen)[3];
						var_tabheight = (System.Convert.ToString(double.Parse(var_screenheight, cul) - double.Parse(this._sy("28"), cul), cul));
					}
				}
				else
				{
					var_screenheight = ((string[])var_screen)[3];
					var_tabheight = (System.Convert.ToString(double.Parse(var_screenheight, cul) - double.Parse(this._sy("28"), cul), cul));
				}

				// The tab control starts at the scaled point (1,1) and is the screen width minus
				// sx(2) wide.
				this._tabzalozky.Left = (int)double.Parse(this._sx("1"), cul);
				this._tabzalozky.Top = (int)double.Parse(this._sy("1"), cul);
				this._tabzalozky.Width = (int)(double.Parse(((string[])var_screen)[4], cul) - double.Parse(this._sx("2"), cul));
				this._tabzalozky.Height = (int)double.Parse(var_tabheight, cul);
				// Every page j from 0 to PageCount-1 needs a registered txbmainj, otherwise the
				// cast hits null. Each box fills its page, less sx(2) in width and sy(20) in
				// height.
				for (var_j = "0"; double.Parse(var_j, cul) <= this._tabzalozky.PageCount() - 1; var_j = System.Convert.ToString(double.Parse(var_j, cul) + 1, cul))
				{
					((CEnhancedTextBox)htControls["_" + ("txbmain" + var_j).ToLower(cul)]).Left = 0;
					((CEnhancedTextBox)htControls["_" + ("txbmain" + var_j).ToLower(cul)]).Top = 0;
					((CEnhancedTextBox)htControls["_" + ("txbmain" + var_j).ToLower(cul)]).Width = (int)(this._tabzalozky.Width - double.Parse(this._sx("2"), cul));
					((CEnhancedTextBox)htControls["_" + ("txbmain" + var_j).ToLower(cul)]).Height = (int)(this._tabzalozky.Height - double.Parse(this._sy("20"), cul));
				}

				this._frmmain.Refresh();
				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "_formlib_resize");
				return "";
			}
		}

		private string _btnkoniec_click()
		{
			try
			{
				// var_ukonci is set before _kill runs, so anything _kill reaches that checks it
				// already sees "true".
				this.var_ukonci = "true";

				_kill();

				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "_btnkoniec_click");
				return "";
			}
		}

		/// <summary>
		/// Works like _saddcombobox, but the control is a panel with no text colour set.
		/// </summary>
		private string _saddpanel(string var_parent, string var_name, string var_index)
		{
			try
			{
				string var_lparent = (var_parent.ToLower(cul));

				CEnhancedPanel var_panel = new CEnhancedPanel(this);
				var_panel.name = "_" + (var_name.ToLower(cul));
				var_panel.Left = (int)double.Parse(this._sx(((string[,])var_vobject)[int.Parse(var_index, cul), 0]), cul);
				var_panel.Top = (int)double.Parse(this._sy(((string[,])var_vobject)[int.Parse(var_index, cul), 1]), cul);
				var_panel.Width = (int)double.Parse(this._sx(((string[,])var_vobject)[int.Parse(var_index, cul), 3]), cul);
				var_panel.Height = (int)double.Parse(this._sy(((string[,])var_vobject)[int.Parse(var_index, cul), 2]), cul);
				var_panel.BackColor = Color.FromArgb(-1);
				((Control)htControls["_" + var_lparent]).Controls.Add(var_panel);


				htControls.Remove(var_panel.name);
				htControls.Add(var_panel.name, var_panel);
				var_panel.AddEvents();
				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "_saddpanel");
				return "";
			}
		}

		/// <summary>
		/// Disables the input panel, saves the notes with _uloz_poznamky before the today screen is
		/// shown, and then sets cancelClose on _frmmain.
		/// </summary>
		private string _skry_okno()
		{
			try
			{
				this.inputPanel.Enabled = false;

				_uloz_poznamky();

				_hw.ShowTodayScreen();

				this._frmmain.cancelClose = true;

				return "";
			}
			catch (System.Exception ex)
			{
				ShowError(ex, "_skry_okno");
				return "";
			}
		}


	}
}
