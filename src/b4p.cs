/*
 * Runs a converted script program on Windows Forms. The constructor builds the helper objects,
 * works out the program directory and the device flag, then runs initialize, _globals and
 * _app_start, and starts the message loop on shownForm. Controls and helper objects live in
 * htControls under "_" plus the lowercased name. Script values are kept as strings and converted
 * with the culture in cul, where an empty string counts as 0. Each sub returns "" and sends its
 * exceptions to ShowError, and CloseProgram closes the streams and releases everything in
 * htControls.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Globalization; 
using System.IO;
using System.Reflection;

using System.Text;


namespace Dbasic
{
	public partial class b4p
	{

		#region Basic4ppc IDE (Start)
		#region Global Variables

		public System.Collections.CaseInsensitiveComparer caseNotCompare;
		public System.Collections.Comparer caseCompare;
		public CCompareNumbers numbersCompare;
		private Other Other;
		/// <summary>
		/// Date and time patterns, set by the constructor to "MM/dd/yyyy" and "HH:mm".
		/// </summary>
		public string dateFormat;
		public string timeFormat;

		/// <summary>
		/// Directory of the executing assembly, with the leading "file:" prefix removed by the
		/// constructor.
		/// </summary>
		public string b4pdir;
		private string[] var_args;
		/// <summary>
		/// Kept as the text "true" or "false", not as a bool. It becomes "false" only when CodeBase
		/// starts with "file:" and the platform is not WinCE.
		/// </summary>
		private string cPPC;

		/// <summary>
		/// The thread that ran the constructor, which is also the thread that runs Application.Run.
		/// </summary>
		public System.Threading.Thread tdRunning;

		#endregion

		#region Main Form
		/// <summary>
		/// Creating b4p runs the whole program, because the constructor stays in Application.Run
		/// until shownForm closes. The local variable is never used afterwards.
		/// </summary>
		private static void Main(string[] args)
		{

			b4p program=new b4p(args);

		}

		/// <summary>
		/// name is used as the htControls key exactly as given, with no "_" prefix added. Controls
		/// that implement IEnhancedControl register the handler themselves, and any other object
		/// goes through CEnhancedObject together with its name.
		/// </summary>
		private void AddRuntimeEvent(string name,string eventName,string subName)
		{
			if(htControls[name] is IEnhancedControl)
				((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName,subName);
			else
			CEnhancedObject.AddRunTimeEvent(htControls[name],name,eventName,subName);
		}
		#endregion

		#region Vars (Global)

		/// <summary>
		/// shownForm is the form passed to Application.Run. CloseProgram sets shownForm to null and
		/// closes every stored form except mainForm.
		/// </summary>
		public Dbasic.EnhancedControls.CEnhancedForm mainForm=null;
		public Dbasic.EnhancedControls.CEnhancedForm shownForm=null;
		public Color transColor=Color.Violet;
		public SolidBrush foreBrush=new SolidBrush(Color.Violet);//fore brush for drawing shapes


		public Dbasic.EnhancedControls.CEnhancedObject CEnhancedObject=null;
		
		/// <summary>
		/// Once this is set, ShowError returns true at once without a dialog, so errors raised
		/// during shutdown produce no further prompts.
		/// </summary>
		public bool quitFlag=false;

		public Hashtable htSubs  = new Hashtable();
		/// <summary>
		/// Holds more than controls: Door.Object helpers and the ArrayList "_imlobrazky" are also
		/// stored here under the same "_" plus lowercase key scheme.
		/// </summary>
		public Hashtable htControls =	new Hashtable();
		
		public System.Text.ASCIIEncoding ae =new System.Text.ASCIIEncoding();

		public string sender="";

		/// <summary>
		/// Every value is cast to IStream and closed in CloseProgram, so any other type stored here
		/// makes that cast throw.
		/// </summary>
		public Hashtable htStreams = new Hashtable();

		#endregion

		#region Functions


		/// <summary>
		/// Plain string equality, which is ordinal and case-sensitive, except that "" and "0" count
		/// as equal. This matches the rule that an empty string converts to 0. For example,
		/// ("0","") is true, but ("0","0.0") and ("True","true") are false.
		/// </summary>
		public bool CompareEqual(string rSide,string lSide)
		{
			if(lSide==""&&rSide=="0"||lSide=="0"&&rSide=="")
				return true;

			return lSide==rSide;
		}

		/// <summary>
		/// Returns true when the program should stop (quitFlag already set, or the user chose No)
		/// and false when it should continue. The subs shown here ignore the return value.
		/// </summary>
		public bool ShowError(Exception ex,string subName)
		{
			Cursor.Current=Cursors.Default;

			if(quitFlag)
				return true;

			// Only timers that were enabled are collected, so choosing Yes restarts those and
			// leaves timers that were already stopped alone. Stopping them keeps their ticks from
			// raising more errors while the modal box is open.
			ArrayList arr=new ArrayList();
			foreach(DictionaryEntry de in htControls)
			{
				object ob=de.Value;
				if(ob is Timer && ((Timer)ob).Enabled)
				{
					((Timer)ob).Enabled=false;
					arr.Add(ob);
				}
			}

			if(MessageBox.Show("An error occurred on sub "+subName+".\r\n\r\n"+ex.Message+"\r\nContinue?","Basic4ppc",MessageBoxButtons.YesNo,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1)==DialogResult.No)
			{
				// The flag is set before mainForm closes, so errors raised while the form closes
				// return early at the quitFlag check.
				quitFlag=true;
				if(mainForm!=null)mainForm.Close();
				return true;
			}
			else
			{
				foreach(Timer t in arr)
				{
					t.Enabled=true;
				}
				return false;
			}
		}

		/// <summary>
		/// Order of steps: set the quit flag, clear the object-to-name map, close and forget all
		/// streams, then for each stored object close it (forms other than mainForm) or disable it
		/// (timers) and dispose it if it is IDisposable. mainForm skips the Close branch, but it
		/// still reaches Dispose if it is stored in htControls.
		/// </summary>
		public void CloseProgram()
		{
            quitFlag = true;
            shownForm = null;

            if(CEnhancedObject.htShemotAzamim!=null)
                CEnhancedObject.htShemotAzamim.Clear();

            foreach (DictionaryEntry de in htStreams)
            {
                ((IStream)de.Value).Close();
            }

            htStreams.Clear();

            foreach (DictionaryEntry de in htControls)
            {
                object ob = de.Value;
                if (ob is Dbasic.EnhancedControls.CEnhancedForm && ob != mainForm)
                {
                    ((Dbasic.EnhancedControls.CEnhancedForm)ob).Close();
                }
                else if (ob is Timer)
                {
                    ((Timer)ob).Enabled = false;
                }

                // Failures from Dispose are swallowed, so one failing object does not stop the
                // rest of the cleanup.
                try
                {
                    if(ob!=null && ob is IDisposable)
                        ((IDisposable)ob).Dispose();
                }
                catch
                {

                }
            }

            // The table is cleared only after the loop, because changing a Hashtable while
            // enumerating it throws.
            htControls.Clear();
			GC.Collect();

			Cursor.Current=Cursors.Default;
		}
		#endregion
		#endregion
		#region Name Functions 

		#region Sub _Globals

		#region Variables
		
		private string[] localVars = null;
		private Random rnd = new Random();
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
		Dbasic.EnhancedControls.CEnhancedForm _frmsetup=null;
		Dbasic.EnhancedControls.CEnhancedForm _frmmain=null;
		Door.Object _obj3=null;
		Door.Object _obj1=null;
		FormLib.FormLib _formlib=null;
		ControlsExDevice.ColorDialog _colordialog=null;
		NotifyIconNS.NotifyIcon _notifyicon=null;
		FormLib.ContextMenu _popup=null;
		Door.Object _obj2=null;
		FormLib.FormLib _formlib_setup=null;
		TabControl.TabControl _tabzalozky=null;
		System.Hardware _hw=null;
		Registry.Registry _reg=null;
		/// <summary>
		/// Script variables: arrays are typed as object and cast at every use, and scalars are
		/// strings holding numbers as decimal text and booleans as "true"/"false". _globals fills
		/// them.
		/// </summary>
		object var_pomoc1=null;
		object var_farby=null;
		object var_screen=null;
		object var_vobject=null;
		object var_stranky=null;
		object var_binary=null;
		object var_clr=null;
		object var_controls=null;
		string var_txt_modra="";
		string var_ikona="";
		string var_jazyk="";
		string var_txt_paste="";
		string var_ukonci="";
		string var_verzia="";
		string var_txt_select_all="";
		string var_txt_color_dialog="";
		string var_txt_autor="";
		string var_sadaikon="";
		string var_txt_unselect_all="";
		string var_txt_preklad="";
		string var_txt_jazyk="";
		string var_txt_cut="";
		string var_txt_zrusit="";
		string var_txt_zelena="";
		string var_okrajy="";
		string var_txt_design="";
		string var_inafarba="";
		string var_txt_copy="";
		string var_minimize="";
		string var_pocetobrazkov="";
		string var_farpocet="";
		string var_txt_dakujem="";
		string var_txt_cervena="";
		string var_otvor="";
		string var_setup="";
		string var_klavesnica="";
		string var_txt_ok="";

		#endregion
		#endregion
		#region Main Form and Constructor

		/// <summary>
		/// The order matters: CEnhancedObject and Other must exist before any sub runs, and
		/// _globals must set the defaults before _app_start reads them. Exceptions that escape this
		/// sequence end up in the single load-error box.
		/// </summary>
		public b4p(string[] args)
		{
			try
			{
				var_args = args;
				CEnhancedObject = new Dbasic.EnhancedControls.CEnhancedObject(this);
				Other = new Other(this);
				dateFormat="MM/dd/yyyy";
				timeFormat="HH:mm";
				tdRunning=System.Threading.Thread.CurrentThread;
				b4pdir=Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
				cPPC="true";
				// CodeBase comes back as a URI-like path: "file:\" on Windows, "file:/" under Mono.
				// The prefix is stripped, and only then is the host checked, so a non-CE platform
				// switches cPPC to "false".
				if(b4pdir.StartsWith("file:"))
				{
					// Example: "file:\Apps\Demo" loses 6 characters and becomes "Apps\Demo", and
					// "file:/opt/demo" loses 5 and becomes "/opt/demo".
					b4pdir=b4pdir.Remove(0,b4pdir.StartsWith(@"file:\")?6:5);
					if (System.Environment.OSVersion.Platform != PlatformID.WinCE)
						cPPC = "false";
				}
				initialize();
				_globals();
				_app_start();

				// When no form was shown, the constructor returns without a message loop and Main
				// ends.
				if(shownForm!=null)
					Application.Run(shownForm);
			}
			catch(Exception ex)
			{
				MessageBox.Show("Error loading program.\n"+ex.Message,"Basic4ppc",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
			}
		}
		#endregion
		#region Subroutines

		#region _Globals
		
		/// <summary>
		/// Sets the array shapes: var_farby is 99×2, var_vobject is 99×4, var_stranky is 9×12, and
		/// var_binary and var_controls start empty. The string defaults follow. var_setup starts as
		/// "true", so _numfontsize_valuechanged swallows the first value change.
		/// </summary>
		private string _globals()
		{
			try
			{
				var_pomoc1=new String[3];
				var_farby=new String[99,2];
				var_screen=new String[6];
				var_vobject=new String[99,4];
				var_stranky=new String[9,12];
				var_binary=new byte[0];
				var_clr=new String[3];
				var_controls=new String[0];
				var_ukonci="false";
				var_okrajy="24";
				var_jazyk="SK";
				var_farpocet="0";
				var_inafarba="false";
				var_setup="true";
				var_otvor="true";
				var_ikona="true";
				var_klavesnica="true";
				var_minimize="true";
				var_pocetobrazkov="16";
				var_sadaikon="0";
				var_verzia="v0.5";
			
				return "";
			}
			catch(Exception exc)
			{
				ShowError(exc,"_globals");
				return "";
			}
		}
		
		#endregion

		#region _chxstylbold_click
		
		/// <summary>
		/// The numzalozka value is 1-based, so subtracting 1 gives the var_stranky row. For
		/// example, a value of 2 selects row 1. Column 8 of that row stores the checkbox state, and
		/// the same row index is then passed to _stranka.
		/// </summary>
		private string _chxstylbold_click()
		{
			string var_index="";
			
			try
			{
				// Convert.ToString of a bool yields "True"/"False". ToLower turns it into the
				// "true"/"false" form that CompareEqual checks elsewhere.
				var_index=Convert.ToString((double)((Dbasic.EnhancedControls.CEnhancedNumUpDown)htControls["_"+"numzalozka".ToLower(cul)]).Value-1,cul);
				((string[,])var_stranky)[(int)(var_index==""?0d:Convert.ToDouble(var_index,cul)),8]=Convert.ToString(((Dbasic.EnhancedControls.CEnhancedCheckBox)htControls["_"+"chxstylbold".ToLower(cul)]).Checked,cul).ToLower(cul);
				_stranka(var_index);
				return "";
			}
			catch(Exception exc)
			{
				ShowError(exc,"_chxstylbold_click");
				return "";
			}
		}
		
		#endregion

		#region _create_setup_form
		
		/// <summary>
		/// Each control is placed by calling _objectdim with a slot number and four numbers, then a
		/// _sadd* call that receives the same slot number. Slot 21 is used out of sequence, between
		/// slots 3 and 4.
		/// </summary>
		private string _create_setup_form()
		{
			string var_index="";
			string var_hack="";
			
			try
			{
				_objectdim("0","5","5","75","18");
				_saddlabel("frmsetup","lbljazyk","0","Jazyk");
				// var_index is never assigned in this method, so it stays "" and converts to 0.
				// Every TextAlignment call here therefore gets 0. The call for lblfontsize uses
				// var_hack, which is also "".
				_formlib_setup.TextAlignment(CEnhancedObject.GetControlStringOrRef("lbljazyk"),(int)(var_index==""?0d:Convert.ToDouble(var_index,cul)));
				_objectdim("1","83","5","150","22");
				_saddcombobox("frmsetup","cbxjazyk","1");
				_objectdim("2","150","45","85","20");
				_saddcheckbox("frmsetup","chxsip","2","auto SIP");
				_objectdim("3","5","25","112","20");
				_saddcheckbox("frmsetup","chxikona","3","ikona v tray");
				_objectdim("21","122","25","112","20");
				_saddcheckbox("frmsetup","chxminimize","21","skry po starte");
				_objectdim("4","5","47","78","18");
				_saddlabel("frmsetup","lblpocetzal","4","Pocet zaloziek");
				_formlib_setup.TextAlignment(CEnhancedObject.GetControlStringOrRef("lblpocetzal"),(int)(var_index==""?0d:Convert.ToDouble(var_index,cul)));
				_objectdim("5","85","45","60","22");
				_saddnumupdown("frmsetup","numpocetzal","5");
				// var_setup is set to "true" before each range assignment. If a range change
				// raises a value change on numfontsize, _numfontsize_valuechanged then only resets
				// the flag instead of writing to var_stranky.
				var_setup="true";
				((Dbasic.EnhancedControls.CEnhancedNumUpDown)htControls["_"+"numpocetzal".ToLower(cul)]).Minimum=new decimal(1);
				var_setup="true";
				((Dbasic.EnhancedControls.CEnhancedNumUpDown)htControls["_"+"numpocetzal".ToLower(cul)]).Maximum=new decimal(9);
				_objectdim("6","5","72","75","18");
				_saddlabel("frmsetup","lblcislotab","6","Zalozka");
				_formlib_setup.TextAlignment(CEnhancedObject.GetControlStringOrRef("lblcislotab"),(int)(var_index==""?0d:Convert.ToDouble(var_index,cul)));
				_objectdim("7","85","70","60","22");
				_saddnumupdown("frmsetup","numzalozka","7");
				var_setup="true";
				((Dbasic.EnhancedControls.CEnhancedNumUpDown)htControls["_"+"numzalozka".ToLower(cul)]).Minimum=new decimal(1);
				var_setup="true";
				((Dbasic.EnhancedControls.CEnhancedNumUpDown)htControls["_"+"numzalozka".ToLower(cul)]).Maximum=new decimal(3);
				_objectdim("8","150","70","85","22");
				_saddtextbox("frmsetup","txbnazovtab","8","Stranka1");
				_objectdim("9","5","97","75","18");
				_saddlabel("frmsetup","lblfarbazal","9","Pozadie");
				_formlib_setup.TextAlignment(CEnhancedObject.GetControlStringOrRef("lblfarbazal"),(int)(var_index==""?0d:Convert.ToDouble(var_index,cul)));
				_objectdim("10","85","95","125","22");
				_saddcombobox("frmsetup","cbxfarbazal","10");
				_objectdim("11","213","92","22","22");
				// The image index is 10 + var_sadaikon × 5 into the "_imlobrazky" list. For
				// example, var_sadaikon "0" gives item 10 and "1" gives item 15. A list shorter
				// than that throws, which goes to ShowError.
				_saddimagebutton("frmsetup","btnfarbazal","11","");
				((Dbasic.EnhancedControls.CEnhancedImageButton)htControls["_"+"btnfarbazal".ToLower(cul)]).MyBitmap=Other.GetBitmapFromString(((ArrayList)htControls["_imlobrazky"])[(int)(10+(var_sadaikon==""?0d:Convert.ToDouble(var_sadaikon,cul))*5)]);
				((Dbasic.EnhancedControls.CEnhancedImageButton)htControls["_"+"btnfarbazal".ToLower(cul)]).imageMode="ccenterimage";
				((Dbasic.EnhancedControls.CEnhancedImageButton)htControls["_"+"btnfarbazal".ToLower(cul)]).Refresh();
				_objectdim("12","5","122","75","18");
				_saddlabel("frmsetup","lblfarbapismo","12","Pismo");
				_formlib_setup.TextAlignment(CEnhancedObject.GetControlStringOrRef("lblfarbapismo"),(int)(var_index==""?0d:Convert.ToDouble(var_index,cul)));
				_objectdim("13","85","120","125","22");
				_saddcombobox("frmsetup","cbxfarbapismo","13");
				_objectdim("14","213","117","22","22");
				_saddimagebutton("frmsetup","btnfarbapismo","14","");
				((Dbasic.EnhancedControls.CEnhancedImageButton)htControls["_"+"btnfarbapismo".ToLower(cul)]).MyBitmap=Other.GetBitmapFromString(((ArrayList)htControls["_imlobrazky"])[(int)(10+(var_sadaikon==""?0d:Convert.ToDouble(var_sadaikon,cul))*5)]);
				((Dbasic.EnhancedControls.CEnhancedImageButton)htControls["_"+"btnfarbapismo".ToLower(cul)]).imageMode="ccenterimage";
				((Dbasic.EnhancedControls.CEnhancedImageButton)htControls["_"+"btnfarbapismo".ToLower(cul)]).Refresh();
				_objectdim("15","5","147","165","18");
				_saddlabel("frmsetup","lblfontsize","15","Velkost pisma");
				_formlib_setup.TextAlignment(CEnhancedObject.GetControlStringOrRef("lblfontsize"),(int)(var_hack==""?0d:Convert.ToDouble(var_hack,cul)));
				_objectdim("16","175","145","60","22");
				_saddnumupdown("frmsetup","numfontsize","16");
				var_setup="true";
				((Dbasic.EnhancedControls.CEnhancedNumUpDown)htControls["_"+"numfontsize".ToLower(cul)]).Minimum=new decimal(5);
				var_setup="true";
				((Dbasic.EnhancedControls.CEnhancedNumUpDown)htControls["_"+"numfontsize".ToLower(cul)]).Maximum=new decimal(20);
				_objectdim("17","5","167","55","20");
				_saddcheckbox("frmsetup","chxstylbold","17","ABC");
				// Each of the four style checkboxes gets exactly one of the four flags set, by
				// position: the first for chxstylbold, the second for chxstylunderline, the third
				// for chxstylitalic and the fourth for chxstylstrike.
				_formlib_setup.SetFontStyle(CEnhancedObject.GetControlStringOrRef("chxstylbold"),Convert.ToBoolean("true".ToLower(cul),cul),Convert.ToBoolean("false".ToLower(cul),cul),Convert.ToBoolean("false".ToLower(cul),cul),Convert.ToBoolean("false".ToLower(cul),cul));
				_objectdim("18","60","167","55","20");
				_saddcheckbox("frmsetup","chxstylunderline","18","ABC");
				_formlib_setup.SetFontStyle(CEnhancedObject.GetControlStringOrRef("chxstylunderline"),Convert.ToBoolean("false".ToLower(cul),cul),Convert.ToBoolean("true".ToLower(cul),cul),Convert.ToBoolean("false".ToLower(cul),cul),Convert.ToBoolean("false".ToLower(cul),cul));
				_objectdim("19","120","167","55","20");
				_saddcheckbox("frmsetup","chxstylitalic","19","ABC");
				_formlib_setup.SetFontStyle(CEnhancedObject.GetControlStringOrRef("chxstylitalic"),Convert.ToBoolean("false".ToLower(cul),cul),Convert.ToBoolean("false".ToLower(cul),cul),Convert.ToBoolean("true".ToLower(cul),cul),Convert.ToBoolean("false".ToLower(cul),cul));
				_objectdim("20","180","167","55","20");
				_saddcheckbox("frmsetup","chxstylstrike","20","ABC");
				_formlib_setup.SetFontStyle(CEnhancedObject.GetControlStringOrRef("chxstylstrike"),Convert.ToBoolean("false".ToLower(cul),cul),Convert.ToBoolean("false".ToLower(cul),cul),Convert.ToBoolean("false".ToLower(cul),cul),Convert.ToBoolean("true".ToLower(cul),cul));
				return "";
			}
			catch(Exception exc)
			{
				ShowError(exc,"_create_setup_form");
				return "";
			}
		}
		
		#endregion

		#region _rlabel
		
		/// <summary>
		/// Reads row var_index of var_vobject. Column 0 sets Left and column 3 sets Width through
		/// _sx, and column 1 sets Top and column 2 sets Height through _sy. A null cell is passed
		/// as "", and each result is truncated to int. If the control is not a CEnhancedLabel, the
		/// cast throws.
		/// </summary>
		private string _rlabel(string var_name,string var_index)
		{
			string var_l="";
			string var_t="";
			string var_w="";
			string var_h="";
			
			try
			{
				Dbasic.EnhancedControls.CEnhancedLabel _rlabelLEFT = ((Dbasic.EnhancedControls.CEnhancedLabel)htControls["_"+var_name.ToLower(cul)]);
				var_l = ((string[,])var_vobject)[(int)(var_index==""?0d:Convert.ToDouble(var_index,cul)),0];
				_rlabelLEFT.Left = (int)Convert.ToDouble(_sx(var_l==null?"":var_l),cul);
				Dbasic.EnhancedControls.CEnhancedLabel _rlabelTOP = ((Dbasic.EnhancedControls.CEnhancedLabel)htControls["_"+var_name.ToLower(cul)]);
				var_t = ((string[,])var_vobject)[(int)(var_index==""?0d:Convert.ToDouble(var_index,cul)),1];
				_rlabelTOP.Top = (int)Convert.ToDouble(_sy(var_t==null?"":var_t),cul);
				Dbasic.EnhancedControls.CEnhancedLabel _rlabelWIDTH = ((Dbasic.EnhancedControls.CEnhancedLabel)htControls["_"+var_name.ToLower(cul)]);
				var_w = ((string[,])var_vobject)[(int)(var_index==""?0d:Convert.ToDouble(var_index,cul)),3];
				_rlabelWIDTH.Width = (int)Convert.ToDouble(_sx(var_w==null?"":var_w),cul);
				Dbasic.EnhancedControls.CEnhancedLabel _rlabelHEIGHT = ((Dbasic.EnhancedControls.CEnhancedLabel)htControls["_"+var_name.ToLower(cul)]);
				var_h = ((string[,])var_vobject)[(int)(var_index==""?0d:Convert.ToDouble(var_index,cul)),2];
				_rlabelHEIGHT.Height = (int)Convert.ToDouble(_sy(var_h==null?"":var_h),cul);
				return "";
			}
			catch(Exception exc)
			{
				ShowError(exc,"_rlabel");
				return "";
			}
		}
		
		#endregion

		#region _numfontsize_valuechanged
		
		/// <summary>
		/// While var_setup is "true", this call only clears the flag. Otherwise it writes the font
		/// size into column 7 of the selected page row (1-based numzalozka minus 1) and passes that
		/// row index to _stranka.
		/// </summary>
		private string _numfontsize_valuechanged()
		{
			string var_index="";
			
			try
			{
				if(CompareEqual(var_setup,"true")==true) {
					var_setup="false";
				}
				else {
					var_index=Convert.ToString((double)((Dbasic.EnhancedControls.CEnhancedNumUpDown)htControls["_"+"numzalozka".ToLower(cul)]).Value-1,cul);
					((string[,])var_stranky)[(int)(var_index==""?0d:Convert.ToDouble(var_index,cul)),7]=Convert.ToString(((Dbasic.EnhancedControls.CEnhancedNumUpDown)htControls["_"+"numfontsize".ToLower(cul)]).Value,cul);
					_stranka(var_index);
				}
				return "";
			}
			catch(Exception exc)
			{
				ShowError(exc,"_numfontsize_valuechanged");
				return "";
			}
		}
		
		#endregion

		#region _preloz_dialog
		
		/// <summary>
		/// Each helper is removed before it is added again, because Hashtable.Add throws on a
		/// duplicate key. It is registered in the object-to-name map only if that map does not
		/// already hold it.
		/// </summary>
		private string _preloz_dialog()
		{
			
			try
			{
				htControls.Remove("_obj1");
					_obj1 = new Door.Object(Convert.ToBoolean("false".ToLower(cul),cul));
					htControls.Add("_obj1",_obj1);
					if((CEnhancedObject.htShemotAzamim.Contains(_obj1)==false)){CEnhancedObject.htShemotAzamim.Add(_obj1,"_obj1");};
				htControls.Remove("_obj2");
					_obj2 = new Door.Object(Convert.ToBoolean("false".ToLower(cul),cul));
					htControls.Add("_obj2",_obj2);
					if((CEnhancedObject.htShemotAzamim.Contains(_obj2)==false)){CEnhancedObject.htShemotAzamim.Add(_obj2,"_obj2");};
				htControls.Remove("_obj3");
					_obj3 = new Door.Object(Convert.ToBoolean("false".ToLower(cul),cul));
					htControls.Add("_obj3",_obj3);
					if((CEnhancedObject.htShemotAzamim.Contains(_obj3)==false)){CEnhancedObject.htShemotAzamim.Add(_obj3,"_obj3");};
				_obj1.FromLibrary("ColorDialog","dialog",htControls);
				_obj1.SetProperty("Text",var_txt_color_dialog);
				// _obj2 first serves as the Color target for FromArgb, which is called with
				// _farbaokolia(). It is then reused for the dialog's Controls and later for its
				// Menu.
				_obj2.CreateNew("System.Drawing.Color"+Door.Object.System_Drawing);
				_obj1.SetProperty("BackColor",_obj2.RunMethod("FromArgb",_farbaokolia(),"System.Int32"));
				_obj2.Value=_obj1.GetProperty("Controls");
				// Items 13, 14 and 15 of the dialog's Controls receive texts by fixed position. If
				// the library's control order changes, different controls get these texts.
				_obj3.Value=_obj2.GetProperty("Item",13);
				_obj3.SetProperty("Text",var_txt_modra);
				_obj3.Value=_obj2.GetProperty("Item",14);
				_obj3.SetProperty("Text",var_txt_zelena);
				_obj3.Value=_obj2.GetProperty("Item",15);
				_obj3.SetProperty("Text",var_txt_cervena);
				_obj2.Value=_obj1.GetProperty("Menu");
				_obj3.Value=_obj2.GetProperty("MenuItems");
				_obj3.Value=_obj3.GetProperty("Item",0);
				_obj3.SetProperty("Text",var_txt_ok);
				// MenuItems is fetched again because _obj3 was replaced by item 0 on the previous
				// lines.
				_obj3.Value=_obj2.GetProperty("MenuItems");
				_obj3.Value=_obj3.GetProperty("Item",1);
				_obj3.SetProperty("Text",var_txt_zrusit);
				return "";
			}
			catch(Exception exc)
			{
				ShowError(exc,"_preloz_dialog");
				return "";
			}
		}
		
		#endregion

		#region _dajindexf
		
		/// <summary>
		/// Linear search for var_farba in column 1 of var_farby, over rows 1 to var_farpocet−1; row
		/// 0 is never checked. It returns the matching row as text, or "0" when nothing matches.
		/// var_inafarba ends "false" on a match and "true" otherwise. The error path returns ""
		/// rather than "0".
		/// </summary>
		private string _dajindexf(string var_farba)
		{
			string var_index="";
			string var_temp="";
			string var_f="";
			
			try
			{
				var_index="0";
				var_inafarba="true";
				var_f="1";
				// The double counter and the string var_f advance together: var_f is set to
				// counter+1 at the end of the body. Example: with var_farpocet "3" and a match in
				// row 2, rows 1 and 2 are checked and "2" is returned. With var_farpocet "0" or
				// "1", the loop never runs.
				for(double _ffor_var_f= Convert.ToDouble(var_f,cul); _ffor_var_f <= ((var_farpocet==""?0d:Convert.ToDouble(var_farpocet,cul))-1); _ffor_var_f++) {
					var_temp=((string[,])var_farby)[(int)(var_f==""?0d:Convert.ToDouble(var_f,cul)),1];
					// A null cell compares as "". Because CompareEqual treats "" and "0" as equal,
					// a search for "0" matches the first unfilled row.
					if(CompareEqual(var_farba,var_temp==null?"":var_temp)==true) {
						var_index=var_f;
						var_inafarba="false";
						break;
					}
					var_f=Convert.ToString(_ffor_var_f+1,cul);
				}
				return var_index;
			}
			catch(Exception exc)
			{
				ShowError(exc,"_dajindexf");
				return "";
			}
		}
		
		#endregion

		#endregion

		#endregion

    }
}
