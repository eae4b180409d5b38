/*
 * Tests of the setup form, driven through ProgramRun: every test begins from fresh settings, and
 * most open the form with a simulated click on btnsetup, change its controls, then check the tab
 * pages and the saved settings lines, sometimes across a second start. Font size, styles, page
 * count and titles take effect at once, while a page colour chosen from the list shows on the page
 * only after the form closes. Other tests cover switching language, the custom colour dialog and
 * failing reads of the settings and colours files.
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
	/// The setup form: the settings it shows and saves, and the pages it restyles.
	/// </summary>
	public class SetupFormTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so this reset runs before every test and no
		/// test sees settings saved by another.
		/// </summary>
		public SetupFormTests()
		{
			ProgramRun.Fresh();
		}

		/// <summary>
		/// Turns the combo items into strings so they can be compared with plain string arrays.
		/// </summary>
		private static string[] Items(ComboBox combo)
		{
			return combo.Items.Cast<object>().Select(i => i.ToString()).ToArray();
		}

		[Fact]
		public void Setup_opens_filled_and_its_close_saves_the_settings_for_the_next_start()
		{
			// Start runs the program with the callback; the saved settings are checked only after
			// it returns.
			ProgramRun.Start(run =>
			{
				ProgramRun.UserEvent(run.Get<Control>("btnsetup"), "OnClick");
				Assert.True(run.Setup.Visible);
				Assert.Same(run.Setup, run.b.shownForm);
				// These are the values the form shows after a fresh reset, loaded for page 1.
				Assert.Equal("SK - Slovensky", run.Get<ComboBox>("cbxjazyk").Text);
				Assert.Equal(3, run.Get<NumericUpDown>("numpocetzal").Value);
				Assert.Equal(1, run.Get<NumericUpDown>("numzalozka").Value);
				Assert.Equal("Poznamky", run.Get<TextBox>("txbnazovtab").Text);
				Assert.Equal("Zlta", run.Get<ComboBox>("cbxfarbazal").Text);
				Assert.Equal("Cierna", run.Get<ComboBox>("cbxfarbapismo").Text);
				Assert.Equal(10, run.Get<NumericUpDown>("numfontsize").Value);
				Assert.False(run.Get<CheckBox>("chxstylbold").Checked);
				Assert.True(run.Get<CheckBox>("chxikona").Checked);
				Assert.True(run.Get<CheckBox>("chxsip").Checked);
				Assert.False(run.Get<CheckBox>("chxminimize").Checked);
				run.Get<ComboBox>("cbxfarbazal").SelectedItem = "Modra";
				// Picking a list colour does not yet change page 0; it keeps its old background
				// until the form closes.
				Assert.Equal(Color.FromArgb(255, 255, 192).ToArgb(), run.Page(0).BackColor.ToArgb());
				// Closing only hides the form: it stays undisposed, so it can open again, and the
				// main form becomes the shown form.
				run.Setup.Close();
				Assert.False(run.Setup.Visible);
				Assert.False(run.Setup.IsDisposed);
				Assert.Same(run.b.mainForm, run.b.shownForm);
				Assert.Equal(Color.FromArgb(192, 224, 255).ToArgb(), run.Page(0).BackColor.ToArgb());
			});
			// The closed form wrote the page colour as "R,G,B", and the second start reads it back
			// into page 0.
			Assert.Equal("192,224,255", ProgramRun.Ini()[5]);
			ProgramRun.Start(run => Assert.Equal(Color.FromArgb(192, 224, 255).ToArgb(), run.Page(0).BackColor.ToArgb()));
		}

		[Fact]
		public void The_page_count_adds_or_removes_the_last_page()
		{
			ProgramRun.Start(run =>
			{
				ProgramRun.UserEvent(run.Get<Control>("btnsetup"), "OnClick");
				// Raising the count from 3 to 4 appends a page titled "Page4" with white
				// background and size 8 font, and numzalozka's maximum follows the count.
				run.Get<NumericUpDown>("numpocetzal").Value = 4;
				Assert.Equal("Page4", run.Tabs.TabPages[3].Text);
				Assert.Same(run.Tabs.TabPages[3], run.Page(3).Parent);
				Assert.Equal(Color.White.ToArgb(), run.Page(3).BackColor.ToArgb());
				Assert.Equal(8f, run.Page(3).Font.Size);
				Assert.Equal(4, run.Get<NumericUpDown>("numzalozka").Maximum);
				// Lowering the count removes only the last page, and with it the control named
				// txbmain3.
				run.Get<NumericUpDown>("numpocetzal").Value = 3;
				Assert.Equal(3, run.Tabs.TabCount);
				Assert.Null(run.Get<object>("txbmain3"));
				Assert.Equal(3, run.Get<NumericUpDown>("numzalozka").Maximum);
			});
		}

		[Fact]
		public void Choosing_a_page_fills_the_form_and_a_new_title_renames_its_tab()
		{
			ProgramRun.Start(run =>
			{
				ProgramRun.UserEvent(run.Get<Control>("btnsetup"), "OnClick");
				// Choosing page 3 loads that page's own title and colours into the form.
				run.Get<NumericUpDown>("numzalozka").Value = 3;
				TextBox title = run.Get<TextBox>("txbnazovtab");
				Assert.Equal("Ulohy", title.Text);
				Assert.Equal("Modra", run.Get<ComboBox>("cbxfarbazal").Text);
				Assert.Equal("Tmavomodra", run.Get<ComboBox>("cbxfarbapismo").Text);
				title.Text = "Prace";
				// The new title is applied when the box loses focus, and only to the chosen tab.
				ProgramRun.UserEvent(title, "OnLostFocus");
				Assert.Equal("Prace", run.Tabs.TabPages[2].Text);
				Assert.Equal("Poznamky", run.Tabs.TabPages[0].Text);
			});
		}

		[Fact]
		public void The_colour_lists_hold_the_language_colours_and_the_dialog_sets_a_custom_one()
		{
			string[] captions = null;
			ProgramRun.Start(run =>
			{
				ProgramRun.UserEvent(run.Get<Control>("btnsetup"), "OnClick");
				string[] names = File.ReadAllLines(Path.Combine(ProgramRun.Dir, "Lang", "SK_colors.lng")).Select(l => l.Split(';')[0]).ToArray();
				Assert.Equal(names, Items(run.Get<ComboBox>("cbxfarbazal")));
				Assert.Equal(names, Items(run.Get<ComboBox>("cbxfarbapismo")));
				// The dialog callback sets its three number boxes to 10, 20 and 30 and clicks the
				// first menu item; the page font colour then reads (30, 20, 10), and the list
				// moves to index 0.
				ProgramRun.UserEvent(run.Get<Control>("btnfarbapismo"), "OnClick");
				Assert.Equal(Color.FromArgb(30, 20, 10).ToArgb(), run.Page(0).ForeColor.ToArgb());
				Assert.Equal(0, run.Get<ComboBox>("cbxfarbapismo").SelectedIndex);
				// A custom colour chosen where the list stands on the custom entry already: a named
				// colour chosen next still takes.
				foreach (string part in new[] { "farbazal", "farbapismo" })
				{
					ProgramRun.UserEvent(run.Get<Control>("btn" + part), "OnClick");
					ProgramRun.UserEvent(run.Get<Control>("btn" + part), "OnClick");
					run.Get<ComboBox>("cbx" + part).SelectedItem = "Modra";
				}
				run.Setup.Close();
				// Both colours are (192, 224, 255) here, so the named colour won over the two
				// custom choices made before it.
				Assert.Equal(Color.FromArgb(192, 224, 255).ToArgb(), run.Page(0).BackColor.ToArgb());
				Assert.Equal(Color.FromArgb(192, 224, 255).ToArgb(), run.Page(0).ForeColor.ToArgb());
			}, dialog =>
			{
				// The dialog texts are captured inside the callback and checked against the Slovak
				// captions after Start returns.
				captions = new[] { dialog.Text, dialog.Controls[13].Text, dialog.Controls[14].Text, dialog.Controls[15].Text, dialog.Menu.MenuItems[0].Text, dialog.Menu.MenuItems[1].Text };
				((NumericUpDown)dialog.Controls[16]).Value = 10;
				((NumericUpDown)dialog.Controls[17]).Value = 20;
				((NumericUpDown)dialog.Controls[18]).Value = 30;
				dialog.Menu.MenuItems[0].PerformClick();
			});
			Assert.Equal(new[] { "Vyber farby", "Modra", "Zelena", "Cervena", "OK", "Zrusit" }, captions);
		}

		[Fact]
		public void Font_size_and_styles_change_the_page_at_once()
		{
			ProgramRun.Start(run =>
			{
				ProgramRun.UserEvent(run.Get<Control>("btnsetup"), "OnClick");
				// Size and style changes go to page 2 alone and show at once, without closing the
				// form.
				run.Get<NumericUpDown>("numzalozka").Value = 2;
				run.Get<NumericUpDown>("numfontsize").Value = 14;
				Assert.Equal(14f, run.Page(1).Font.Size);
				foreach (string style in new[] { "chxstylbold", "chxstylunderline", "chxstylitalic", "chxstylstrike" })
					ProgramRun.UserEvent(run.Get<Control>(style), "OnClick");
				Assert.Equal(FontStyle.Bold | FontStyle.Underline | FontStyle.Italic | FontStyle.Strikeout, run.Page(1).Font.Style);
				// A second click clears only italic; the other styles stay, and page 1 is left at
				// Regular.
				ProgramRun.UserEvent(run.Get<Control>("chxstylitalic"), "OnClick");
				Assert.False(run.Page(1).Font.Italic);
				Assert.Equal(FontStyle.Regular, run.Page(0).Font.Style);
			});
		}

		[Fact]
		public void Another_language_relabels_the_form_the_page_menu_and_the_colours_and_is_saved()
		{
			ProgramRun.Start(run =>
			{
				ProgramRun.UserEvent(run.Get<Control>("btnsetup"), "OnClick");
				// Switching language relabels the form and the context menu and reloads both
				// colour lists, keeping each selection at the same colour under its new name.
				run.Get<ComboBox>("cbxjazyk").SelectedItem = "EN - English";
				Assert.Equal("Setup", run.Setup.Text);
				Assert.Equal("Number of pages", run.Get<Label>("lblpocetzal").Text);
				Assert.Equal("hide after start", run.Get<CheckBox>("chxminimize").Text);
				Assert.Equal(new[] { "Copy", "Cut", "Paste", "Select all", "Deselect" }, run.Get<FormLib.ContextMenu>("popup").Value.MenuItems.Cast<MenuItem>().Select(i => i.Text));
				Assert.Equal("Custom colour...", Items(run.Get<ComboBox>("cbxfarbazal"))[0]);
				Assert.Equal("Yellow", run.Get<ComboBox>("cbxfarbazal").Text);
				Assert.Equal("Black", run.Get<ComboBox>("cbxfarbapismo").Text);
				run.Setup.Close();
			});
			// The language code is written to the first settings line when the form closes.
			Assert.Equal("EN", ProgramRun.Ini()[0]);
		}

		[Fact]
		public void The_start_flags_are_saved_and_used_at_the_next_start()
		{
			ProgramRun.Start(run =>
			{
				ProgramRun.UserEvent(run.Get<Control>("btnsetup"), "OnClick");
				// One click on each flag turns true, true, false into false, false, true.
				foreach (string flag in new[] { "chxikona", "chxsip", "chxminimize" })
					ProgramRun.UserEvent(run.Get<Control>(flag), "OnClick");
				run.Setup.Close();
			});
			Assert.Equal(new[] { "false", "false", "true" }, ProgramRun.Ini().Skip(1).Take(3));
			ProgramRun.Start(run =>
			{
				// At the next start the program follows the saved flags: no notifyicon object
				// exists and tmrskry is enabled.
				Assert.Null(run.Get<object>("notifyicon"));
				Assert.True(run.Get<Timer>("tmrskry").Enabled);
				Assert.False(run.Get<CheckBox>("chxsip").Checked);
				Assert.True(run.Get<CheckBox>("chxminimize").Checked);
			});
		}

		[Fact]
		public void A_settings_or_colours_file_that_fails_to_read_is_closed_for_the_next_reader()
		{
			// An unreadable settings value still lets the program start with the Slovak form,
			// reporting exactly one error that names _nacitajnastavenie.
			ProgramRun.SetIni(5, "x");
			ProgramRun run = ProgramRun.Start(r => Assert.Equal("Nastavenie", r.Setup.Text), errors: true);
			Assert.Contains("_nacitajnastavenie", Assert.Single(run.Errors));
			ProgramRun.Fresh();
			string colours = Path.Combine(ProgramRun.Dir, "Lang", "SK_colors.lng");
			byte[] shipped = File.ReadAllBytes(colours);
			// Two blank lines appended to the colours file make its read fail with a single error
			// naming _nacitajfarby, while the program still starts with three tabs.
			File.AppendAllText(colours, "\r\n\r\n");
			try
			{
				run = ProgramRun.Start(r => Assert.Equal(3, r.Tabs.TabCount), errors: true);
			}
			finally
			{
				// The shipped bytes are written back even if Start throws, so later tests read the
				// original colours file.
				File.WriteAllBytes(colours, shipped);
			}
			Assert.Contains("_nacitajfarby", Assert.Single(run.Errors));
		}

		[Fact]
		public void A_page_colour_outside_the_list_shows_as_the_custom_entry()
		{
			// This settings value gives page 0 the background (1, 2, 3), which matches no named
			// colour.
			ProgramRun.SetIni(6, "1,2,3");
			ProgramRun.Start(run =>
			{
				Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), run.Page(0).BackColor.ToArgb());
				ProgramRun.UserEvent(run.Get<Control>("btnsetup"), "OnClick");
				// An unlisted colour selects index 0, the custom entry, while the font colour list
				// still shows its named colour.
				Assert.Equal(0, run.Get<ComboBox>("cbxfarbazal").SelectedIndex);
				Assert.Equal("Cierna", run.Get<ComboBox>("cbxfarbapismo").Text);
			});
		}
	}
}
