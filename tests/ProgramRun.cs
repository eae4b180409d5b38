using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WMMNotes.Tests
{
	/// <summary>
	/// Starts the program as Main does, on the files beside it, and drives it from inside its own
	/// message loop; then ends it, unless the steps did. Any error box fails the run.
	/// </summary>
	public class ProgramRun
	{
		public static string Dir = Path.GetDirectoryName(new Uri(typeof(b4p).Assembly.CodeBase).LocalPath);

		public b4p b;
		public List<string> Errors = new List<string>();
		public List<string> Messages = new List<string>();
		private Action<Form> dialog;
		private Exception failure;

		/// <summary>
		/// The shipped settings, no saved notes and the soft keyboard closed.
		/// </summary>
		public static void Fresh()
		{
			File.Copy(Path.Combine(Dir, "Shipped", "WMMNotes.ini"), Path.Combine(Dir, "WMMNotes.ini"), true);
			if (Directory.Exists(Path.Combine(Dir, "Data")))
				Directory.Delete(Path.Combine(Dir, "Data"), true);
			Directory.CreateDirectory(Path.Combine(Dir, "Data"));
			new Microsoft.WindowsCE.Forms.InputPanel().Enabled = false;
		}

		/// <summary>
		/// The lines of WMMNotes.ini.
		/// </summary>
		public static string[] Ini()
		{
			return File.ReadAllLines(Path.Combine(Dir, "WMMNotes.ini"));
		}

		public static void SetIni(int line, string value)
		{
			string[] lines = Ini();
			lines[line - 1] = value;
			File.WriteAllLines(Path.Combine(Dir, "WMMNotes.ini"), lines);
		}

		public static string[] Notes(int page)
		{
			return File.ReadAllLines(Path.Combine(Dir, "Data", "notes" + page + ".txt"));
		}

		/// <summary>
		/// Runs steps once the main window is up; dialog gets each other window that opens meanwhile.
		/// Error boxes are answered "Continue"; they fail the run unless errors is set.
		/// </summary>
		public static ProgramRun Start(Action<ProgramRun> steps, Action<Form> dialog = null, bool errors = false)
		{
			ProgramRun run = new ProgramRun();
			run.dialog = dialog;
			Thread thread = new Thread(() => run.Main(steps));
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
			Assert.True(thread.Join(60000), "the program did not end");
			if (run.failure != null)
				throw new Exception("in the program: " + run.failure.Message, run.failure);
			if (!errors)
				Assert.Empty(run.Errors);
			return run;
		}

		private void Main(Action<ProgramRun> steps)
		{
			System.Windows.Forms.Timer driver = new System.Windows.Forms.Timer { Interval = 50, Enabled = true };
			System.Windows.Forms.Timer watcher = new System.Windows.Forms.Timer { Interval = 50, Enabled = true };
			driver.Tick += delegate
			{
				if (OpenForms().Any(f => !(f is CEnhancedForm)))
					return;
				driver.Enabled = false;
				b = (b4p)typeof(CEnhancedForm).GetField("b", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(OpenForms().OfType<CEnhancedForm>().First());
				try
				{
					steps(this);
				}
				catch (Exception e)
				{
					failure = e;
				}
				if (!b.mainForm.IsDisposed)
				{
					b.quitFlag = true;
					b.mainForm.Close();
				}
			};
			watcher.Tick += delegate
			{
				foreach (Form f in OpenForms().Where(f => f.Visible && !(f is CEnhancedForm)))
				{
					FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					if (text == null)
					{
						dialog(f);
						continue;
					}
					(f.Text == "Basic4ppc" ? Errors : Messages).Add((string)text.GetValue(f));
					f.Controls.OfType<Button>().First().PerformClick();
				}
			};
			try
			{
				new b4p(new string[0]);
			}
			catch (Exception e)
			{
				failure = e;
			}
			driver.Dispose();
			watcher.Dispose();
		}

		private static Form[] OpenForms()
		{
			return Application.OpenForms.Cast<Form>().ToArray();
		}

		/// <summary>
		/// Runs a sub of the program by its name, as its events do.
		/// </summary>
		public string Sub(string name, params string[] args)
		{
			return (string)((Delegate)b.htSubs[name]).DynamicInvoke(args);
		}

		public T Get<T>(string name)
		{
			return (T)b.htControls["_" + name];
		}

		public T Field<T>(string name)
		{
			return (T)typeof(b4p).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(b);
		}

		public CEnhancedTextBox Page(int index)
		{
			return Get<CEnhancedTextBox>("txbmain" + index);
		}

		/// <summary>
		/// The tab control inside the TabControl library's object.
		/// </summary>
		public System.Windows.Forms.TabControl Tabs
		{
			get { return b.mainForm.Controls.OfType<System.Windows.Forms.TabControl>().Single(); }
		}

		public CEnhancedForm Setup
		{
			get { return Get<CEnhancedForm>("frmsetup"); }
		}

		/// <summary>
		/// Raises a control's event as a user would: "OnClick", "OnLostFocus".
		/// </summary>
		public static void UserEvent(Control control, string method)
		{
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		/// <summary>
		/// Raises a library object's event, as the device library would.
		/// </summary>
		public static void Raise(object library, string eventName)
		{
			((Delegate)library.GetType().GetField(eventName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(library)).DynamicInvoke(library, EventArgs.Empty);
		}

		/// <summary>
		/// Lets the program's own timers run until done, for seconds at the most.
		/// </summary>
		public static void Wait(Func<bool> done, int seconds)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}
	}
}
