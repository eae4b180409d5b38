/*
 * Manages a setup screen and the appearance of each page in a multi-page text view. Each page's
 * settings live in the string table var_stranky, one row per page, with the caption, colours,
 * combo indexes, font size and style flags in fixed columns. Handlers write into a row and then
 * call _stranka to apply that row to the page's txbmain text box and tab caption. UI texts come
 * from line-ordered UTF-8 files opened under the key "c1" in htStreams, which is closed and
 * removed after reading. Every method catches any exception, passes it to ShowError with its own
 * name and returns an empty string.
 */
namespace Dbasic {
    using System;
    using System.IO;
    using System.Drawing;
    using Dbasic.EnhancedControls;
    using System.Windows.Forms;
    public partial class b4p {
        /// <summary>
        /// Fills the UI texts from the given file, one line per item, so the file's line order must
        /// match the reads below. That is 26 lines: five stored texts, the setup form title, six
        /// labels, the colour dialog title, three colour names, OK and cancel, five popup entries
        /// and three check boxes.
        /// </summary>
        private string _zmena_jazyka(string var_psubor) {
            String var_item = "";
            try {
            // The stream is registered under "c1" so the cleanup below can find it by key. That
            // key must be free before this call.
            this.htStreams.Add("c1", new CStreamReader(Path.Combine(b4pdir, var_psubor), System.Text.Encoding.UTF8));
            // ReadLine returns null once the file runs out, so any text past the end becomes
            // "@eof@" rather than null.
            this.var_txt_jazyk = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            this.var_txt_preklad = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            this.var_txt_autor = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            this.var_txt_design = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            this.var_txt_dakujem = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            _frmsetup.Text = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            ((CEnhancedLabel) htControls["_" + "lbljazyk".ToLower(cul)]).Text = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            ((CEnhancedLabel) htControls["_" + "lblpocetzal".ToLower(cul)]).Text = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            ((CEnhancedLabel) htControls["_" + "lblcislotab".ToLower(cul)]).Text = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            ((CEnhancedLabel) htControls["_" + "lblfontsize".ToLower(cul)]).Text = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            ((CEnhancedLabel) htControls["_" + "lblfarbazal".ToLower(cul)]).Text = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            ((CEnhancedLabel) htControls["_" + "lblfarbapismo".ToLower(cul)]).Text = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
                
            this.var_txt_color_dialog = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
                
            this.var_txt_cervena = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            this.var_txt_zelena = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            this.var_txt_modra = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            this.var_txt_ok = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            this.var_txt_zrusit = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            this.var_txt_copy = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            this.var_txt_cut = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            this.var_txt_paste = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            this.var_txt_select_all = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            this.var_txt_unselect_all = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            // The loop runs from the last popup index down to 0. Removing from the end keeps the
            // lower indexes valid: with 5 items it removes 4, 3, 2, 1 and then 0. With an empty
            // popup the start is -1 and nothing is removed.
            var_item = (_popup.Count - 1).ToString(cul);
            for(double var_krok = -1;double.Parse(var_item, cul) >= 0;var_item = (double.Parse(var_item, cul) + var_krok).ToString(cul)) {
                _popup.RemoveItem((int)(var_item == "" ? 0d : double.Parse(var_item, cul)));
                }
            // The popup is rebuilt from the new texts in a fixed order, so each entry keeps the
            // same index after the text changes.
            this._popup.AddItem(var_txt_copy);
            this._popup.AddItem(var_txt_cut);
            this._popup.AddItem(var_txt_paste);
            this._popup.AddItem(var_txt_select_all);
            this._popup.AddItem(var_txt_unselect_all);
            ((CEnhancedCheckBox) htControls["_" + "chxikona".ToLower(cul)]).Text = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            ((CEnhancedCheckBox) htControls["_" + "chxsip".ToLower(cul)]).Text = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            ((CEnhancedCheckBox) htControls["_" + "chxminimize".ToLower(cul)]).Text = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
                
                
                
                
                
                // Closing and removing "c1" frees the key so the next file read can register its
                // stream under the same name.
                if(htStreams.Contains("c1"))
                    {
                        ((IStream) htStreams["c1"]).Close();
                        htStreams.Remove("c1");
                        System.GC.Collect();
                    }
            } catch(Exception e){ShowError(e, "_zmena_jazyka"); return "";}
            return "";
        }
        /// <summary>
        /// Runs as a timer tick. It removes the splash image, then disables the timer so this work
        /// happens only once.
        /// </summary>
        private string _tmrskry_tick() {
            try {
            ((CEnhancedImage) htControls["_" + "imgsplash".ToLower(cul)]).Visible = bool.Parse("false".ToLower(cul));
            ((CEnhancedImage) htControls["_" + "imgsplash".ToLower(cul)]).Dispose();
            // The entry is looked up again after Dispose, and its propName gives the key to remove
            // from htControls.
            htControls.Remove(((CEnhancedImage) htControls["_" + "imgsplash".ToLower(cul)]).propName);
            ((CEnhancedTimer) htControls["_" + "tmrskry".ToLower(cul)]).Enabled = bool.Parse("false".ToLower(cul));
            _hw.ShowTodayScreen();
            } catch(Exception e){ShowError(e, "_tmrskry_tick"); return "";}
            return "";
        }
        /// <summary>
        ///Farby si vyberaco
        ///</summary>
        private string _btnfarbazal_click() {
            String var_index = "";
            
            
            try {
            // The whole colour pick is skipped while var_otvor is "true".
            if(this.var_otvor.ToLower(cul) != "true")
                {
                    // A fresh dialog is created on every click. The old entry is removed first so
                    // the Add does not hit a duplicate key.
                    htControls.Remove("_colordialog");
                    this._colordialog = new ControlsExDevice.ColorDialog();
                    htControls.Add("_colordialog", this._colordialog);
                    if(!CEnhancedObject.htShemotAzamim.Contains(this._colordialog)) CEnhancedObject.htShemotAzamim.Add(this._colordialog, "_colordialog");
                    this._preloz_dialog();
                    // The page number shown is 1-based, and var_stranky rows are 0-based, so page
                    // 3 maps to row 2.
                    var_index = ((double)((CEnhancedNumUpDown) htControls["_" + "numzalozka".ToLower(cul)]).Value - 1).ToString(cul);
                    // The dialog opens with the row's stored ARGB colour from column 1, where an
                    // empty value means 0. A result of "1" is treated as acceptance, and any other
                    // result leaves the row unchanged.
                    if(this._colordialog.Show(Color.FromArgb((int)(string.IsNullOrEmpty(((string[,])var_stranky)[(int)double.Parse(var_index, cul), 1]) ? 0d : double.Parse(((string[,])var_stranky)[(int)double.Parse(var_index, cul), 1], cul)))).ToString(cul) == "1")
                        {
                            // var_setup = "true" marks the next value-changed event as caused by
                            // code, so it can be skipped. Setting SelectedIndex here may raise
                            // that event; when it does not, the flag is cleared after it.
                            var_setup = "true";
                            ((CEnhancedCombo) htControls["_" + "cbxfarbazal".ToLower(cul)]).SelectedIndex = 0;
                            var_setup = "false";
                            ((string[,])var_stranky)[(int)double.Parse(var_index, cul), 1] = _colordialog.GetColor().ToArgb().ToString(cul);
                            ((string[,])var_stranky)[(int)double.Parse(var_index, cul), 2] = "0";
                            ((string[,])var_stranky)[(int)double.Parse(var_index, cul), 3] = "true";
                            // Column 1 now holds the chosen ARGB, column 2 is set to "0" to match
                            // combo index 0 above, and column 3 is set to "true". _stranka then
                            // repaints the page from the row.
                            this._stranka(var_index);
                        }
                    // The dialog and any disposable _obj1 to _obj3 are released after each use,
                    // whether or not a colour was accepted.
                    if(this._colordialog != null) this._colordialog.Dispose();
                    if(this._obj1 != null && this._obj1 is System.IDisposable) ((System.IDisposable) this._obj1).Dispose();
                    if(this._obj2 != null && this._obj2 is System.IDisposable) ((System.IDisposable) this._obj2).Dispose();
                    if(this._obj3 != null && this._obj3 is System.IDisposable) ((System.IDisposable) this._obj3).Dispose();
                }
            } catch(Exception e){ShowError(e, "_btnfarbazal_click"); return "";}
            return "";
        }
        /// <summary>
        /// Scales a number string by the factor in var_screen[2] and rounds it to a whole number.
        /// For example, "100" with factor "1.5" gives "150", and "75" gives 112.5, which Math.Round
        /// turns into "112" because it rounds halves to even. An empty value or an empty factor
        /// gives "0", and a failure returns "".
        /// </summary>
        private string _sy(String var_value) {
            try {
            return Math.Round((var_value == "" ? 0d : double.Parse(var_value, cul))*(string.IsNullOrEmpty(((string[])var_screen)[2]) ? 0d : double.Parse(((string[])var_screen)[2], cul)), 0).ToString(cul);
            } catch(Exception e){ShowError(e, "_sy"); return "";}
        }
        /// <summary>
        /// Reads only the first line of WMMNotes.ini into var_jazyk and ignores the rest of the
        /// file.
        /// </summary>
        private string _nacitajjazyk() {
            String var_psubor = "";
            try {
            var_psubor = "WMMNotes.ini";
            this.htStreams.Add("c1", new CStreamReader(Path.Combine(b4pdir, var_psubor), System.Text.Encoding.UTF8));
            this.var_jazyk = ((StreamReader) htStreams["c1"]).ReadLine() ?? "@eof@";
            if(htStreams.Contains("c1"))
                    {
                        ((IStream) htStreams["c1"]).Close();
                        htStreams.Remove("c1");
                        System.GC.Collect();
                    }
            } catch(Exception e){ShowError(e, "_nacitajjazyk"); return "";}
            return "";
        }
        /// <summary>
        ///Naplni nastavenie.
        ///</summary>
        /// <param name="var_pocet"> Pocet zaloziek.
        ///
        ///</param>
        private string _naplnnastavenie(String var_pocet) {
            String var_i = "";
            
            
            try {
            var_i = "0";
            // Calls _nastav_stranku for rows 0 up to count minus 1, so "3" sets rows 0, 1 and 2.
            // An empty count becomes 0 and sets nothing.
            for(; double.Parse(var_i, cul) <= (var_pocet == "" ? 0d : double.Parse(var_pocet, cul))-1; var_i = (double.Parse(var_i, cul) + 1).ToString(cul))
                {
                    this._nastav_stranku(var_i);
                }
            } catch(Exception e){ShowError(e, "_naplnnastavenie"); return "";}
            return "";
        }
        /// <summary>
        /// Only shows the setup form. Its texts and values are filled elsewhere.
        /// </summary>
        private string _btnsetup_click() {
            try {
            _frmsetup.show();
            } catch(Exception e){ShowError(e, "_btnsetup_click"); return "";}
            return "";
        }
        /// <summary>
        /// Both combos are cleared first, so repeated calls rebuild the lists instead of adding
        /// entries twice. Any selection is lost, and callers restore it afterwards.
        /// </summary>
        private string _naplnfarby() {
            String var_i = "";
            try {
            ((CEnhancedCombo) htControls["_" + "cbxfarbapismo".ToLower(cul)]).Items.Clear();
            ((CEnhancedCombo) htControls["_" + "cbxfarbazal".ToLower(cul)]).Items.Clear();
            var_i = 0.ToString(cul);
            // var_farpocet is the count of filled rows of var_farby, so rows 0 up to
            // var_farpocet - 1 are added to both combos in the same order, so the same index
            // means the same colour in both.
            for(; double.Parse(var_i, cul) < (var_farpocet == "" ? 0d : double.Parse(var_farpocet, cul)); var_i = (double.Parse(var_i, cul) + 1).ToString(cul))
                {
                    ((CEnhancedCombo) htControls["_" + "cbxfarbapismo".ToLower(cul)]).Items.Add((((string[,])var_farby)[(int)double.Parse(var_i, cul), 0] ?? ""));
                    ((CEnhancedCombo) htControls["_" + "cbxfarbazal".ToLower(cul)]).Items.Add((((string[,])var_farby)[(int)double.Parse(var_i, cul), 0] ?? ""));
                }
            } catch(Exception e){ShowError(e, "_naplnfarby"); return "";}
            return "";
        }
        private string _txbnazovtab_lostfocus() {
            String var_i = "";
            try {
            // The current row is the 1-based page number minus 1.
            var_i = ((double)((CEnhancedNumUpDown) htControls["_" + "numzalozka".ToLower(cul)]).Value - 1).ToString(cul);
            ((string[,])var_stranky)[(int)double.Parse(var_i, cul), 0] = ((IText) htControls["_txbnazovtab"]).Text;
            // Column 0 is the tab caption, so _stranka puts the edited name onto the tab.
            this._stranka(var_i);
            } catch(Exception e){ShowError(e, "_txbnazovtab_lostfocus"); return "";}
            return "";
        }
        /// <summary>
        /// Builds a table from row var_index of var_vobject. Columns 0 and 3 give left and width
        /// through _sx, and columns 1 and 2 give top and height through _sy, with height read from
        /// column 2 and width from column 3.
        /// </summary>
        private string _saddtable(String var_parent, String var_name, String var_index) {
            try {
            String var_lparent = var_parent.ToLower(cul);
            CEnhancedTable var_table = new CEnhancedTable(this, "_" + var_name.ToLower(cul));
            var_table.Left = (int)double.Parse(_sx(((string[,])var_vobject)[(int)(var_index == "" ? 0d : double.Parse(var_index, cul)), 0] ?? ""), cul);
            var_table.Top = (int)double.Parse(_sy(((string[,])var_vobject)[(int)(var_index == "" ? 0d : double.Parse(var_index, cul)), 1] ?? ""), cul);
            var_table.Width = (int)double.Parse(_sx(((string[,])var_vobject)[(int)(var_index == "" ? 0d : double.Parse(var_index, cul)), 3] ?? ""), cul);
            var_table.Height = (int)double.Parse(_sy(((string[,])var_vobject)[(int)(var_index == "" ? 0d : double.Parse(var_index, cul)), 2] ?? ""), cul);
            ((Control) htControls["_" + var_lparent]).Controls.Add(var_table);
            // Any earlier control under the same name is dropped so the Add below replaces it
            // instead of throwing.
            htControls.Remove(var_table.name);
            htControls.Add(var_table.name, var_table);
            // Events are attached only after the table is placed in its parent and registered.
            var_table.AddEvents();
                
            } catch(Exception e){ShowError(e, "_saddtable"); return "";}
            return "";
        }
        /// <summary>
        /// Repositions an existing up-down control using the same var_vobject column layout as
        /// _saddtable.
        /// </summary>
        private string _rnumupdown(String var_name, String var_index) {
            try {
            ((CEnhancedNumUpDown) htControls["_" + var_name.ToLower(cul)]).Left = (int)double.Parse(_sx(((string[,])var_vobject)[(int)(var_index == "" ? 0d : double.Parse(var_index, cul)), 0] ?? ""), cul);
            ((CEnhancedNumUpDown) htControls["_" + var_name.ToLower(cul)]).Top = (int)double.Parse(_sy(((string[,])var_vobject)[(int)(var_index == "" ? 0d : double.Parse(var_index, cul)), 1] ?? ""), cul);
            ((CEnhancedNumUpDown) htControls["_" + var_name.ToLower(cul)]).Width = (int)double.Parse(_sx(((string[,])var_vobject)[(int)(var_index == "" ? 0d : double.Parse(var_index, cul)), 3] ?? ""), cul);
            ((CEnhancedNumUpDown) htControls["_" + var_name.ToLower(cul)]).Height = (int)double.Parse(_sy(((string[,])var_vobject)[(int)(var_index == "" ? 0d : double.Parse(var_index, cul)), 2] ?? ""), cul);
            } catch(Exception e){ShowError(e, "_rnumupdown"); return "";}
            return "";
        }
        private string _frmmain_close() {
            try {
            // Unless var_ukonci is "true", closing the main form only calls _skry_okno.
            if(this.var_ukonci.ToLower(cul) != "true")
                {
                    this._skry_okno();
                }
            } catch(Exception e){ShowError(e, "_frmmain_close"); return "";}
            return "";
        }
        private string _numpocetzal_valuechanged() {
            String var_pocetnum = "";
            String var_pocettab = "";
            String var_ilast = "";
            try {
            // A change caused by code is ignored once, and the flag is cleared for the next real
            // change.
            if(CompareEqual(var_setup, "true"))
                {
                    var_setup = "false";
                    return "";
                }
            var_pocetnum = ((CEnhancedNumUpDown) htControls["_" + "numpocetzal".ToLower(cul)]).Value.ToString(cul);
            var_pocettab = this._tabzalozky.PageCount().ToString(cul);
            // Only one page is added per event, at index value minus 1. With 3 pages and a value
            // of 4, page 3 is created and captioned "Page3".
            if((var_pocetnum == "" ? 0d : double.Parse(var_pocetnum, cul)) > (var_pocettab == "" ? 0d : double.Parse(var_pocettab, cul)))
                {
                    // The new row's caption is set before _nastav_stranku and _stranka run, so the
                    // tab shows it right away.
                    var_ilast = ((var_pocetnum == "" ? 0d : double.Parse(var_pocetnum, cul))-1).ToString(cul);
                    this._pridajzalozku(var_ilast);
                    ((string[,])var_stranky)[(int)double.Parse(var_ilast, cul), 0] = "Page"+ var_ilast;
                    this._nastav_stranku(var_ilast);
                    this._stranka(var_ilast);
                    ((CEnhancedNumUpDown) htControls["_" + "numzalozka".ToLower(cul)]).Maximum = (int)this._tabzalozky.PageCount();
                }
            // var_pocettab was read before any page was added, so after an addition this test is
            // false and at most one branch runs.
            if((var_pocetnum == "" ? 0d : double.Parse(var_pocetnum, cul)) < (var_pocettab == "" ? 0d : double.Parse(var_pocettab, cul)))
                {
                    // Only the last page is removed. With 4 pages that is index 3, together with
                    // its txbmain3 text box.
                    var_ilast = ((var_pocettab == "" ? 0d : double.Parse(var_pocettab, cul)) - 1).ToString(cul);
                    ((CEnhancedTextBox) htControls["_" + ("txbmain" + var_ilast).ToLower(cul)]).Dispose();
                    // The disposed box is looked up once more to get its propName for removal from
                    // htControls.
                    htControls.Remove(((CEnhancedTextBox) htControls["_" + ("txbmain" + var_ilast).ToLower(cul)]).propName);
                    this._tabzalozky.RemoveTabPage((int)double.Parse(var_ilast, cul));
                    ((CEnhancedNumUpDown) htControls["_" + "numzalozka".ToLower(cul)]).Maximum = (int)this._tabzalozky.PageCount();
                }
            } catch(Exception e){ShowError(e, "_numpocetzal_valuechanged"); return "";}
            return "";
        }
        private string _stranka(String var_index) {
            // Applies row var_index to its text box: column 1 is the back colour and column 4 the
            // fore colour as ARGB integers, and column 7 is the font size. The font keeps its
            // current name and style.
            try {
            ((CEnhancedTextBox) htControls["_" + ("txbmain" + var_index).ToLower(cul)]).BackColor = Color.FromArgb((int)(string.IsNullOrEmpty(((string[,])var_stranky)[(int)(var_index == "" ? 0d : double.Parse(var_index, cul)), 1]) ? 0d : double.Parse(((string[,])var_stranky)[(int)(var_index == "" ? 0d : double.Parse(var_index, cul)), 1], cul)));
            ((CEnhancedTextBox) htControls["_" + ("txbmain" + var_index).ToLower(cul)]).ForeColor = Color.FromArgb((int)(string.IsNullOrEmpty(((string[,])var_stranky)[(int)(var_index == "" ? 0d : double.Parse(var_index, cul)), 4]) ? 0d : double.Parse(((string[,])var_stranky)[(int)(var_index == "" ? 0d : double.Parse(var_index, cul)), 4], cul)));
            ((CEnhancedTextBox) htControls["_" + ("txbmain" + var_index).ToLower(cul)]).Font = new Font(((CEnhancedTextBox) htControls["_" + ("txbmain" + var_index).ToLower(cul)]).Font.Name, (float)(string.IsNullOrEmpty(((string[,])var_stranky)[(int)(var_index == "" ? 0d : double.Parse(var_index, cul)), 7]) ? 0d : double.Parse(((string[,])var_stranky)[(int)(var_index == "" ? 0d : double.Parse(var_index, cul)), 7], cul)), ((CEnhancedTextBox) htControls["_" + ("txbmain" + var_index).ToLower(cul)]).Font.Style);
            // Column 0 becomes the tab caption at the same index as the row.
            this._tabzalozky.SetText((int)(var_index == "" ? 0d : double.Parse(var_index, cul)), ((string[,])var_stranky)[(int)(var_index == "" ? 0d : double.Parse(var_index, cul)), 0] ?? "");
            // Columns 8 to 11 must hold "true" or "false" in any case. An empty or other value
            // makes bool.Parse throw, and the error goes to ShowError.
            this._formlib.SetFontStyle(CEnhancedObject.GetControlStringOrRef("txbmain"+var_index), bool.Parse((((string[,])var_stranky)[(int)(var_index == "" ? 0d : double.Parse(var_index, cul)), 8] ?? "").ToLower(cul)), bool.Parse((((string[,])var_stranky)[(int)(var_index == "" ? 0d : double.Parse(var_index, cul)), 9] ?? "").ToLower(cul)), bool.Parse((((string[,])var_stranky)[(int)(var_index == "" ? 0d : double.Parse(var_index, cul)), 10] ?? "").ToLower(cul)), bool.Parse((((string[,])var_stranky)[(int)(var_index == "" ? 0d : double.Parse(var_index, cul)), 11] ?? "").ToLower(cul)));
            } catch(Exception e){ShowError(e, "_stranka"); return "";}
            return "";
        }
        private string _numzalozka_valuechanged() {
            try {
            // When the change came from code, the row details are not reloaded and the flag is
            // reset.
            if(CompareEqual(var_setup, "true"))
                {
                    var_setup = "false";
                }
            else
                {
                    _napln_detail(((double)((CEnhancedNumUpDown) htControls["_" + "numzalozka".ToLower(cul)]).Value - 1).ToString(cul));
                }
            } catch(Exception e){ShowError(e, "_numzalozka_valuechanged"); return "";}
            return "";
        }
        private string _frmsetup_close() {
            String var_i = "";
            try {
            // Settings are saved before the pages are repainted and the main form is shown.
            this._uloznastavenie();
            var_i = 0.ToString(cul);
            // Every page from 0 to PageCount minus 1 is reapplied from its var_stranky row.
            for(; double.Parse(var_i, cul) <= _tabzalozky.PageCount()-1; var_i = (double.Parse(var_i, cul) + 1).ToString(cul))
                {
                    this._stranka(var_i);
                }
            _frmmain.show();
            } catch(Exception e){ShowError(e, "_frmsetup_close"); return "";}
            return "";
        }
        private string _cbxjazyk_selectionchanged(String var_index, String var_value) {
            String var_row = "";
            String var_psubor = "";
            try {
            var_row = ((double)((CEnhancedNumUpDown) htControls["_" + "numzalozka".ToLower(cul)]).Value - 1).ToString(cul);
            // Only the first two characters of the chosen entry are used. A value starting with
            // "ab" leads to the file Lang\ab_main.lng under b4pdir.
            var_jazyk = this.Other.SubString(var_value, 0, 2);
            var_psubor = b4pdir +  "\\Lang\\" + var_jazyk + "_main.lng";
            // The texts are reloaded first, then the colour data, and then both colour combos are
            // refilled.
            this._zmena_jazyka(var_psubor);
            this._nacitajfarby();
            // _naplnfarby clears the combos, so the current row's saved indexes are restored next:
            // column 5 for the text colour and column 2 for the page colour.
            this._naplnfarby();
            ((CEnhancedCombo) htControls["_" + "cbxfarbapismo".ToLower(cul)]).SelectedIndex = (int)(string.IsNullOrEmpty(((string[,])var_stranky)[(int)double.Parse(var_row, cul), 5]) ? 0d : double.Parse(((string[,])var_stranky)[(int)double.Parse(var_row, cul), 5], cul));
            ((CEnhancedCombo) htControls["_" + "cbxfarbazal".ToLower(cul)]).SelectedIndex = (int)(string.IsNullOrEmpty(((string[,])var_stranky)[(int)double.Parse(var_row, cul), 2]) ? 0d : double.Parse(((string[,])var_stranky)[(int)double.Parse(var_row, cul), 2], cul));
            } catch(Exception e){ShowError(e, "_cbxjazyk_selectionchanged"); return "";}
            return "";
        }
    }
}
