/*
 * Drives the preferences window the way a user would, reaching its private actions, pages and
 * controls through TestEnvironment's reflection helpers. The constructor builds a module, opens
 * the main window in audio mode and clicks its preferences action to open the window under test.
 * Each test changes controls and then triggers the window's save or defaults action. Persistence
 * is checked by loading a fresh Module from the shared test folder. Dispose puts the language back
 * to the default in both the localizer and the module's options and saves that, so later tests do
 * not start in the chosen language.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using RALRATRO.Core;
using RALRATRO.Core.Controls;
using RALRATRO.Core.Localize;
using RALRATRO.Core.Options;
using Xunit;
using Action = RALRATRO.Core.Action;

namespace RALRATRO.Tests
{
	/// <summary>The preferences window, opened from the main window's action.</summary>
	public class PreferencesTests : IDisposable
	{
		private readonly RALRATRO.Core.Module module = TestEnvironment.NewModule();
		private readonly MainForm form;
		private readonly PreferencesForm preferences;

		public PreferencesTests()
		{
			form = TestEnvironment.OpenMainForm(module, PlayerMode.Audio);
			// Clicking the main window's action opens the preferences window and stores it in the
			// main window's private preferencesForm field, which the next line reads back and
			// casts to its concrete type.
			TestEnvironment.Field<Action>(form, "prefsAction").OnClick(form, EventArgs.Empty);
			preferences = (PreferencesForm)TestEnvironment.Field<IPreferences>(form, "preferencesForm");
			Application.DoEvents();
		}

		public void Dispose()
		{
			Localizer.Instance.Language = Localizer.defaultLanguage;
			module.Preferences.OptionsView.Language = Localizer.defaultLanguage;
			module.Save();
			// The preferences window is closed before its owner, the main window.
			preferences.Close();
			form.Close();
			form.Dispose();
		}

		private Control Page(int index)
		{
			// Shows the page, then returns the page object at the same index of the window's
			// private pages array. The index must lie within that array.
			preferences.ShowPage(index);
			return TestEnvironment.Field<ModuleControl[]>(preferences, "pages")[index];
		}

		private static TControl Control<TControl>(object page, string name)
		{
			return TestEnvironment.Field<TControl>(page, name);
		}

		[Fact]
		public void ASettingChangedOnEveryPageIsSavedAndLoadedByANewModule()
		{
			Control<KryptonCheckBox>(Page(0), "showErrorsCheckBox").Checked = true;
			Control<KryptonCheckBox>(Page(1), "boxBitrate").Checked = true;
			Control<KryptonCheckBox>(Page(2), "checkBoxOptionsAudioFilterGroups").Checked = true;
			Control<KryptonCheckBox>(Page(3), "chkShowGroups").Checked = true;
			Control<KryptonCheckBox>(Page(4), "chkStretchToFit").Checked = true;
			Control<KryptonRadioButton>(Page(5), "radioButtonOptionsPreferencesDisplayingNotificationArea").Checked = true;
			TestEnvironment.Field<Action>(preferences, "saveAction").OnClick(preferences, EventArgs.Empty);

			// A second Module reads what the save action wrote to the shared folder, so these
			// assertions test the stored settings rather than the live objects.
			Preferences saved = TestEnvironment.NewModule().Preferences;
			Assert.True(saved.OptionsGeneral.ShowErrors);
			Assert.True(saved.OptionsView.ShowBitrate);
			Assert.True(saved.OptionsView.ShowGroupFilterAudio);
			Assert.True(saved.OptionsView.ShowGroupsVideo);
			Assert.True(saved.OptionsVideo.StretchToFit);
			Assert.Equal(Displaying.NotificationArea, saved.OptionsView.Displaying);
		}

		[Fact]
		public void RestoreDefaultsResetsTheShownPage()
		{
			// The option is set before page 1 is shown, and the assertion below confirms that the
			// checkbox takes its value from the options.
			module.Preferences.OptionsView.ShowBitrate = true;
			KryptonCheckBox bitrate = Control<KryptonCheckBox>(Page(1), "boxBitrate");
			Assert.True(bitrate.Checked);
			// Selecting list entry 1 makes the bitrate page the shown page, which is the one the
			// defaults action resets.
			TestEnvironment.Field<KryptonListBox>(preferences, "pageList").SelectedIndex = 1;
			TestEnvironment.Field<Action>(preferences, "defaultsAction").OnClick(preferences, EventArgs.Empty);
			Assert.False(bitrate.Checked);
		}

		[Fact]
		public void ChoosingASecondLanguageRelabelsTheOpenWindowsAndIsSaved()
		{
			Control page = Page(6);
			ListView languages = Control<VistaListView>(page, "languagesListView");
			Assert.Contains(languages.Items.Cast<ListViewItem>(), i => (string)i.Tag == "Svenska");
			string before = preferences.Text;
			ListViewItem svenska = languages.Items.Cast<ListViewItem>().First(i => (string)i.Tag == "Svenska");
			// Scrolls the item into view so its bounds lie inside the list.
			svenska.EnsureVisible();
			System.Drawing.Rectangle bounds = svenska.Bounds;
			// Sends a left double click 2 pixels inside the item's left edge, at its vertical
			// middle. For example, bounds of X=0, Y=40 and Height=20 give the point (2, 50), so
			// the handler's hit test lands on Svenska.
			page.GetType().GetMethod("LanguagesListView_MouseDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.Invoke(page, new object[] { languages, new MouseEventArgs(MouseButtons.Left, 2, bounds.X + 2, bounds.Y + bounds.Height / 2, 0) });
			Assert.Equal("Svenska", Localizer.Instance.Language);
			Assert.NotEqual(before, preferences.Text);
			// The title must match the localized string itself, which shows the open window was
			// relabeled in place.
			Assert.Equal(Localizer.Instance.GetString(UI.STR_PREFERENCES), preferences.Text);

			TestEnvironment.Field<Action>(preferences, "saveAction").OnClick(preferences, EventArgs.Empty);
			Assert.Equal("Svenska", TestEnvironment.NewModule().Preferences.OptionsView.Language);
		}
	}
}
