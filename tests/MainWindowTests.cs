/*
 * Each test drives the real program through ProgramRun.Start, whose steps run on the program's own
 * message-loop thread while its main window is up and can set page texts, call subs by name and
 * raise events. The saved notes files are also read after the program has ended. Every test relies
 * on ProgramRun.Fresh, which resets the settings file, the Data folder and the soft keyboard. The
 * tests share those files beside the assembly, so ProgramRun turns off parallel test runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Xunit;

namespace WMMNotes.Tests
{
	/// <summary>
	/// The main window: its pages, notes, page menu, buttons, timer, tray icon and layout.
	/// </summary>
	public class MainWindowTests
	{
		/// <summary>
		/// xUnit builds a new instance for each fact, so every test starts from the shipped
		/// settings, an empty Data folder and a closed soft keyboard.
		/// </summary>
		public MainWindowTests()
		{
			ProgramRun.Fresh();
		}

		[Fact]
		public void Start_opens_the_window_with_a_page_for_each_page_of_the_settings()
		{
			ProgramRun.Start(run =>
			{
				Assert.Equal("WMMNotes v0.5", run.b.mainForm.Text);
				Assert.True(run.b.mainForm.Visible);
				Assert.Equal(new[] { "Poznamky", "Nakupy", "Ulohy" }, run.Tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
				Assert.Equal(Color.FromArgb(255, 255, 192).ToArgb(), run.Page(0).BackColor.ToArgb());
				Assert.Equal(Color.FromArgb(0, 0, 128).ToArgb(), run.Page(2).ForeColor.ToArgb());
				Assert.Equal(10f, run.Page(1).Font.Size);
				Assert.Equal(4, run.b.mainForm.Controls.OfType<CEnhancedImageButton>().Count());
				Assert.NotNull(run.Get<object>("notifyicon"));
				Assert.Null(run.Get<object>("imgsplash"));
			});
		}

		[Fact]
		public void Notes_are_saved_on_hide_and_exit_and_loaded_at_the_next_start()
		{
			ProgramRun.Start(run =>
			{
				run.Page(0).Text = "first line\r\nsecond line";
				run.Sub("_btnskry_click");
				// The hide button writes page 0 to notes1.txt, and ReadAllLines splits its "\r\n"
				// into two lines.
				Assert.Equal(new[] { "first line", "second line" }, ProgramRun.Notes(1));
				run.Page(1).Text = "milk";
				run.Sub("_btnkoniec_click");
			});
			Assert.Equal(new[] { "milk" }, ProgramRun.Notes(2));
			// Removing the third page's file makes the second start meet a missing file, which
			// must load as an empty page.
			File.Delete(Path.Combine(ProgramRun.Dir, "Data", "notes3.txt"));
			ProgramRun.Start(run =>
			{
				Assert.Equal("first line\r\nsecond line", run.Page(0).Text);
				Assert.Equal("milk", run.Page(1).Text);
				Assert.Equal("", run.Page(2).Text);
			});
		}

		[Fact]
		public void The_page_menu_copies_cuts_pastes_and_selects_on_the_current_page()
		{
			ProgramRun.Start(run =>
			{
				Menu.MenuItemCollection items = run.Get<FormLib.ContextMenu>("popup").Value.MenuItems;
				Assert.Equal(new[] { "Kopirovat", "Vystrihnut", "Vlozit", "Oznacit vsetko", "Zrusit oznacenie" }, items.Cast<MenuItem>().Select(i => i.Text));
				run.Tabs.SelectedIndex = 1;
				TextBox box = run.Page(1);
				// The popup's inner WinForms menu is the one attached to the page, so its items
				// act on that page's text box.
				Assert.Same(items[0].Parent, box.ContextMenu);
				box.Text = "hello";
				box.SelectionStart = 1;
				// From index 1 with length 3, "hello" selects "ell"; the overridden
				// SelectionLength reads SelectedText.Length.
				box.SelectionLength = 3;
				items[0].PerformClick();
				Assert.Equal("ell", Clipboard.GetText());
				items[1].PerformClick();
				// Cutting "ell" leaves "ho", and pasting at index 1 with nothing selected gives
				// "hello" again.
				Assert.Equal("ho", box.Text);
				box.SelectionStart = 1;
				box.SelectionLength = 0;
				items[2].PerformClick();
				Assert.Equal("hello", box.Text);
				box.Text = "two\r\nlines";
				items[3].PerformClick();
				// Select all must cover the "\r\n" too, so for "two\r\nlines" the length is 10.
				Assert.Equal(box.Text.Length, box.SelectionLength);
				items[0].PerformClick();
				Assert.Equal(box.Text, Clipboard.GetText());
				items[4].PerformClick();
				Assert.Equal(0, box.SelectionLength);
				Assert.Equal("", run.Page(0).Text);
			});
		}

		[Fact]
		public void Hide_and_the_close_box_put_the_window_behind_and_the_tray_icon_brings_it_back()
		{
			ProgramRun.Start(run =>
			{
				Form main = run.b.mainForm;
				run.Page(0).Text = "kept";
				run.Sub("_btnskry_click");
				Assert.False(main.Visible);
				Assert.Equal(new[] { "kept" }, ProgramRun.Notes(1));
				// Raise invokes the backing field of the stub's Click event, as a tap on the tray
				// icon would.
				ProgramRun.Raise(run.Get<object>("notifyicon"), "Click");
				Assert.True(main.Visible);
				run.Page(0).Text = "closed";
				main.Close();
				// The window is still there after Close, so the close sub set cancelClose; it
				// hides the window and saves the notes as the hide button does.
				Assert.False(main.IsDisposed);
				Assert.False(main.Visible);
				Assert.Equal(new[] { "closed" }, ProgramRun.Notes(1));
			});
		}

		[Fact]
		public void Exit_saves_the_notes_and_ends_the_program()
		{
			ProgramRun.Start(run =>
			{
				run.Page(2).Text = "bye";
				// UserEvent calls the protected OnClick, which fires the Click handler that
				// AddEvents hooked to the exit sub.
				ProgramRun.UserEvent(run.Get<Control>("btnkoniec"), "OnClick");
				Assert.True(run.b.mainForm.IsDisposed);
				Assert.Empty(run.b.htControls);
			});
			Assert.Equal(new[] { "bye" }, ProgramRun.Notes(3));
		}

		[Fact]
		public void About_shows_the_version_and_the_texts_of_the_language()
		{
			// Start returns the run, so the message that the watcher timer caught and answered can
			// be checked after the program has ended.
			ProgramRun run = ProgramRun.Start(r => ProgramRun.UserEvent(r.Get<Control>("btnabout"), "OnClick"));
			string about = Assert.Single(run.Messages);
			Assert.StartsWith("ZALRELIN Notes v0.5\r\nDakujem, ze pouzivate WMMNotes", about);
			Assert.Contains("Autor: Sample Author", about);
			Assert.EndsWith("Slovensky - Sample Author", about);
		}

		[Fact]
		public void Hide_after_start_shows_the_splash_then_the_timer_hides_it_and_the_window()
		{
			// SetIni counts lines from 1, so this replaces the fourth line of WMMNotes.ini.
			ProgramRun.SetIni(4, "true");
			ProgramRun.Start(run =>
			{
				Assert.True(run.Get<Control>("imgsplash").Visible);
				Assert.True(run.b.mainForm.Visible);
				// Wait pumps messages so the program's own timer can tick; it gives up after 5
				// seconds.
				ProgramRun.Wait(() => run.Get<object>("imgsplash") == null, 5);
				Assert.Null(run.Get<object>("imgsplash"));
				Assert.False(run.Get<Timer>("tmrskry").Enabled);
				Assert.False(run.b.mainForm.Visible);
			});
		}

		[Fact]
		public void The_parts_fit_the_screen_and_follow_a_resize_and_the_soft_keyboard()
		{
			ProgramRun.Start(run =>
			{
				// The _sx and _sy subs take and return strings, so scale parses their result.
				Func<string, string, int> scale = (sub, value) => int.Parse(run.Sub(sub, value));
				string[] screen = run.Field<string[]>("var_screen");
				int usable = int.Parse(screen[3]);
				Assert.Equal(Screen.PrimaryScreen.Bounds.Width - scale("_sx", "2"), run.Tabs.Width);
				Assert.Equal(usable - scale("_sy", "28"), run.Get<Control>("btnabout").Top);
				Assert.True(run.Get<Control>("btnabout").Right <= Screen.PrimaryScreen.Bounds.Width);
				// The keyboard opened at start: the pages leave room for it.
				Assert.Equal(usable - 80 - scale("_sy", "2"), run.Tabs.Height);
				// Closing the keyboard raises SIPChanged through the Hardware stub, and the pages
				// take back the 80 pixels that the stub's SIPHeight gave it.
				new Microsoft.WindowsCE.Forms.InputPanel().Enabled = false;
				Assert.Equal(usable - scale("_sy", "28"), run.Tabs.Height);
				Assert.Equal(run.Tabs.Height - scale("_sy", "20"), run.Page(2).Height);
				run.Page(0).Height = 5;
				// The width change raises Resize through FormLib, and the layout sets page 0's
				// height back from 5.
				run.b.mainForm.Width -= 10;
				Assert.Equal(run.Tabs.Height - scale("_sy", "20"), run.Page(0).Height);
			});
		}
	}
}
