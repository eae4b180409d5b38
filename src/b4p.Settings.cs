/*
 * Reads the settings file and a per-language color list into the shared tables var_stranky and
 * var_farby, and drives parts of the setup form: language list, page spinners, strike-through
 * checkbox, background colors and the about box. Both file readers open their reader under the
 * same htStreams key "c1", so one must close it before the other runs. Controls are found through
 * htControls under "_" plus the lowercased name. Layout comes from rows of var_vobject scaled by
 * _sx/_sy. Each method catches its own exceptions, reports them through ShowError and returns "".
 */
namespace Dbasic {
using System;
using System.IO;
using Dbasic.EnhancedControls;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;


public partial class b4p{
private string _nacitajnastavenie(){string retval="";

        string var_pocet="";string var_value="";
        string var_farba="";string var_subor="";string var_index="";

try{
var_subor="WMMNotes.ini";htStreams.Add("c1", new CStreamReader(Path.Combine(b4pdir,var_subor),System.Text.Encoding.GetEncoding("UTF-8")));
var_jazyk=(((StreamReader)htStreams["c1"]).ReadLine()??"@eof@");var_ikona=(((StreamReader)htStreams["c1"]).ReadLine()??"@eof@");var_klavesnica=(((StreamReader)htStreams["c1"]).ReadLine()??"@eof@");var_minimize=(((StreamReader)htStreams["c1"]).ReadLine()??"@eof@");
// var_index is the row written. It advances in step with var_i2, which only bounds the loop.
var_pocet=(((StreamReader)htStreams["c1"]).ReadLine()??"@eof@");var_index= "0";
retval=var_pocet;
// An empty count gives 0 iterations, since 0 <= -1 fails. A count of "3" fills rows 0, 1 and 2,
// and a non-numeric count throws into the catch.
for(double var_i2=(double.Parse(var_index))/*FROM*/;var_i2<=((var_pocet==""?0:double.Parse (var_pocet)) -1)/*TO*/;var_i2+=1){
var_value=(((StreamReader)htStreams["c1"]).ReadLine()??"@eof@");
((string[,])var_stranky)[(int)(double.Parse(var_index)),1]=_str2rgb(var_value);
// Reset before _dajindexf, so the branch below depends only on what that call leaves in
// var_inafarba.
var_inafarba="false";

 var_farba=((string[,])var_stranky)[(int)(double.Parse(var_index)),1];
var_value=_dajindexf(var_farba??"");

if((var_inafarba.CompareTo("false")) == 0){
((string[,])var_stranky)[(int)(double.Parse(var_index)),2]=var_value;
((string[,])var_stranky)[(int)(double.Parse(var_index)),3]="false";
}
else{
((string[,])var_stranky)[(int)(double.Parse(var_index)),2]="0";
((string[,])var_stranky)[(int)(double.Parse(var_index)),3]="true";
}
// The second color line fills columns 4 to 6 the same way the first filled columns 1 to 3. The six
// lines after it go to columns 7, 0, 8, 9, 10 and 11, in that order.
var_value=(((StreamReader)htStreams["c1"]).ReadLine()??"@eof@");
((string[,])var_stranky)[(int)(double.Parse(var_index)),4]=_str2rgb(var_value);
var_inafarba="false";

 var_farba=((string[,])var_stranky)[(int)(double.Parse(var_index)),4];
var_value=_dajindexf(var_farba??"");

if((var_inafarba.CompareTo("false")) == 0){
((string[,])var_stranky)[(int)(double.Parse(var_index)),5]=var_value;
((string[,])var_stranky)[(int)(double.Parse(var_index)),6]="false";
}
else{
((string[,])var_stranky)[(int)(double.Parse(var_index)),5]="0";
((string[,])var_stranky)[(int)(double.Parse(var_index)),6]="true";
}
((string[,])var_stranky)[(int)(double.Parse(var_index)),7]=(((StreamReader)htStreams["c1"]).ReadLine()??"@eof@");
((string[,])var_stranky)[(int)(double.Parse(var_index)),0]=(((StreamReader)htStreams["c1"]).ReadLine()??"@eof@");
((string[,])var_stranky)[(int)(double.Parse(var_index)),8]=(((StreamReader)htStreams["c1"]).ReadLine()??"@eof@");
((string[,])var_stranky)[(int)(double.Parse(var_index)),9]=(((StreamReader)htStreams["c1"]).ReadLine()??"@eof@");
((string[,])var_stranky)[(int)(double.Parse(var_index)),10]=(((StreamReader)htStreams["c1"]).ReadLine()??"@eof@");
((string[,])var_stranky)[(int)(double.Parse(var_index)),11]=(((StreamReader)htStreams["c1"]).ReadLine()??"@eof@");
var_index=((double.Parse(var_index))+1).ToString() ;
}
// The reader is closed and its key removed here, so a later method can add "c1" again without a
// duplicate-key error.
if(htStreams.Contains("c1")==true){((IStream)htStreams["c1"]).Close();htStreams.Remove("c1");System.GC.Collect();}

return retval;
}
catch(Exception err){if(htStreams.Contains("c1")==true){((IStream)htStreams["c1"]).Close();htStreams.Remove("c1");}ShowError(err,"_nacitajnastavenie");return("");}
}
/// <summary>
/// Turns "r,g,b" into the decimal ARGB integer of an opaque color. For example, "255,128,0" gives
/// 0xFFFF8000, which is "-32768". Empty parts count as 0. Fewer than three parts, or a part above
/// 255, throws and returns "".
/// </summary>
private string _str2rgb(string var_txt){string retval="";
        string var_r="";string var_g="";string var_b="";

try{
var_pomoc1=(var_txt.Split((",").ToCharArray()));
var_r=((string[])var_pomoc1)[0];var_g=((string[])var_pomoc1)[1];var_b=((string[])var_pomoc1)[2];

retval=Color.FromArgb((int)(double.Parse(var_r==""?"0":var_r)),(int)(double.Parse(var_g==""?"0":var_g)),(int)(double.Parse(var_b==""?"0":var_b))).ToArgb().ToString() ;
return retval;
}
catch(Exception err){ShowError(err,"_str2rgb");return("");}
}
/// <summary>
/// Refills the list stored as _arrjazyky by handing Other.FileSearch the Lang folder and the
/// pattern "*_main.lng". It clears the list first, so repeated calls don't accumulate entries.
/// </summary>
private string _jazyky(){string retval="";

try{
((ArrayList)htControls["_arrjazyky"]).Clear();
Other.FileSearch("_arrjazyky","" + b4pdir + "\\Lang\\","*_main.lng");





return retval;
}
catch(Exception err){ShowError(err,"_jazyky");return("");}
}
private string _btnskry_click(){string retval="";


try{
_skry_okno();





return retval;
}
catch(Exception err){ShowError(err,"_btnskry_click");return("");}
}
/// <summary>
/// Moves and resizes an existing list box from row var_index of var_vobject. An empty index means
/// row 0. Column 3 holds the width and column 2 the height, not the other way round.
/// </summary>
private string _rlistbox(string var_name,string var_index){string retval="";

try{
((CEnhancedListBox)htControls["_" + var_name.ToLower()]).Left=(int)(double.Parse(_sx(((string[,])var_vobject)[(int)(var_index==""?0:double.Parse(var_index)),0]??"")));

((CEnhancedListBox)htControls["_" + var_name.ToLower()]).Top=(int)(double.Parse(_sy( ((string[,])var_vobject)[(int)(var_index==""?0:double.Parse(var_index)),1]??"")));






((CEnhancedListBox)htControls["_" + var_name.ToLower()]).Width=(int)(double.Parse(_sx( ((string[,])var_vobject)[(int)(var_index==""?0:double.Parse(var_index)),3]??"")));

((CEnhancedListBox)htControls["_" + var_name.ToLower()]).Height=(int)(double.Parse(_sy(((string[,])var_vobject)[(int)(var_index==""?0:double.Parse(var_index)),2]??"")));




return retval;
}
catch(Exception err){ShowError(err,"_rlistbox");return("");}
}
private string _kill(){string retval="";


try{
// Notes are saved before anything is disposed, so a failure here skips the whole shutdown through
// the catch.
_uloz_poznamky();



// The tray icon is disposed only when var_ikona was "true", matching the header value read from
// the settings file.
if((var_ikona.ToLower()).CompareTo("true")==0){
if(null!=_notifyicon){((IDisposable) _notifyicon).Dispose();};
}
if(null!=_popup){((IDisposable) _popup).Dispose();};
if(null!=_hw){((IDisposable) _hw).Dispose();};
if(null!=_formlib){((IDisposable) _formlib).Dispose();};
if(null!=_formlib_setup){((IDisposable) _formlib_setup).Dispose();};
// Without mainForm the program is ended through CloseProgram instead.
if(null!=mainForm){mainForm.Close();}else{CloseProgram();}





return retval;
}
catch(Exception err){ShowError(err,"_kill");return("");}
}
/// <summary>
/// Builds a checkbox from var_vobject row var_index (columns 0, 1, 3, 2 give left, top, width,
/// height) and puts it inside the parent control named "_" plus the lowercased parent.
/// </summary>
private string _saddcheckbox(string var_parent,string var_name,string var_index,string var_text){string retval="";
        string var_oparent="";

try{
var_oparent=var_parent.ToLower();
CEnhancedCheckBox var_checkbox =new CEnhancedCheckBox(this); var_checkbox.name="_" + var_name.ToLower();
var_checkbox.Left=(int)(double.Parse(_sx(((string[,])var_vobject)[(int)(var_index==""?0:double.Parse(var_index)),0]??"")));
var_checkbox.Top=(int)(double.Parse(_sy(((string[,])var_vobject)[(int)(var_index==""?0:double.Parse(var_index)),1]??"")));
var_checkbox.Width=(int)(double.Parse(_sx(((string[,])var_vobject)[(int)(var_index==""?0:double.Parse(var_index)),3]??"")));
var_checkbox.Height=(int)(double.Parse(_sy(((string[,])var_vobject)[(int)(var_index==""?0:double.Parse(var_index)),2]??"")));

var_checkbox.Text=var_text;
var_checkbox.BackColor=Color.FromArgb(-2830136);
var_checkbox.ForeColor= Color.Black;

((Control)htControls["_" + var_oparent]).Controls.Add(var_checkbox);
// Removing first lets the new checkbox replace an entry of the same name instead of making Add
// throw.
htControls.Remove(var_checkbox.name);htControls.Add(var_checkbox.name,var_checkbox);
var_checkbox.AddEvents();





return retval;
}
catch(Exception err){ShowError(err,"_saddcheckbox");return("");}
}
/// <summary>
/// Returns the number of rows written to var_farby, or "" when the colors file does not exist.
/// </summary>
private string _nacitajfarby(){
        string var_r="";string var_g="";string var_b="";string var_line="";
        string var_index="";string var_subor="";

try{
var_subor=b4pdir+ "\\Lang\\" + var_jazyk + "_colors.lng";
// var_subor already starts with b4pdir.
if((System.IO.File.Exists(System.IO.Path.Combine(b4pdir,var_subor)).ToString().ToLower()).CompareTo("true")==0){
var_index="0";
htStreams.Add("c1", new CStreamReader(Path.Combine(b4pdir,var_subor),System.Text.Encoding.GetEncoding("UTF-8")));
// The first line supplies only a name for row 0, whose color is left "". Each later "name;r;g;b"
// line fills the next row. A header plus two lines returns "3".
var_line=(((StreamReader)htStreams["c1"]).ReadLine()??"@eof@");
var_pomoc1=var_line.Split((";").ToCharArray());

((string[,])var_farby)[(int)(double.Parse(var_index)),0]=( ((string[])var_pomoc1)[0]) ;
((string[,])var_farby)[(int)(double.Parse(var_index)),1]= "";

var_index=((double.Parse(var_index))+1).ToString() ;
var_line=(((StreamReader)htStreams["c1"]).ReadLine()??"@eof@");


// Runs until ReadLine yields null and the "@eof@" marker appears. A line with fewer than four
// fields throws into the catch.
for(;!var_line.CompareTo("@eof@").Equals(0);){;
var_pomoc1=var_line.Split((";").ToCharArray());

((string[,])var_farby)[(int)(double.Parse(var_index )),0]=(((string[])var_pomoc1)[0]);

var_r=((string[])var_pomoc1)[1];var_g=((string[])var_pomoc1)[2];var_b=((string[])var_pomoc1)[3];
((string[,])var_farby)[(int)(double.Parse(var_index)),1]= Color.FromArgb((int)(double.Parse(var_r==""?"0":var_r)),(int)(double.Parse(var_g==""?"0":var_g)),(int)(double.Parse(var_b==""?"0":var_b))).ToArgb().ToString();

var_index=((double.Parse(var_index))+1).ToString() ;
var_line=(((StreamReader)htStreams["c1"]).ReadLine()??"@eof@");
}
;if(htStreams.Contains("c1")==true){((IStream)htStreams["c1"]).Close();htStreams.Remove("c1");System.GC.Collect();}

}

return var_index;
}
catch(Exception err){if(htStreams.Contains("c1")==true){((IStream)htStreams["c1"]).Close();htStreams.Remove("c1");}ShowError(err,"_nacitajfarby");return("");}
}
private string _chxstylstrike_click(){string retval="";
        string var_index="";

try{
// numzalozka shows a 1-based page number, so 1 selects row 0 of var_stranky.
var_index=((((double)((CEnhancedNumUpDown)htControls["_" + "numzalozka".ToLower()]).Value)-1)).ToString() ;
((string[,])var_stranky)[(int)(double.Parse(var_index)),11]=((CEnhancedCheckBox)htControls["_" + "chxstylstrike".ToLower()]).Checked.ToString().ToLower();

// Column 11 now holds "true" or "false", and _stranka is called so that page picks up the new
// value.
_stranka(var_index);





return retval;
}
catch(Exception err){ShowError(err,"_chxstylstrike_click");return("");}
}
/// <summary>
/// var_farba is a decimal ARGB integer, as produced by _str2rgb. An empty string becomes 0.
/// </summary>
private string _nastavpozadie(string var_farba){string retval="";
        string var_ind="";string var_type="";

try{
var_controls=Other.GetControls("");
var_ind= "0";
for(double var_i2=(double.Parse(var_ind))/*FROM*/;var_i2<=(((System.Array)var_controls).GetLength(0) -1)/*TO*/;var_i2+=1){
bool isBreak2 = false;
var_type=Other.ControlType(((string[])var_controls)[(int)(double.Parse(var_ind))]??"");
// Runs one pass per control. A Label or CheckBox sets isBreak2, any other non-empty type breaks,
// and an empty type is set to "0" and then breaks on the next check.
do{
if((var_type.CompareTo("Label")==0)||(var_type.CompareTo("CheckBox")==0)){
((Control)htControls["_" + (((string[])var_controls)[(int)(double.Parse(var_ind))]??"").ToLower()]).BackColor=Color.FromArgb((int)(var_farba==""?0:double.Parse(var_farba)));
isBreak2=true;
}
if(isBreak2 || (var_type.CompareTo("")!=0))break;
var_type="0";
}while(true);
var_ind=((double.Parse(var_ind))+1).ToString() ;
}
((Control)_frmmain).BackColor=Color.FromArgb((int)(var_farba==""?0:double.Parse(var_farba)));
((Control)_frmsetup).BackColor=Color.FromArgb((int)(var_farba==""?0:double.Parse(var_farba)));
var_ind= "0";
// Every tab page of _tabzalozky gets the same color as the two forms.
for(double var_i2=(double.Parse(var_ind))/*FROM*/;var_i2<=(_tabzalozky.PageCount() -1)/*TO*/;var_i2+=1){
_tabzalozky.SetColor((int)(double.Parse(var_ind)),Color.FromArgb((int)(var_farba==""?0:double.Parse(var_farba))));
var_ind=((double.Parse(var_ind))+1).ToString() ;
}


return retval;
}
catch(Exception err){ShowError(err,"_nastavpozadie");return("");}
}
private string _btnabout_click(){string retval="";
        string var_text="";

try{
// The about text concatenates the version, localized captions and fixed contact lines with CRLF
// breaks.
var_text="ZALRELIN Notes " + var_verzia;
var_text=var_text + "\r\n" + var_txt_dakujem;
var_text=var_text + "\r\n-------------------\r\n" + var_txt_autor + ": Sample Author";
var_text=var_text + "\r\nauthor@notes.example";
var_text=var_text + "\r\n" + var_txt_design + ": sampledesigner";
var_text=var_text + "\r\n-------------------\r\nwww.notes.example";
var_text=var_text + "\r\n-------------------\r\n" + var_txt_jazyk + " - " + var_txt_preklad ;

MessageBox.Show(var_text,"ZALRELIN Shops",MessageBoxButtons.OK,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1);





return retval;
}
catch(Exception err){ShowError(err,"_btnabout_click");return("");}
}
/// <summary>
/// On a device with cPPC "true", takes entry 15 of the SysColor registry value, four bytes per
/// entry, so bytes 60, 61 and 62 become red, green and blue. Otherwise it returns the ARGB of
/// (210,210,210), which is "-2960686".
/// </summary>
private string _farbaokolia(){string retval="";
        string var_index="";string var_key="";

try{
if((cPPC.ToLower()).CompareTo("true")==0){
htControls.Remove("_reg");
// Any earlier _reg is dropped from htControls before the new one is registered, so Add does not
// fail on a duplicate key.
_reg =new Registry.Registry();htControls.Add("_reg",_reg);
if(CEnhancedObject.htShemotAzamim.Contains(_reg)==false)CEnhancedObject.htShemotAzamim.Add(_reg,"_reg");
_reg.RootKey(0x80000002);
var_key="System\\GWE";
var_binary=_reg.GetValue(var_key,"SysColor");
var_index="15";


// The value is already held in var_binary, so the registry object can be disposed before its bytes
// are read.
if(null!=_reg){((IDisposable) _reg).Dispose();};

retval=Color.FromArgb((int)(((byte[])var_binary) [(int)(4*(double.Parse(var_index==""?"0":var_index)) +0) ]),(int)(((byte[])var_binary) [(int)(4*(double.Parse(var_index==""?"0":var_index)) +1)]) ,(int)(((byte[])var_binary) [(int)(4*(double.Parse(var_index==""?"0":var_index)) +2) ])).ToArgb().ToString();
}
else{
retval=Color.FromArgb(210,210,210).ToArgb().ToString() ;
}
return retval;
}
catch(Exception err){ShowError(err,"_farbaokolia");return("");}
}
/// <summary>
/// var_otvor stays "true" while the form is being filled and returns to "false" only on success.
/// </summary>
private string _frmsetup_show(){string retval="";
        string var_ind="";

try{
var_otvor="true";
var_ind="0";
for(double var_i2=(double.Parse(var_ind))/*FROM*/;var_i2<=((CEnhancedCombo)htControls["_" + "cbxjazyk".ToLower()]).Items.Count -1/*TO*/;var_i2+=1){
// Selects the first language entry whose first two characters equal var_jazyk. With no match the
// selection is left unchanged.
if((this.Other.SubString((((CEnhancedCombo)htControls["_" + "cbxjazyk".ToLower()]).Items[(int)(double.Parse(var_ind))]).ToString(),0,2)).CompareTo(var_jazyk)==0){
((ListControl)((CEnhancedCombo)htControls["_" + "cbxjazyk".ToLower()])).SelectedIndex = (int)(double.Parse(var_ind))  ;
break;
}
var_ind=((double.Parse(var_ind))+1).ToString() ;
}
// var_setup is set to "true" again before each Value assignment, so it holds during both spinner
// updates.
var_setup="true";
((CEnhancedNumUpDown)htControls["_" + "numpocetzal".ToLower()]).Value=(int)((double)_tabzalozky.PageCount());
var_setup="true";
((CEnhancedNumUpDown)htControls["_" + "numzalozka".ToLower()]).Value=(int)(_tabzalozky.SelectedIndex+1);
// _napln_detail takes the 0-based tab index, while numzalozka shows it 1-based.
_napln_detail((_tabzalozky.SelectedIndex).ToString() );
var_otvor="false";



return retval;
}
catch(Exception err){ShowError(err,"_frmsetup_show");return("");}
}
/// <summary>
/// Same construction as _saddcheckbox: the var_vobject row gives the bounds, the colors are fixed,
/// the button goes into the named parent, and it replaces any htControls entry of the same name.
/// </summary>
private string _saddimagebutton(string var_parent,string var_name,string var_index,string var_text){string retval="";
        string var_oparent="";

try{
var_oparent=var_parent.ToLower();
CEnhancedImageButton var_button =new CEnhancedImageButton(this); var_button.name="_" + var_name.ToLower();
var_button.Left=(int)(double.Parse(_sx(((string[,])var_vobject)[(int)(var_index==""?0:double.Parse(var_index)),0]??"")));
var_button.Top=(int)(double.Parse(_sy(((string[,])var_vobject)[(int)(var_index==""?0:double.Parse(var_index)),1]??"")));
var_button.Width=(int)(double.Parse(_sx( ((string[,])var_vobject)[(int)(var_index==""?0:double.Parse(var_index)),3]??"")));
var_button.Height=(int)(double.Parse(_sy(((string[,])var_vobject)[(int)(var_index==""?0:double.Parse(var_index)),2]??"")));

var_button.Text=var_text;
var_button.BackColor=Color.FromArgb(-2830136);
var_button.ForeColor= Color.Black;

((Control)htControls["_" + var_oparent]).Controls.Add(var_button);
htControls.Remove(var_button.name);htControls.Add(var_button.name,var_button);
var_button.AddEvents();





return retval;
}
catch(Exception err){ShowError(err,"_saddimagebutton");return("");}
}
}
}
