/*
 * initialize builds a call table by wrapping each routine in a del0–del3 delegate that matches its
 * number of string parameters. It stores each delegate in htSubs under the routine's underscored
 * name, then creates the setup and main forms and registers them in htControls. The methods here
 * find controls in htControls under "_" plus the lowercased control name. That shared key is how
 * _popup_click finds the text box that _pridajzalozku created, knowing only the tab index. Each
 * string-returning method catches any exception, passes it to ShowError with its own name, and
 * returns "".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using FormLib;
using TabControl;
using Keys=System.Windows.Forms.Keys;

namespace Dbasic
{
	public partial class b4p
	{
		/// <summary>
		/// Passing false ignores user overrides of the culture, so every Parse and ToString here
		/// uses "." as the decimal separator, whatever the machine settings.
		/// </summary>
		public static System.Globalization.CultureInfo cul= new System.Globalization.CultureInfo("en-US",false);
		/// <summary>
		/// del0 to del3 take zero to three string arguments and return a string, which is the shape
		/// of every routine registered in initialize.
		/// </summary>
		public delegate string del0();
		public delegate string del1(string a);
		public delegate string del2(string a , string b );
		public delegate string del3(string a , string b , string c );
		/// <summary>
		/// Resets one row of the var_stranky string table to default column values. An empty
		/// var_index means row 0, and a fractional index is truncated by the int cast, so "2.7"
		/// selects row 2. Column 0 receives "Page" plus index+1, so index "2" gives "Page3". A row
		/// or column outside the array throws, and the catch below reports it.
		/// </summary>
		private string _nastav_stranku(string var_index)
		{
			try{
			((string[,])var_stranky)[(int)(var_index==""?0d:Double.Parse(var_index,cul)),1]="-1";

			((string[,])var_stranky)[(int)(var_index==""?0d:Double.Parse(var_index,cul)),2]="0";

			((string[,])var_stranky)[(int)(var_index==""?0d:Double.Parse(var_index,cul)),3]="false";

			((string[,])var_stranky)[(int)(var_index==""?0d:Double.Parse(var_index,cul)),4]="-16777216";

			((string[,])var_stranky)[(int)(var_index==""?0d:Double.Parse(var_index,cul)),5]="0";

			((string[,])var_stranky)[(int)(var_index==""?0d:Double.Parse(var_index,cul)),6]="false";

			((string[,])var_stranky)[(int)(var_index==""?0d:Double.Parse(var_index,cul)),7]="8";

			((string[,])var_stranky)[(int)(var_index==""?0d:Double.Parse(var_index,cul)),0]="Page" + ((var_index==""?0d:Double.Parse(var_index,cul))+1).ToString(cul);

			((string[,])var_stranky)[(int)(var_index==""?0d:Double.Parse(var_index,cul)),8]="false";

			((string[,])var_stranky)[(int)(var_index==""?0d:Double.Parse(var_index,cul)),9]="false";

			((string[,])var_stranky)[(int)(var_index==""?0d:Double.Parse(var_index,cul)),10]="false";

			((string[,])var_stranky)[(int)(var_index==""?0d:Double.Parse(var_index,cul)),11]="false";
			return "";
			}catch(Exception ex){ShowError(ex,"_nastav_stranku");return "";}
		}

		/// <summary>
		/// Adds a tab titled "Page" plus the raw index, so "0" gives "Page0". It then creates a
		/// text box, registers it, places it on that tab and attaches the _popup menu to it.
		/// </summary>
		private string _pridajzalozku(string var_index)
		{
			try{
			_tabzalozky.AddTabPage("Page" + var_index);

			// The main form is looked up by this name with the "_" prefix, so it must already be
			// registered, which initialize does.
			string var_frmmain="frmmain";

			CEnhancedTextBox _txbmain=new CEnhancedTextBox(this);
			// The key follows the lookup convention, so index "2" produces "_txbmain2". This is
			// the key _popup_click rebuilds from the selected tab index.
			_txbmain.name="_" + ("txbmain" + var_index).ToLower(cul);
			_txbmain.Left=0;
			_txbmain.Top=0;
			// The width and height subtract the parsed results of _sx and _sy from the tab
			// control's size.
			_txbmain.Width=(int)(_tabzalozky.Width - Double.Parse(_sx("2"),cul));
			_txbmain.Height=(int)(_tabzalozky.Height - Double.Parse(_sy("20"),cul));
			_txbmain.Text="";
			_txbmain.BackColor=Color.FromArgb(255,255,255);
			_txbmain.ForeColor=Color.Black;
			((Control)htControls["_" + var_frmmain]).Controls.Add(_txbmain);
			// Removing any existing entry under the same key first lets a repeated index replace
			// the earlier text box entry instead of adding a second one.
			htControls.Remove(_txbmain.name);
			htControls.Add(_txbmain.name,_txbmain);
			_txbmain.AddEvents();
			((CEnhancedTextBox)htControls["_" + ("txbmain" + var_index).ToLower(cul)]).multiline=bool.Parse("true".ToLower(cul));

			// Puts the text box on the tab page whose number is var_index, with "" meaning page 0.
			// The offsets come from _sx("1") and _sy("1").
			_tabzalozky.AddControl(CEnhancedObject.GetControlStringOrRef("txbmain" + var_index),(int)(var_index==""?0d:Double.Parse(var_index,cul)),(int)Double.Parse(_sx("1"),cul),(int)Double.Parse(_sy("1"),cul));

			// _popup_click handles the choices made in this menu.
			_formlib.AddContextMenu(CEnhancedObject.GetControlStringOrRef("txbmain" + var_index),_popup.Value);
			return "";
			}catch(Exception ex){ShowError(ex,"_pridajzalozku");return "";}
		}

		/// <summary>
		/// Acts on the text box of the currently selected tab, according to which popup item was
		/// chosen. Item 0 passes the selected substring to _hw.SetClipboardData. Item 1 does the
		/// same and then removes that range. Item 2 inserts _hw.GetClipboardData at the selection
		/// start, first removing the selection if it is non-empty. Item 3 selects all the text, and
		/// item 4 sets the selection length to zero.
		/// </summary>
		private string _popup_click()
		{
			try{
			string var_index=null;
			string var_text=null;
			string var_name=null;
			string var_length=null;
			string var_start=null;
			// This only works if tab indices match the suffixes given to text boxes in
			// _pridajzalozku.
			var_index=_tabzalozky.SelectedIndex.ToString(cul);

			var_name="txbmain" + var_index;

			var_text=((CEnhancedTextBox)htControls["_" + var_name.ToLower(cul)]).Text;

			var_start=((CEnhancedTextBox)htControls["_" + var_name.ToLower(cul)]).SelectionStart.ToString(cul);

			var_length=((CEnhancedTextBox)htControls["_" + var_name.ToLower(cul)]).SelectionLength.ToString(cul);

			bool _finish=false;
			// SelectedIndex is turned into text, so when no item is selected the value is "-1" and
			// none of the branches below matches.
			string loop1=_popup.SelectedIndex.ToString(cul);
// This loop and the _finish flag form a select-case dispatch.
while(true){
			if(loop1==("0"))
			{

				// The text, start and length were all captured before any change, so this copies
				// exactly the range that was selected.
				_hw.SetClipboardData(Other.SubString(var_text,(int)(var_start==""?0d:Double.Parse(var_start,cul)),(int)(var_length==""?0d:Double.Parse(var_length,cul))));

				_finish=true;
			}
 else {if(loop1==("1"))
			{

				// The range removed below matches the range copied here, because both use the same
				// start and length.
				_hw.SetClipboardData(Other.SubString(var_text,(int)(var_start==""?0d:Double.Parse(var_start,cul)),(int)(var_length==""?0d:Double.Parse(var_length,cul))));

				((CEnhancedTextBox)htControls["_" + var_name.ToLower(cul)]).Text=var_text.Remove((int)(var_start==""?0d:Double.Parse(var_start,cul)),(int)(var_length==""?0d:Double.Parse(var_length,cul)));

				_finish=true;
			}
 else {if(loop1==("2"))
			{
				// With a selection, the selected range is replaced: text "abcdef", start 2, length
				// 2 becomes "abef", and inserting "X" gives "abXef". Without a selection, the
				// clipboard text goes in at the caret.
				if((var_length==""?0d:Double.Parse(var_length,cul)) > 0){

				((CEnhancedTextBox)htControls["_" + var_name.ToLower(cul)]).Text=var_text.Remove((int)(var_start==""?0d:Double.Parse(var_start,cul)),(int)(var_length==""?0d:Double.Parse(var_length,cul)));

				// The text is read again after the removal, because var_text still holds the old
				// text and inserting into it would bring back the removed characters.
				var_text=((CEnhancedTextBox)htControls["_" + var_name.ToLower(cul)]).Text;

				((CEnhancedTextBox)htControls["_" + var_name.ToLower(cul)]).Text=var_text.Insert((int)(var_start==""?0d:Double.Parse(var_start,cul)),_hw.GetClipboardData());
				}
else {((CEnhancedTextBox)htControls["_" + var_name.ToLower(cul)]).Text=var_text.Insert((int)(var_start==""?0d:Double.Parse(var_start,cul)),_hw.GetClipboardData());
}

				_finish=true;
			}
 else {if(loop1==("3"))
			{

				((CEnhancedTextBox)htControls["_" + var_name.ToLower(cul)]).SelectionStart=0;

				((CEnhancedTextBox)htControls["_" + var_name.ToLower(cul)]).SelectionLength=var_text.Length;

				// Selection length is the length of the text read when the method started.
				_finish=true;
			}
 else {if(loop1==("4"))
			{

				((CEnhancedTextBox)htControls["_" + var_name.ToLower(cul)]).SelectionLength=0;

				// Only the length is cleared, so the caret stays at the old selection start.
				_finish=true;
			}
 }
 }
 }
 }
			// loop1 comes from an int's ToString, so it is never empty, and the loop exits after
			// one pass even when no branch matched.
			if(_finish || loop1!=(""))
			break;
			 
			loop1="0";
}
			return "";
			}catch(Exception ex){ShowError(ex,"_popup_click");return "";}
		}

		/// <summary>
		/// Sets a check box's bounds from row var_index of var_vobject. Left comes from column 0,
		/// top from 1, width from 3 and height from 2. A null cell becomes "" before it is passed
		/// to _sx or _sy. Each result is parsed with cul and truncated to int.
		/// </summary>
		private string _rcheckbox(string var_name,string var_index)
		{
			try{
			((CEnhancedCheckBox)htControls["_" + var_name.ToLower(cul)]).Left=(int)Double.Parse(_sx(((string[,])var_vobject)[(int)(var_index==""?0d:Double.Parse(var_index,cul)),0] ?? ""),cul);

			((CEnhancedCheckBox)htControls["_" + var_name.ToLower(cul)]).Top=(int)Double.Parse(_sy(((string[,])var_vobject)[(int)(var_index==""?0d:Double.Parse(var_index,cul)),1] ?? ""),cul);

			((CEnhancedCheckBox)htControls["_" + var_name.ToLower(cul)]).Width=(int)Double.Parse(_sx(((string[,])var_vobject)[(int)(var_index==""?0d:Double.Parse(var_index,cul)),3] ?? ""),cul);

			((CEnhancedCheckBox)htControls["_" + var_name.ToLower(cul)]).Height=(int)Double.Parse(_sy(((string[,])var_vobject)[(int)(var_index==""?0d:Double.Parse(var_index,cul)),2] ?? ""),cul);
			return "";
			}catch(Exception ex){ShowError(ex,"_rcheckbox");return "";}
		}

		/// <summary>
		/// Registers each routine in htSubs under its own name. The delegate type follows the
		/// parameter count, so _rcheckbox, which takes a name and an index, is wrapped as del2. The
		/// setup and main forms are then created. The main form must be in htControls before
		/// _pridajzalozku runs.
		/// </summary>
		private void initialize()
		{
			htSubs.Add("_rcheckbox",new del2(_rcheckbox));
			htSubs.Add("_popup_click",new del0(_popup_click));
			htSubs.Add("_pridajzalozku",new del1(_pridajzalozku));
			htSubs.Add("_nastav_stranku",new del1(_nastav_stranku));
			htSubs.Add("_skry_okno",new del0(_skry_okno));
			htSubs.Add("_saddpanel",new del3(_saddpanel));
			htSubs.Add("_btnkoniec_click",new del0(_btnkoniec_click));
			htSubs.Add("_formlib_resize",new del0(_formlib_resize));
			htSubs.Add("_rtable",new del2(_rtable));
			htSubs.Add("_rtextbox",new del2(_rtextbox));
			htSubs.Add("_napln_jazyky",new del0(_napln_jazyky));
			htSubs.Add("_uloznastavenie",new del0(_uloznastavenie));
			htSubs.Add("_saddcombobox",new del3(_saddcombobox));
			htSubs.Add("_nacitaj_poznamky",new del0(_nacitaj_poznamky));
			htSubs.Add("_chxstylunderline_click",new del0(_chxstylunderline_click));
			htSubs.Add("_cbxjazyk_selectionchanged",new del2(_cbxjazyk_selectionchanged));
			htSubs.Add("_frmsetup_close",new del0(_frmsetup_close));
			htSubs.Add("_numzalozka_valuechanged",new del0(_numzalozka_valuechanged));
			htSubs.Add("_stranka",new del1(_stranka));
			htSubs.Add("_numpocetzal_valuechanged",new del0(_numpocetzal_valuechanged));
			htSubs.Add("_frmmain_close",new del0(_frmmain_close));
			htSubs.Add("_rnumupdown",new del2(_rnumupdown));
			htSubs.Add("_saddtable",new del3(_saddtable));
			htSubs.Add("_txbnazovtab_lostfocus",new del0(_txbnazovtab_lostfocus));
			htSubs.Add("_naplnfarby",new del0(_naplnfarby));
			htSubs.Add("_btnsetup_click",new del0(_btnsetup_click));
			htSubs.Add("_naplnnastavenie",new del1(_naplnnastavenie));
			htSubs.Add("_nacitajjazyk",new del0(_nacitajjazyk));
			htSubs.Add("_sy",new del1(_sy));
			htSubs.Add("_btnfarbazal_click",new del0(_btnfarbazal_click));
			htSubs.Add("_tmrskry_tick",new del0(_tmrskry_tick));
			htSubs.Add("_zmena_jazyka",new del1(_zmena_jazyka));
			htSubs.Add("_frmsetup_show",new del0(_frmsetup_show));
			htSubs.Add("_farbaokolia",new del0(_farbaokolia));
			htSubs.Add("_btnabout_click",new del0(_btnabout_click));
			htSubs.Add("_nastavpozadie",new del1(_nastavpozadie));
			htSubs.Add("_chxstylstrike_click",new del0(_chxstylstrike_click));
			htSubs.Add("_nacitajfarby",new del0(_nacitajfarby));
			htSubs.Add("_kill",new del0(_kill));
			htSubs.Add("_rlistbox",new del2(_rlistbox));
			htSubs.Add("_btnskry_click",new del0(_btnskry_click));
			htSubs.Add("_jazyky",new del0(_jazyky));
			htSubs.Add("_str2rgb",new del1(_str2rgb));
			htSubs.Add("_nacitajnastavenie",new del0(_nacitajnastavenie));
			htSubs.Add("_cbxfarbapismo_selectionchanged",new del2(_cbxfarbapismo_selectionchanged));
			htSubs.Add("_rpanel",new del2(_rpanel));
			htSubs.Add("_chxstylitalic_click",new del0(_chxstylitalic_click));
			htSubs.Add("_cbxfarbazal_selectionchanged",new del2(_cbxfarbazal_selectionchanged));
			htSubs.Add("_saddnumupdown",new del3(_saddnumupdown));
			htSubs.Add("_saddlistbox",new del3(_saddlistbox));
			htSubs.Add("_setcontrolsize",new del1(_setcontrolsize));
			htSubs.Add("_saddimage",new del3(_saddimage));
			htSubs.Add("_btnfarbapismo_click",new del0(_btnfarbapismo_click));
			htSubs.Add("_rimage",new del2(_rimage));
			htSubs.Add("_hw_sipchanged",new del0(_hw_sipchanged));
			htSubs.Add("_rimagebutton",new del2(_rimagebutton));
			htSubs.Add("_uloz_poznamky",new del0(_uloz_poznamky));
			htSubs.Add("_notifyicon_click",new del0(_notifyicon_click));
			htSubs.Add("_sx",new del1(_sx));
			htSubs.Add("_color2str",new del1(_color2str));
			htSubs.Add("_rcombobox",new del2(_rcombobox));
			htSubs.Add("_napln_detail",new del1(_napln_detail));
			htSubs.Add("_app_start",new del0(_app_start));
			htSubs.Add("_dajindexf",new del1(_dajindexf));
			htSubs.Add("_preloz_dialog",new del0(_preloz_dialog));
			htSubs.Add("_numfontsize_valuechanged",new del0(_numfontsize_valuechanged));
			htSubs.Add("_rlabel",new del2(_rlabel));
			htSubs.Add("_create_setup_form",new del0(_create_setup_form));
			htSubs.Add("_chxstylbold_click",new del0(_chxstylbold_click));
			htSubs.Add("_globals",new del0(_globals));
			// The setup form is built and registered before the main form. Its key equals its
			// name, so lookups of "_" plus "frmsetup" find it.
			_frmsetup=new CEnhancedForm(this);
			_frmsetup.name="_frmsetup";
			_frmsetup.Text="Form4";
			_frmsetup.BackColor=Color.FromArgb(-2302756);
			// The form's graphics surface is painted with the new background color across the
			// form's full width and height.
			using(SolidBrush brush=new SolidBrush(_frmsetup.BackColor)) _frmsetup.graphics.FillRectangle(brush,0,0,_frmsetup.Width,_frmsetup.Height);
			_frmsetup.AddEvents();
			htControls.Add("_frmsetup",_frmsetup);

			_frmmain=new CEnhancedForm(this);
			_frmmain.name="_frmmain";
			_frmmain.Text="ZALRELIN Notes";
			_frmmain.BackColor=Color.FromArgb(-2302756);
			using(SolidBrush brush=new SolidBrush(_frmmain.BackColor)) _frmmain.graphics.FillRectangle(brush,0,0,_frmmain.Width,_frmmain.Height);
			_frmmain.AddEvents();
			// _pridajzalozku depends on this entry when it adds each tab's text box to the main
			// form.
			htControls.Add("_frmmain",_frmmain);
		}
	}
}
