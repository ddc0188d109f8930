/*
 * Round-trip tests for the core services: each one writes through an API and reads back through a
 * fresh instance or call. They cover preferences, action targets, language files, per-form
 * properties and form bounds. TestEnvironment.Prepare runs before each test, as xUnit builds a new
 * instance per test.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RALRATRO.Core;
using RALRATRO.Core.Localize;
using RALRATRO.Core.Options;
using Xunit;

namespace RALRATRO.Tests
{
	public class CoreTests
	{
		public CoreTests()
		{
			TestEnvironment.Prepare();
		}

		[Fact]
		public void PreferencesChangedAreSavedAndLoadedBack()
		{
			string file = Path.Combine(TestEnvironment.Folder, "prefs-test.xml");
			Preferences preferences = new Preferences();
			preferences.OptionsView.ShowBitrate = true;
			preferences.OptionsView.GroupingVideo = Grouping.CategoryCountry;
			preferences.OptionsGeneral.ShowErrors = true;
			Assert.True(Serializer.Save(file, preferences));

			Preferences loaded = Serializer.Load<Preferences>(file, typeof(Preferences));
			Assert.True(loaded.OptionsView.ShowBitrate);
			Assert.Equal(Grouping.CategoryCountry, loaded.OptionsView.GroupingVideo);
			Assert.True(loaded.OptionsGeneral.ShowErrors);
		}

		[Fact]
		public void AnActionTakesTheStateOfTheTargetChangedAndEnablesEveryTarget()
		{
			using (RALRATRO.Core.Action action = new RALRATRO.Core.Action())
			{
				ToolStripMenuItem first = new ToolStripMenuItem { CheckOnClick = true };
				ToolStripMenuItem second = new ToolStripMenuItem();
				ToolBarButton button = new ToolBarButton();
				action.AddTarget(first);
				action.AddTarget(second);
				action.AddTarget(button);
				// With CheckOnClick the click checks the first item, and the action takes on that
				// state; setting Enabled afterwards reaches the other targets too.
				first.PerformClick();
				Assert.True(action.Checked);
				action.Enabled = false;
				Assert.False(button.Enabled);
				Assert.False(second.Enabled);
			}
		}

		[Fact]
		public void LanguageFilesAreWrittenReadBackAndAUserFileIsUsed()
		{
			// A new folder on each run, so no language file left from an earlier run gets read.
			string dir = Path.Combine(TestEnvironment.Folder, "lang-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			// Building a Localizer over the empty folder writes the language files, and the next
			// two asserts rely on them existing afterwards.
			string svenska = new Localizer(dir).Languages["Svenska"].GetFileName();
			Assert.True(File.Exists(Path.Combine(dir, "English.lng")));
			Assert.True(File.Exists(svenska));

			File.WriteAllText(Path.Combine(dir, "Test.lng"), "<language name=\"Test\" author=\"me\" version=\"9.0\"><text id=\"" + UI.STR_EXIT + "\" value=\"Leave\" /></language>");
			// A second Localizer scans the folder again, which now also holds Test.lng.
			Localizer localizer = new Localizer(dir);
			Assert.Equal("Выход", localizer.Languages["Svenska"].TryGetText(UI.STR_EXIT, out string text) ? text : null);
			Assert.Equal("В панели задач", localizer.Languages["Svenska"].TryGetText(UI.STR_TASKBAR, out text) ? text : null);
			Assert.Equal("Выбранный элемент плейлиста будет удален. Продолжить?", localizer.Languages["Svenska"].TryGetText(UI.STR_ANSWER_DELETE, out text) ? text : null);
			localizer.Language = "Test";
			Assert.Equal("Leave", localizer.GetString(UI.STR_EXIT));
			// The version attribute "9.0" comes back as Version(9, 0).
			Assert.Equal(new Version(9, 0), localizer.Languages["Test"].GetVersion());
		}

		[Fact]
		public void PropsValuesAreKeptByANewProps()
		{
			using (Form form = new Form { Name = "PropsTest" })
			{
				Props props = new Props(form);
				props.Write("volume", 42);
				props.Write("ids", new Guid[] { Guid.Empty, new Guid("0f8fad5b-d9cb-469f-a165-70867728950e") });
				props.Save();

				// A new Props for the same form reads what Save stored, and a key never written
				// reads as null.
				Props again = new Props(form);
				Assert.Equal(42, again.Read("volume"));
				Assert.Equal(new Guid("0f8fad5b-d9cb-469f-a165-70867728950e"), ((Guid[])again.Read("ids"))[1]);
				Assert.Null(again.Read("missing"));
			}
		}

		[Fact]
		public void FormBoundsWrittenAreReadBackInOrder()
		{
			using (Form form = new Form { Name = "PosTest" })
			{
				// The array holds x, y, width, height and state, the order in which Read hands
				// them back.
				FormPos.Write(form, new int[] { 10, 20, 300, 400, 2 });
				int x = 0, y = 0, w = 0, h = 0, state = 0;
				Assert.True(FormPos.Read(form, ref x, ref y, ref w, ref h, ref state));
				Assert.Equal(new[] { 10, 20, 300, 400, 2 }, new[] { x, y, w, h, state });
			}
		}
	}
}
