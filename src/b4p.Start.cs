/*
 * Builds the main window at startup and provides helpers that fill and position the setup
 * controls. _app_start registers each object it creates in the shared htControls table under a
 * lower-cased name, and also puts several non-control objects into CEnhancedObject.htShemotAzamim,
 * so later code and event handlers can look them up. It then loads numbered PNGs into an image
 * list, shows a splash picked by screen type, builds the tab control and its pages, the setup
 * form, four bottom buttons and an optional tray icon, and finally applies the language and
 * minimize settings. Sizes come from var_screen: entry 1 is the x scale used by _sx, entry 3 the
 * height and entry 4 the width. Every method catches its own exceptions, reports them through
 * ShowError and returns an empty string.
 */
using System;

namespace Dbasic
{
    public partial class b4p
    {
        /// <summary>Form Load event
        /// </summary>
        string _app_start()
        {
            // All working values are kept as strings and parsed with cul when they are needed;
            // counter is reused as the loop index text by three separate loops below.
            string screenType = "";
            string screenWidth = "";
            string tabScreenWidth = "";
            string barScreenHeight = "";
            string tabScreenHeight = "";
            string path = "";
            string iconOffset = "";
            string counter = "";
            string tabCount = "";
            string posY = "";
            string screenHeight = "";

            try
            {
                // The main form is shown and sized first, because the splash, tab control and
                // buttons below are added into the frmmain control that this step makes available.
                _frmmain.show();
                _setcontrolsize("frmmain");
                _frmmain.Text = "WMMNotes " + var_verzia;
                // This list starts empty and is stored under "_arrjazyky"; whatever fills it later
                // finds it through htControls.
                System.Collections.ArrayList languages = new System.Collections.ArrayList();
                string languagesKey = "_" + "arrjazyky".ToLower(cul);
                // Hashtable.Add throws on a duplicate key, so each registration removes the name
                // first; Remove does nothing when the key is absent, so this also works the first
                // time through.
                htControls.Remove(languagesKey);
                htControls.Add(languagesKey, languages);
                htControls.Remove("_hw");
                // _hw is stored both as a field and in htControls, so either route reaches the
                // same instance.
                this._hw = new System.Hardware();
                htControls.Add("_hw", this._hw);
                // The Contains check keeps the object from being added to htShemotAzamim twice,
                // which would throw if the method ran again on the same instance.
                if (!this.CEnhancedObject.htShemotAzamim.Contains(this._hw))
                    this.CEnhancedObject.htShemotAzamim.Add(this._hw, "_hw");
                // SIPChanged, the popup Click, the _formlib Resize and the tray icon Click are all
                // routed to the same CEnhancedObject.MetapelEruim handler.
                this._hw.SIPChanged += new EventHandler(this.CEnhancedObject.MetapelEruim);
                htControls.Remove("_popup");
                this._popup = new FormLib.ContextMenu();
                htControls.Add("_popup", this._popup);
                if (!this.CEnhancedObject.htShemotAzamim.Contains(this._popup))
                    this.CEnhancedObject.htShemotAzamim.Add(this._popup, "_popup");
                this._popup.Click += new EventHandler(this.CEnhancedObject.MetapelEruim);
                htControls.Remove("_formlib");
                // GetControlStringOrRef returns a Control, and FormLib needs a Form, hence the
                // cast; _formlib_setup below is built the same way for frmsetup but gets no Resize
                // handler.
                this._formlib = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("frmmain"), this);
                htControls.Add("_formlib", this._formlib);
                if (!this.CEnhancedObject.htShemotAzamim.Contains(this._formlib))
                    this.CEnhancedObject.htShemotAzamim.Add(this._formlib, "_formlib");
                this._formlib.Resize += new EventHandler(this.CEnhancedObject.MetapelEruim);
                htControls.Remove("_formlib_setup");
                this._formlib_setup = new FormLib.FormLib((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("frmsetup"), this);
                htControls.Add("_formlib_setup", this._formlib_setup);
                if (!this.CEnhancedObject.htShemotAzamim.Contains(this._formlib_setup))
                    this.CEnhancedObject.htShemotAzamim.Add(this._formlib_setup, "_formlib_setup");
                System.Collections.ArrayList images = new System.Collections.ArrayList();
                // Lower-casing the literal produces "_imlobrazky", the exact key the loop and the
                // bitmap lookups below use, so the names must stay in step.
                string imagesKey = "_" + "imlobrazky".ToLower(cul);
                htControls.Remove(imagesKey);
                htControls.Add(imagesKey, images);
                // The loop runs from 0 to var_pocetobrazkov minus 1; an empty count parses as 0,
                // which leaves the image list empty.
                counter = "0";
                double imageIndex = double.Parse(counter, (System.IFormatProvider)cul);
                // An empty image list makes the indexed lookups further down throw
                // ArgumentOutOfRangeException, which ends startup in the catch block.
                while (imageIndex <= (var_pocetobrazkov == "" ? 0.0 : double.Parse(var_pocetobrazkov, (System.IFormatProvider)cul)) - 1.0)
                {
                    // File names are zero-padded to three digits by hand. For example, counter 3
                    // gives Pic\img003.png and counter 12 gives Pic\img012.png. From 100 upward
                    // the name gets four digits, such as img0100.png.
                    if ((counter == "" ? 0.0 : double.Parse(counter, (System.IFormatProvider)cul)) < 10.0)
                        path = b4pdir + "\\Pic\\img00" + counter + ".png";
                    else
                        path = b4pdir + "\\Pic\\img0" + counter + ".png";
                    ((System.Collections.ArrayList)htControls["_imlobrazky"]).Add(this.Other.GetBitmapFromString(path));
                    // The index is kept as a double and turned back into text so that counter
                    // stays the string that builds the file name.
                    imageIndex = imageIndex + 1.0;
                    counter = imageIndex.ToString((System.IFormatProvider)cul);
                }
                string parentName = "frmmain";
                // The splash image covers the whole screen: it starts at 0,0 and uses the full
                // width and height from var_screen.
                Dbasic.EnhancedControls.CEnhancedImage splash = new Dbasic.EnhancedControls.CEnhancedImage(this);
                splash.name = "_" + "imgsplash".ToLower(cul);
                splash.Left = 0;
                splash.Top = 0;
                screenWidth = ((string[])var_screen)[4];
                // A null or empty width entry becomes 0 rather than throwing, and the same guard
                // is used for every var_screen read below.
                splash.Width = (int)(screenWidth == null ? 0.0 : double.Parse(screenWidth == "" ? "0" : screenWidth, (System.IFormatProvider)cul));
                screenHeight = ((string[])var_screen)[3];
                splash.Height = (int)(screenHeight == null ? 0.0 : double.Parse(screenHeight == "" ? "0" : screenHeight, (System.IFormatProvider)cul));
                splash.BackColor = System.Drawing.Color.Beige;
                splash.ForeColor = System.Drawing.Color.Black;
                ((System.Windows.Forms.Control)htControls["_" + parentName]).Controls.Add(splash);
                htControls.Remove(splash.name);
                htControls.Add(splash.name, splash);
                splash.AddEvents();
                ((Dbasic.EnhancedControls.CEnhancedImage)htControls["_" + "imgsplash".ToLower(cul)]).MyImageMode = "cstretchimage";
                // The flag and the loop below act as a select-case on the screen type. List
                // entries 0 to 5 hold one splash per supported screen type.
                bool found = false;
                screenType = ((string[])var_screen)[0];
                string screenCase = screenType == null ? "" : screenType;
                // Trace: a matching type sets found and leaves on the first pass. An unknown
                // non-empty type leaves without a bitmap and without changing var_sadaikon. An
                // empty type is rewritten to "0", matches nothing on the second pass and then
                // leaves because the text is no longer empty.
                while (true)
                {
                    // The four smaller screen types use icon set 0, and VGA and WVGA use set 1.
                    // The chosen set later shifts the button icon indexes.
                    if (screenCase == "240x240")
                    {
                        ((Dbasic.EnhancedControls.CEnhancedImage)htControls["_" + "imgsplash".ToLower(cul)]).MyBitmap = this.Other.GetBitmapFromString(((System.Collections.ArrayList)htControls["_imlobrazky"])[0]);
                        var_sadaikon = "0";
                        found = true;
                    }
                    else if (screenCase == "QVGA")
                    {
                        ((Dbasic.EnhancedControls.CEnhancedImage)htControls["_" + "imgsplash".ToLower(cul)]).MyBitmap = this.Other.GetBitmapFromString(((System.Collections.ArrayList)htControls["_imlobrazky"])[1]);
                        var_sadaikon = "0";
                        found = true;
                    }
                    else if (screenCase == "SQVGA")
                    {
                        ((Dbasic.EnhancedControls.CEnhancedImage)htControls["_" + "imgsplash".ToLower(cul)]).MyBitmap = this.Other.GetBitmapFromString(((System.Collections.ArrayList)htControls["_imlobrazky"])[2]);
                        var_sadaikon = "0";
                        found = true;
                    }
                    else if (screenCase == "WQVGA")
                    {
                        ((Dbasic.EnhancedControls.CEnhancedImage)htControls["_" + "imgsplash".ToLower(cul)]).MyBitmap = this.Other.GetBitmapFromString(((System.Collections.ArrayList)htControls["_imlobrazky"])[3]);
                        var_sadaikon = "0";
                        found = true;
                    }
                    else if (screenCase == "VGA")
                    {
                        ((Dbasic.EnhancedControls.CEnhancedImage)htControls["_" + "imgsplash".ToLower(cul)]).MyBitmap = this.Other.GetBitmapFromString(((System.Collections.ArrayList)htControls["_imlobrazky"])[4]);
                        var_sadaikon = "1";
                        found = true;
                    }
                    else if (screenCase == "WVGA")
                    {
                        ((Dbasic.EnhancedControls.CEnhancedImage)htControls["_" + "imgsplash".ToLower(cul)]).MyBitmap = this.Other.GetBitmapFromString(((System.Collections.ArrayList)htControls["_imlobrazky"])[5]);
                        var_sadaikon = "1";
                        found = true;
                    }
                    // This is the only exit from the loop, so it must run after every comparison.
                    if (found || !(screenCase == ""))
                        break;
                    // This stops an empty screen type from looping forever; "0" matches no case,
                    // so the next pass exits.
                    screenCase = "0";
                }
                ((Dbasic.EnhancedControls.CEnhancedImage)htControls["_" + "imgsplash".ToLower(cul)]).Visible = bool.Parse("true".ToLower(cul));
                ((Dbasic.EnhancedControls.CEnhancedImage)htControls["_" + "imgsplash".ToLower(cul)]).Refresh();
                // Settings, language and colours are loaded here, before the tab control and
                // checkboxes are built. The values read below, such as tabCount and the var_ikona,
                // var_klavesnica and var_minimize flags, are taken after these calls.
                _naplnnastavenie("9");
                _nacitajjazyk();
                this.var_farpocet = this._nacitajfarby();
                // The return value of _nacitajnastavenie sets how many tabs _pridajzalozku creates
                // below.
                tabCount = _nacitajnastavenie();
                // This is removed before the new instance is made, so htControls is not left
                // holding a tab control from an earlier run.
                htControls.Remove("_tabzalozky");
                System.Windows.Forms.Control mainForm = this.CEnhancedObject.GetControlStringOrRef("frmmain");
                // The tab control starts one scaled unit in from the top-left corner and spans the
                // screen width minus 2 scaled units.
                int tabLeft = (int)double.Parse(_sx("1"), (System.IFormatProvider)cul);
                int tabTop = (int)double.Parse(_sy("1"), (System.IFormatProvider)cul);
                tabScreenWidth = ((string[])var_screen)[4];
                int tabWidth = (int)((tabScreenWidth == null ? 0.0 : double.Parse(tabScreenWidth == "" ? "0" : tabScreenWidth, (System.IFormatProvider)cul)) - double.Parse(_sx("2"), (System.IFormatProvider)cul));
                tabScreenHeight = ((string[])var_screen)[3];
                // Its height is the screen height minus 28 scaled y units, which leaves a strip at
                // the bottom for the button row.
                this._tabzalozky = new TabControl.TabControl(mainForm, tabLeft, tabTop, tabWidth, (int)((tabScreenHeight == null ? 0.0 : double.Parse(tabScreenHeight == "" ? "0" : tabScreenHeight, (System.IFormatProvider)cul)) - double.Parse(_sy("28"), (System.IFormatProvider)cul)));
                htControls.Add("_tabzalozky", this._tabzalozky);
                if (!this.CEnhancedObject.htShemotAzamim.Contains(this._tabzalozky))
                    this.CEnhancedObject.htShemotAzamim.Add(this._tabzalozky, "_tabzalozky");
                // _pridajzalozku receives each index from "0" to tabCount minus 1 as text; an
                // empty tabCount creates no tabs.
                counter = "0";
                double tabIndex = double.Parse(counter, (System.IFormatProvider)cul);
                while (tabIndex <= (tabCount == "" ? 0.0 : double.Parse(tabCount, (System.IFormatProvider)cul)) - 1.0)
                {
                    _pridajzalozku(counter);
                    tabIndex = tabIndex + 1.0;
                    counter = tabIndex.ToString((System.IFormatProvider)cul);
                }
                // This second pass runs over the pages the control actually holds, using PageCount
                // rather than tabCount, and calls _stranka for each one.
                counter = "0";
                double pageIndex = double.Parse(counter, (System.IFormatProvider)cul);
                while (pageIndex <= this._tabzalozky.PageCount() - 1.0)
                {
                    _stranka(counter);
                    pageIndex = pageIndex + 1.0;
                    counter = pageIndex.ToString((System.IFormatProvider)cul);
                }
                // The setup form must exist before the lines below, because the checkbox and
                // number-box lookups need its controls registered in htControls.
                this._create_setup_form();
                // bool.Parse accepts only true or false text; any other flag value throws
                // FormatException, and the rest of startup is then skipped through the catch
                // block.
                _nastavpozadie(_farbaokolia());
                ((Dbasic.EnhancedControls.CEnhancedCheckBox)htControls["_" + "chxikona".ToLower(cul)]).Checked = bool.Parse(var_ikona.ToLower(cul));
                ((Dbasic.EnhancedControls.CEnhancedCheckBox)htControls["_" + "chxsip".ToLower(cul)]).Checked = bool.Parse(var_klavesnica.ToLower(cul));
                ((Dbasic.EnhancedControls.CEnhancedCheckBox)htControls["_" + "chxminimize".ToLower(cul)]).Checked = bool.Parse(var_minimize.ToLower(cul));
                ((Dbasic.EnhancedControls.CEnhancedNumUpDown)htControls["_" + "numzalozka".ToLower(cul)]).Maximum = this._tabzalozky.PageCount();
                barScreenHeight = ((string[])var_screen)[3];
                // The button row's top edge is the screen height minus 28 scaled y units, the same
                // amount taken off the tab control's height.
                posY = ((barScreenHeight == null ? 0.0 : double.Parse(barScreenHeight == "" ? "0" : barScreenHeight, (System.IFormatProvider)cul)) - double.Parse(_sy("28"), (System.IFormatProvider)cul)).ToString((System.IFormatProvider)cul);
                // The offset is var_sadaikon times 5, so each button's icon is entry 6, 7, 8 or 9
                // plus the offset. For example, VGA sets var_sadaikon to "1", which gives an
                // offset of 5, and the setup button then uses entry 11.
                iconOffset = ((var_sadaikon == "" ? 0.0 : double.Parse(var_sadaikon, (System.IFormatProvider)cul)) * 5.0).ToString((System.IFormatProvider)cul);
                parentName = "frmmain";
                // All four buttons are built the same way: create, size with _sx/_sy, add to
                // frmmain, register, hook up events, then set the bitmap and center it.
                Dbasic.EnhancedControls.CEnhancedImageButton setupButton = new Dbasic.EnhancedControls.CEnhancedImageButton(this);
                setupButton.name = "_" + "btnsetup".ToLower(cul);
                // The buttons sit side by side with one unit between them. Setup covers 2 to 64,
                // hide starts at 65 and ends at 127, exit starts at 128 and ends at 190, and about
                // starts at 191 and is 47 units wide, so it ends at 238.
                setupButton.Left = (int)double.Parse(_sx("2"), (System.IFormatProvider)cul);
                setupButton.Top = (int)(posY == "" ? 0.0 : double.Parse(posY, (System.IFormatProvider)cul));
                setupButton.Width = (int)double.Parse(_sx("62"), (System.IFormatProvider)cul);
                setupButton.Height = (int)double.Parse(_sy("27"), (System.IFormatProvider)cul);
                setupButton.Text = "";
                // All four buttons use this same fixed ARGB background colour.
                setupButton.BackColor = System.Drawing.Color.FromArgb(-2830136);
                setupButton.ForeColor = System.Drawing.Color.Black;
                ((System.Windows.Forms.Control)htControls["_" + parentName]).Controls.Add(setupButton);
                htControls.Remove(setupButton.name);
                htControls.Add(setupButton.name, setupButton);
                setupButton.AddEvents();
                ((Dbasic.EnhancedControls.CEnhancedImageButton)htControls["_" + "btnsetup".ToLower(cul)]).MyBitmap = this.Other.GetBitmapFromString(((System.Collections.ArrayList)htControls["_imlobrazky"])[(int)(6.0 + (iconOffset == "" ? 0.0 : double.Parse(iconOffset, (System.IFormatProvider)cul)))]);
                ((Dbasic.EnhancedControls.CEnhancedImageButton)htControls["_" + "btnsetup".ToLower(cul)]).imageMode = "ccenterimage";
                ((Dbasic.EnhancedControls.CEnhancedImageButton)htControls["_" + "btnsetup".ToLower(cul)]).Refresh();
                parentName = "frmmain";
                // The hide button takes the next icon slot, 7 plus the offset.
                Dbasic.EnhancedControls.CEnhancedImageButton hideButton = new Dbasic.EnhancedControls.CEnhancedImageButton(this);
                hideButton.name = "_" + "btnskry".ToLower(cul);
                hideButton.Left = (int)double.Parse(_sx("65"), (System.IFormatProvider)cul);
                hideButton.Top = (int)(posY == "" ? 0.0 : double.Parse(posY, (System.IFormatProvider)cul));
                hideButton.Width = (int)double.Parse(_sx("62"), (System.IFormatProvider)cul);
                hideButton.Height = (int)double.Parse(_sy("27"), (System.IFormatProvider)cul);
                hideButton.Text = "";
                hideButton.BackColor = System.Drawing.Color.FromArgb(-2830136);
                hideButton.ForeColor = System.Drawing.Color.Black;
                ((System.Windows.Forms.Control)htControls["_" + parentName]).Controls.Add(hideButton);
                htControls.Remove(hideButton.name);
                htControls.Add(hideButton.name, hideButton);
                hideButton.AddEvents();
                ((Dbasic.EnhancedControls.CEnhancedImageButton)htControls["_" + "btnskry".ToLower(cul)]).MyBitmap = this.Other.GetBitmapFromString(((System.Collections.ArrayList)htControls["_imlobrazky"])[(int)(7.0 + (iconOffset == "" ? 0.0 : double.Parse(iconOffset, (System.IFormatProvider)cul)))]);
                ((Dbasic.EnhancedControls.CEnhancedImageButton)htControls["_" + "btnskry".ToLower(cul)]).imageMode = "ccenterimage";
                ((Dbasic.EnhancedControls.CEnhancedImageButton)htControls["_" + "btnskry".ToLower(cul)]).Refresh();
                parentName = "frmmain";
                // The exit button uses icon slot 8 plus the offset.
                Dbasic.EnhancedControls.CEnhancedImageButton exitButton = new Dbasic.EnhancedControls.CEnhancedImageButton(this);
                exitButton.name = "_" + "btnkoniec".ToLower(cul);
                exitButton.Left = (int)double.Parse(_sx("128"), (System.IFormatProvider)cul);
                exitButton.Top = (int)(posY == "" ? 0.0 : double.Parse(posY, (System.IFormatProvider)cul));
                exitButton.Width = (int)double.Parse(_sx("62"), (System.IFormatProvider)cul);
                exitButton.Height = (int)double.Parse(_sy("27"), (System.IFormatProvider)cul);
                exitButton.Text = "";
                exitButton.BackColor = System.Drawing.Color.FromArgb(-2830136);
                exitButton.ForeColor = System.Drawing.Color.Black;
                ((System.Windows.Forms.Control)htControls["_" + parentName]).Controls.Add(exitButton);
                htControls.Remove(exitButton.name);
                htControls.Add(exitButton.name, exitButton);
                exitButton.AddEvents();
                ((Dbasic.EnhancedControls.CEnhancedImageButton)htControls["_" + "btnkoniec".ToLower(cul)]).MyBitmap = this.Other.GetBitmapFromString(((System.Collections.ArrayList)htControls["_imlobrazky"])[(int)(8.0 + (iconOffset == "" ? 0.0 : double.Parse(iconOffset, (System.IFormatProvider)cul)))]);
                ((Dbasic.EnhancedControls.CEnhancedImageButton)htControls["_" + "btnkoniec".ToLower(cul)]).imageMode = "ccenterimage";
                ((Dbasic.EnhancedControls.CEnhancedImageButton)htControls["_" + "btnkoniec".ToLower(cul)]).Refresh();
                parentName = "frmmain";
                // The about button is narrower than the others and uses icon slot 9 plus the
                // offset.
                Dbasic.EnhancedControls.CEnhancedImageButton aboutButton = new Dbasic.EnhancedControls.CEnhancedImageButton(this);
                aboutButton.name = "_" + "btnabout".ToLower(cul);
                aboutButton.Left = (int)double.Parse(_sx("191"), (System.IFormatProvider)cul);
                aboutButton.Top = (int)(posY == "" ? 0.0 : double.Parse(posY, (System.IFormatProvider)cul));
                aboutButton.Width = (int)double.Parse(_sx("47"), (System.IFormatProvider)cul);
                aboutButton.Height = (int)double.Parse(_sy("27"), (System.IFormatProvider)cul);
                aboutButton.Text = "";
                aboutButton.BackColor = System.Drawing.Color.FromArgb(-2830136);
                aboutButton.ForeColor = System.Drawing.Color.Black;
                ((System.Windows.Forms.Control)htControls["_" + parentName]).Controls.Add(aboutButton);
                htControls.Remove(aboutButton.name);
                htControls.Add(aboutButton.name, aboutButton);
                aboutButton.AddEvents();
                ((Dbasic.EnhancedControls.CEnhancedImageButton)htControls["_" + "btnabout".ToLower(cul)]).MyBitmap = this.Other.GetBitmapFromString(((System.Collections.ArrayList)htControls["_imlobrazky"])[(int)(9.0 + (iconOffset == "" ? 0.0 : double.Parse(iconOffset, (System.IFormatProvider)cul)))]);
                ((Dbasic.EnhancedControls.CEnhancedImageButton)htControls["_" + "btnabout".ToLower(cul)]).imageMode = "ccenterimage";
                ((Dbasic.EnhancedControls.CEnhancedImageButton)htControls["_" + "btnabout".ToLower(cul)]).Refresh();
                // Notes are loaded only after the tab pages exist.
                _nacitaj_poznamky();
                // The tray icon is created only when var_ikona is "true" in any letter case;
                // otherwise _notifyicon is never assigned here.
                if (var_ikona.ToLower(cul) == "true")
                {
                    htControls.Remove("_notifyicon");
                    this._notifyicon = new NotifyIconNS.NotifyIcon();
                    htControls.Add("_notifyicon", this._notifyicon);
                    if (!this.CEnhancedObject.htShemotAzamim.Contains(this._notifyicon))
                        this.CEnhancedObject.htShemotAzamim.Add(this._notifyicon, "_notifyicon");
                    this._notifyicon.Click += new EventHandler(this.CEnhancedObject.MetapelEruim);
                    // The flag is set before Add, so the icon is added with it already in place.
                    this._notifyicon.Version6andAbove = bool.Parse("true".ToLower(cul));
                    this._notifyicon.Add();
                }
                // The language file is built from the current language code, for example
                // Lang\<var_jazyk>_main.lng under b4pdir.
                path = b4pdir + "\\Lang\\" + var_jazyk + "_main.lng";
                _zmena_jazyka(path);
                _jazyky();
                _napln_jazyky();
                // The first tab is selected after the language calls, so the tab control shows
                // page 0 when startup finishes.
                this._tabzalozky.SelectedIndex = 0;
                // When minimizing is on, the splash stays visible and a one-second timer named
                // tmrskry is started. Otherwise the splash is removed straight away.
                if (var_minimize.ToLower(cul) == "true")
                {
                    Dbasic.EnhancedControls.CEnhancedTimer hideTimer = new Dbasic.EnhancedControls.CEnhancedTimer(this);
                    hideTimer.name = "_" + "tmrskry".ToLower(cul);
                    // The timer is created disabled and enabled only after it is registered and
                    // its events are hooked up, so it cannot fire before htControls holds it.
                    hideTimer.Enabled = false;
                    htControls.Remove(hideTimer.name);
                    htControls.Add(hideTimer.name, hideTimer);
                    hideTimer.AddEvents();
                    ((Dbasic.EnhancedControls.CEnhancedTimer)htControls["_" + "tmrskry".ToLower(cul)]).Interval = 1000;
                    ((Dbasic.EnhancedControls.CEnhancedTimer)htControls["_" + "tmrskry".ToLower(cul)]).Enabled = bool.Parse("true".ToLower(cul));
                }
                else
                {
                    ((Dbasic.EnhancedControls.CEnhancedImage)htControls["_" + "imgsplash".ToLower(cul)]).Visible = bool.Parse("false".ToLower(cul));
                    ((Dbasic.EnhancedControls.CEnhancedImage)htControls["_" + "imgsplash".ToLower(cul)]).Dispose();
                    // The entry is removed using the control's own propName, which is read through
                    // htControls after Dispose.
                    htControls.Remove(((Dbasic.EnhancedControls.CEnhancedImage)htControls["_" + "imgsplash".ToLower(cul)]).propName);
                    // In this branch the input panel is enabled right away; _notifyicon_click does
                    // the same when the window is shown again.
                    if (var_klavesnica.ToLower(cul) == "true")
                        this.inputPanel.Enabled = bool.Parse("true".ToLower(cul));
                }
                return "";
            }
            catch (Exception ex)
            {
                // Any failure ends startup at this point. Objects already created stay registered,
                // and later steps are not run.
                ShowError(ex, "_app_start");
                return "";
            }
        }
        /// <summary>Populate object.
        /// </summary>
        string _napln_detail(string var_index)
        {
            string fontColor = "";
            string defaultTabColor = "";
            string defaultFontColor = "";
            string tabColor = "";
            string underline = "";
            string strike = "";
            string title = "";
            string bold = "";
            string italic = "";
            string fontSize = "";
            try
            {
                // Row var_index of var_stranky holds one tab's settings, and an empty index means
                // row 0. Columns: 0 title, 2 tab colour, 3 use-default-tab-colour flag, 5 font
                // colour, 6 use-default-font-colour flag, 7 font size, 8 to 11 bold, underline,
                // italic and strike.
                defaultTabColor = ((string[,])var_stranky)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, (System.IFormatProvider)cul)), 3];
                // A "true" default flag selects combo entry 0. Otherwise the stored colour number
                // is used as the index, so a stored "4" selects entry 4.
                if ((defaultTabColor == null ? "" : defaultTabColor).ToLower(cul) == "true")
                {
                    ((Dbasic.EnhancedControls.CEnhancedCombo)htControls["_" + "cbxfarbazal".ToLower(cul)]).SelectedIndex = 0;
                }
                else
                {
                    Dbasic.EnhancedControls.CEnhancedCombo tabColorCombo = (Dbasic.EnhancedControls.CEnhancedCombo)htControls["_" + "cbxfarbazal".ToLower(cul)];
                    tabColor = ((string[,])var_stranky)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, (System.IFormatProvider)cul)), 2];
                    tabColorCombo.SelectedIndex = (int)(tabColor == null ? 0.0 : double.Parse(tabColor == "" ? "0" : tabColor, (System.IFormatProvider)cul));
                }
                defaultFontColor = ((string[,])var_stranky)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, (System.IFormatProvider)cul)), 6];
                // The font colour follows the same rule as the tab colour, using column 6 for the
                // flag and column 5 for the index.
                if ((defaultFontColor == null ? "" : defaultFontColor).ToLower(cul) == "true")
                {
                    ((Dbasic.EnhancedControls.CEnhancedCombo)htControls["_" + "cbxfarbapismo".ToLower(cul)]).SelectedIndex = 0;
                }
                else
                {
                    Dbasic.EnhancedControls.CEnhancedCombo fontColorCombo = (Dbasic.EnhancedControls.CEnhancedCombo)htControls["_" + "cbxfarbapismo".ToLower(cul)];
                    fontColor = ((string[,])var_stranky)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, (System.IFormatProvider)cul)), 5];
                    fontColorCombo.SelectedIndex = (int)(fontColor == null ? 0.0 : double.Parse(fontColor == "" ? "0" : fontColor, (System.IFormatProvider)cul));
                }
                Dbasic.EnhancedControls.CEnhancedNumUpDown fontSizeBox = (Dbasic.EnhancedControls.CEnhancedNumUpDown)htControls["_" + "numfontsize".ToLower(cul)];
                fontSize = ((string[,])var_stranky)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, (System.IFormatProvider)cul)), 7];
                // The size is truncated to an int before it becomes a decimal, so "9.7" shows as
                // 9, and a null or empty value shows as 0.
                fontSizeBox.Value = (decimal)(int)(fontSize == null ? 0.0 : double.Parse(fontSize == "" ? "0" : fontSize, (System.IFormatProvider)cul));
                // This key is written already in lower case and is not passed through ToLower like
                // the others.
                IText titleBox = (IText)htControls["_" + "txbnazovtab"];
                title = ((string[,])var_stranky)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, (System.IFormatProvider)cul)), 0];
                titleBox.Text = title == null ? "" : title;
                Dbasic.EnhancedControls.CEnhancedCheckBox boldBox = (Dbasic.EnhancedControls.CEnhancedCheckBox)htControls["_" + "chxstylbold".ToLower(cul)];
                bold = ((string[,])var_stranky)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, (System.IFormatProvider)cul)), 8];
                // A null style entry becomes "", which bool.Parse rejects. The exception then goes
                // to the catch block, and the remaining style boxes are left unchanged.
                boldBox.Checked = bool.Parse((bold == null ? "" : bold).ToLower(cul));
                Dbasic.EnhancedControls.CEnhancedCheckBox underlineBox = (Dbasic.EnhancedControls.CEnhancedCheckBox)htControls["_" + "chxstylunderline".ToLower(cul)];
                underline = ((string[,])var_stranky)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, (System.IFormatProvider)cul)), 9];
                underlineBox.Checked = bool.Parse((underline == null ? "" : underline).ToLower(cul));
                Dbasic.EnhancedControls.CEnhancedCheckBox italicBox = (Dbasic.EnhancedControls.CEnhancedCheckBox)htControls["_" + "chxstylitalic".ToLower(cul)];
                italic = ((string[,])var_stranky)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, (System.IFormatProvider)cul)), 10];
                italicBox.Checked = bool.Parse((italic == null ? "" : italic).ToLower(cul));
                Dbasic.EnhancedControls.CEnhancedCheckBox strikeBox = (Dbasic.EnhancedControls.CEnhancedCheckBox)htControls["_" + "chxstylstrike".ToLower(cul)];
                strike = ((string[,])var_stranky)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, (System.IFormatProvider)cul)), 11];
                strikeBox.Checked = bool.Parse((strike == null ? "" : strike).ToLower(cul));
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "_napln_detail");
                return "";
            }
        }
        /// <summary>Refresh object.
        /// </summary>
        string _rcombobox(string var_name, string var_index)
        {
            string width = "";
            string left = "";
            string top = "";
            string height = "";
            try
            {
                // All four locals refer to the same combo box, looked up by name. Each one
                // receives one scaled value from row var_index of var_vobject.
                Dbasic.EnhancedControls.CEnhancedCombo leftCombo = (Dbasic.EnhancedControls.CEnhancedCombo)htControls["_" + var_name.ToLower(cul)];
                left = ((string[,])var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, (System.IFormatProvider)cul)), 0];
                // Stored values are in base units and scaled here by _sx/_sy. A null entry becomes
                // "", which _sx and _sy treat as 0.
                leftCombo.Left = (int)double.Parse(_sx(left == null ? "" : left), (System.IFormatProvider)cul);
                Dbasic.EnhancedControls.CEnhancedCombo topCombo = (Dbasic.EnhancedControls.CEnhancedCombo)htControls["_" + var_name.ToLower(cul)];
                top = ((string[,])var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, (System.IFormatProvider)cul)), 1];
                topCombo.Top = (int)double.Parse(_sy(top == null ? "" : top), (System.IFormatProvider)cul);
                Dbasic.EnhancedControls.CEnhancedCombo widthCombo = (Dbasic.EnhancedControls.CEnhancedCombo)htControls["_" + var_name.ToLower(cul)];
                // In var_vobject, column 3 holds the width and column 2 the height; _objectdim
                // writes them in the same order.
                width = ((string[,])var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, (System.IFormatProvider)cul)), 3];
                widthCombo.Width = (int)double.Parse(_sx(width == null ? "" : width), (System.IFormatProvider)cul);
                Dbasic.EnhancedControls.CEnhancedCombo heightCombo = (Dbasic.EnhancedControls.CEnhancedCombo)htControls["_" + var_name.ToLower(cul)];
                height = ((string[,])var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, (System.IFormatProvider)cul)), 2];
                heightCombo.Height = (int)double.Parse(_sy(height == null ? "" : height), (System.IFormatProvider)cul);
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "_rcombobox");
                return "";
            }
        }
        /// <summary>===Controls=======================================================================================================================================
        /// Sets dimension for control
        /// </summary>
        string _objectdim(string var_index, string var_left, string var_top, string var_width, string var_height)
        {
            // Values are stored exactly as given, without scaling; _rcombobox applies _sx/_sy when
            // it puts them on a control.
            try
            {
                ((string[,])var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, (System.IFormatProvider)cul)), 0] = var_left;
                ((string[,])var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, (System.IFormatProvider)cul)), 1] = var_top;
                ((string[,])var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, (System.IFormatProvider)cul)), 3] = var_width;
                ((string[,])var_vobject)[(int)(var_index == "" ? 0.0 : double.Parse(var_index, (System.IFormatProvider)cul)), 2] = var_height;
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "_objectdim");
                return "";
            }
        }
        /// <summary>Converts color string to R,G,B
        /// </summary>
        string _color2str(string var_txt)
        {
            string blue = "";
            string red = "";
            string green = "";
            try
            {
                // The text is parsed as a signed ARGB integer, and an empty string gives 0. The
                // component strings are kept in the shared var_clr field, which is overwritten on
                // each call.
                this.var_clr = this.Other.GetRGB(System.Drawing.Color.FromArgb((int)(var_txt == "" ? 0.0 : double.Parse(var_txt, (System.IFormatProvider)cul))));
                // The result is built from five pieces, so components "255", "0" and "128" give
                // "255,0,128". A null component becomes an empty piece, while both commas are
                // still written.
                string[] parts = new string[5];
                red = ((string[])this.var_clr)[0];
                parts[0] = red == null ? "" : red;
                parts[1] = ",";
                green = ((string[])this.var_clr)[1];
                parts[2] = green == null ? "" : green;
                parts[3] = ",";
                blue = ((string[])this.var_clr)[2];
                parts[4] = blue == null ? "" : blue;
                return string.Concat(parts);
            }
            catch (Exception ex)
            {
                ShowError(ex, "_color2str");
                return "";
            }
        }
        /// <summary>Calculate x-coordination of divice
        /// </summary>
        string _sx(string var_value)
        {
            string factor = "";
            try
            {
                // Empty input counts as 0, so _sx("") returns "0".
                double value = var_value == "" ? 0.0 : double.Parse(var_value, (System.IFormatProvider)cul);
                factor = ((string[])var_screen)[1];
                // The value is multiplied by the x factor in var_screen entry 1 and rounded to a
                // whole number. Math.Round rounds halves to even, so with a factor of 1.5, "62"
                // gives 93, "1" gives 2 and "65" gives 98.
                return System.Math.Round(value * (factor == null ? 0.0 : double.Parse(factor == "" ? "0" : factor, (System.IFormatProvider)cul)), 0).ToString((System.IFormatProvider)cul);
            }
            catch (Exception ex)
            {
                ShowError(ex, "_sx");
                // On failure this returns an empty string. Callers that pass the result straight
                // to double.Parse then throw a FormatException into their own catch blocks.
                return "";
            }
        }
        /// <summary>Other event
        /// </summary>
        string _notifyicon_click()
        {
            try
            {
                // The main form is shown again, and the input panel is re-enabled under the same
                // var_klavesnica rule used at the end of startup.
                this._frmmain.show();
                if (var_klavesnica.ToLower(cul) == "true")
                    this.inputPanel.Enabled = bool.Parse("true".ToLower(cul));
                return "";
            }
            catch (Exception ex)
            {
                ShowError(ex, "_notifyicon_click");
                return "";
            }
        }
    }
}
