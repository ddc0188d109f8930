/*
 * Checks the program's start and the main window's own jobs: the single-instance hand-over, size,
 * place and mode surviving a restart, always-on-top, the tray icon, the grouping menu, loading a
 * newer channel list and sending a broken-channel report. Each test builds its own Module through
 * TestEnvironment and closes its window. A restart is simulated by closing the form and building a
 * new Module, which must read back what the first one left.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RALRATRO.Core;
using RALRATRO.Core.Options;
using Xunit;
using Action = RALRATRO.Core.Action;

namespace RALRATRO.Tests
{
	/// <summary>The start and the main window's own jobs.</summary>
	public class MainWindowTests
	{
		private static void Click(object owner, string action)
		{
			TestEnvironment.Field<Action>(owner, action).OnClick(owner, EventArgs.Empty);
		}

		[Fact]
		public void TheStartShowsTheMainWindowWithBothPanelsAndHandsASecondStartOver()
		{
			TestEnvironment.Prepare();
			int handedOver = 0;
			// The third argument counts hand-overs. With multiple instances disallowed, a second
			// start must reach this first module instead of opening its own window.
			RALRATRO.Core.Module first = new RALRATRO.Core.Module(new string[0], typeof(MainForm), delegate { handedOver++; });
			first.Preferences.OptionsGeneral.AllowMultipleInstances = false;
			bool shown = false;
			TestEnvironment.WhenShown<MainForm>(main =>
			{
				shown = true;
				Assert.NotNull(TestEnvironment.Field<PlaylistPanel>(main, "audioControl"));
				Assert.NotNull(TestEnvironment.Field<PlaylistPanel2>(main, "mediaControl"));
				RALRATRO.Core.Module second = TestEnvironment.NewModule();
				// Started while the first window is open; the pump gives the hand-over time to
				// arrive before the test checks that no window is owned by second.
				second.Execute();
				TestEnvironment.Pump(500);
				Assert.DoesNotContain(Application.OpenForms.OfType<MainForm>(), f => TestEnvironment.Field<RALRATRO.Core.Module>(f, "module") == second);
				// Closing the window ends the run started by first.Execute, so the asserts below
				// see its result, including the settings file.
				main.Close();
			});
			first.Execute();
			Assert.True(shown);
			Assert.Equal(1, handedOver);
			Assert.True(File.Exists(Paths.GetSettingsFile()));
		}

		[Fact]
		public void BoundsAndModeComeBackAfterARestart()
		{
			RALRATRO.Core.Module module = TestEnvironment.NewModule();
			MainForm form = TestEnvironment.OpenMainForm(module, PlayerMode.Audio);
			form.Bounds = new Rectangle(40, 30, 700, 500);
			Click(form, "videoAction");
			Assert.Equal(PlayerMode.Video, module.Mode);
			form.Close();

			RALRATRO.Core.Module again = TestEnvironment.NewModule();
			// Built and shown by hand, with the module's mode applied before Show, so size,
			// location and mode come only from what the closed form left behind.
			MainForm restored = new MainForm(again);
			restored.Initialize();
			restored.SetMode(again.Mode);
			restored.Show();
			Assert.Equal(PlayerMode.Video, again.Mode);
			Assert.Equal(new Size(700, 500), restored.Size);
			Assert.Equal(new Point(40, 30), restored.Location);
			restored.Close();
		}

		[Fact]
		public void AlwaysOnTopPutsTheWindowOnTopThroughTheTimer()
		{
			MainForm form = TestEnvironment.OpenMainForm(TestEnvironment.NewModule(), PlayerMode.Audio);
			Click(form, "alwaysTopAction");
			// TopMost is set through a timer, so messages are pumped for 1.5 seconds before the
			// check, while turning it off is checked right away.
			TestEnvironment.Pump(1500);
			Assert.True(form.TopMost);
			Click(form, "alwaysTopAction");
			Assert.False(form.TopMost);
			form.Close();
		}

		[Fact]
		public void TrayIconShowsInTheNotificationAreaAndItsMenuHidesAndRestoresTheWindow()
		{
			RALRATRO.Core.Module module = TestEnvironment.NewModule();
			module.Preferences.OptionsView.Displaying = Displaying.NotificationArea;
			MainForm form = TestEnvironment.OpenMainForm(module, PlayerMode.Audio);
			NotifyIcon tray = TestEnvironment.Field<NotifyIcon>(form, "trayIcon");
			Assert.True(tray.Visible);
			ToolStripItem showHide = tray.ContextMenuStrip.Items["TSMI_ShowHide"];
			showHide.PerformClick();
			Assert.False(form.Visible);
			showHide.PerformClick();
			Assert.True(form.Visible);
			form.Close();
		}

		[Fact]
		public void GroupingMenuRegroupsTheChannelList()
		{
			RALRATRO.Core.Module module = TestEnvironment.NewModule();
			MainForm form = TestEnvironment.OpenMainForm(module, PlayerMode.Audio);
			ToolStripMenuItem grouping = TestEnvironment.Field<ToolStripMenuItem>(form, "groupingMenuItem");
			// The drop-down is opened once before its items are counted. There must be one item
			// per Grouping value, and items are picked by casting a Grouping to an index, so their
			// order must follow the enum.
			grouping.ShowDropDown();
			grouping.HideDropDown();
			Assert.Equal(Enum.GetValues(typeof(Grouping)).Length, grouping.DropDownItems.Count);
			grouping.DropDownItems[(int)Grouping.Category].PerformClick();
			Assert.Equal(Grouping.Category, module.Preferences.OptionsView.GroupingAudio);
			PlaylistPanel panel = TestEnvironment.Field<PlaylistPanel>(form, "audioControl");
			// Grouped by category, the audio channels give 7 child nodes under the root, as in
			// PlaylistTests.
			Assert.Equal(7, panel.CategoryTree.Nodes[0].Nodes.Count);

			// A category chosen under its country has no node once the list is grouped by country
			// alone: the root is chosen, not the country.
			grouping.DropDownItems[(int)Grouping.CountryCategory].PerformClick();
			panel.CategoryTree.SelectedNode = panel.CategoryTree.Nodes[0].Nodes[0].Nodes[0];
			// Two clicks switch to favorites and back, and the selected category at level 2 (root,
			// country, category) must survive the round trip.
			Click(panel, "actionAudioFavorites");
			Click(panel, "actionAudioFavorites");
			Assert.Equal(2, panel.CategoryTree.SelectedNode.Level);
			grouping.DropDownItems[(int)Grouping.Country].PerformClick();
			Assert.Same(panel.CategoryTree.Nodes[0], panel.CategoryTree.SelectedNode);
			form.Close();
		}

		[Fact]
		public void CheckForUpdatesLoadsANewerChannelList()
		{
			RALRATRO.Core.Module module = TestEnvironment.NewModule();
			// Next(20000) gives 0 to 19999, so the port lies between 20000 and 39999.
			int port = 20000 + new Random().Next(20000);
			string list = File.ReadAllText(Path.Combine(TestEnvironment.Folder, "Channels.xml")).Replace("Rock Wave", "Rock Wave Two").Replace("=\"1.0.0.0\"", "=\"2.0.0.0\"");
			using (HttpListener server = new HttpListener())
			{
				server.Prefixes.Add("http://127.0.0.1:" + port + "/");
				server.Start();
				ThreadPool.QueueUserWorkItem(delegate
				{
					// Answers two requests: a path ending in version gets the two version lines,
					// and any other path gets the altered list.
					for (int i = 0; i < 2; i++)
					{
						HttpListenerContext context = server.GetContext();
						byte[] body = Encoding.UTF8.GetBytes(context.Request.Url.AbsolutePath.EndsWith("version") ? "1.0.0.0\n2.0.0.0\n" : list);
						context.Response.OutputStream.Write(body, 0, body.Length);
						context.Response.Close();
					}
				});
				module.Settings.UrlUpdate = "http://127.0.0.1:" + port + "/";
				module.Preferences.OptionsGeneral.CheckNewPlaylist = true;
				module.Preferences.OptionsGeneral.AutoLoadPlaylist = true;
				// With checking and auto-loading on, opening the window is enough to fetch and
				// load the newer list.
				MainForm form = TestEnvironment.OpenMainForm(module, PlayerMode.Audio);
				Assert.Contains(module.GetLibrary().GetPrimaryItems(), i => i.Name == "Rock Wave Two");
				Assert.Equal(new Version(2, 0, 0, 0), module.GetLibrary().GetVersion());
				form.Close();
			}
			// Puts back the unaltered Channels.xml from the base directory, since other tests
			// count the channels of the original list.
			File.WriteAllText(Path.Combine(TestEnvironment.Folder, "Channels.xml"), File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Channels.xml")));
		}

		[Fact]
		public void BrokenChannelReportReachesTheStatisticsAddress()
		{
			int port = 20000 + new Random().Next(20000);
			RALRATRO.Core.Module module = TestEnvironment.NewModule();
			module.Settings.UrlStats = "http://127.0.0.1:" + port + "/report";
			// Saved and then reloaded by a new module, so the statistics address reaches the
			// window through the stored settings.
			module.Save();
			module = TestEnvironment.NewModule();
			using (HttpListener server = new HttpListener())
			{
				server.Prefixes.Add("http://127.0.0.1:" + port + "/");
				server.Start();
				MainForm form = TestEnvironment.OpenMainForm(module, PlayerMode.Audio);
				PlaylistPanel panel = TestEnvironment.Field<PlaylistPanel>(form, "audioControl");
				panel.PlaylistListView.Items[0].Selected = true;
				TestEnvironment.AnswerMessageBox(text => { });
				Click(panel, "actionAudioBrokenChannel");
				IAsyncResult pending = server.BeginGetContext(null, null);
				bool arrived = pending.AsyncWaitHandle.WaitOne(10000);
				// The address is cleared and saved before any assert, so a failed check does not
				// leave it in the stored settings for later tests.
				module.Settings.UrlStats = null;
				module.Save();
				form.Close();
				Assert.True(arrived);
				HttpListenerContext context = server.EndGetContext(pending);
				Assert.Equal("/report", context.Request.Url.AbsolutePath);
				// The report must arrive at the configured path with a non-empty body.
				Assert.NotEqual(string.Empty, new StreamReader(context.Request.InputStream).ReadToEnd());
				context.Response.Close();
			}
		}
	}
}
