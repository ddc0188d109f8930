/*
 * Drives the audio panel and the video panel inside a real main window through their actions, keys
 * and private controls. It checks what plays, what is listed and what carries over to the next
 * window. The constructor empties both favorites lists, disables audio conditions, groups audio by
 * country and video by category with groups shown, and opens the window in audio mode. Tests that
 * reopen the window assign the new one to form, so Dispose closes the latest one.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AxAXVLC;
using AxShockwaveFlashObjects;
using AxWMPLib;
using RALRATRO.Core;
using RALRATRO.Core.Controls;
using RALRATRO.Core.Localize;
using RALRATRO.Core.Options;
using RALRATRO.Core.Player;
using RALRATRO.Core.Playlist;
using Xunit;
using Action = RALRATRO.Core.Action;

namespace RALRATRO.Tests
{
	/// <summary>The audio and the video panel, in the main window, driven through their controls.</summary>
	public class PanelTests : IDisposable
	{
		private readonly RALRATRO.Core.Module module = TestEnvironment.NewModule();
		private MainForm form;

		public PanelTests()
		{
			module.GetFavorites().GetPrimaryItems().Clear();
			module.GetFavorites().GetSecondaryItems().Clear();
			module.Extensions.GetConditions(PlayerMode.Audio).DisableConditions();
			module.Preferences.OptionsView.GroupingAudio = Grouping.Country;
			module.Preferences.OptionsView.GroupingVideo = Grouping.Category;
			module.Preferences.OptionsView.ShowGroupsVideo = true;
			form = TestEnvironment.OpenMainForm(module, PlayerMode.Audio);
		}

		public void Dispose()
		{
			form.Close();
			form.Dispose();
		}

		private static void Click(object owner, string action)
		{
			TestEnvironment.Field<Action>(owner, action).OnClick(owner, EventArgs.Empty);
		}

		[Fact]
		public void AudioListIsGroupedAndEnterPlaysTheChannel()
		{
			PlaylistPanel panel = TestEnvironment.Field<PlaylistPanel>(form, "audioControl");
			Assert.Equal(4, panel.CategoryTree.Nodes[0].Nodes.Count);
			panel.CategoryTree.SelectedNode = panel.CategoryTree.Nodes[0].Nodes[0];
			int inGroup = panel.PlaylistListView.Items.Count;
			// The first country holds some but not all of the 7 audio channels, so the count lies
			// between 1 and 6.
			Assert.InRange(inGroup, 1, 6);

			ListViewItem item = panel.PlaylistListView.Items[0];
			item.Selected = true;
			// Return is delivered through the list's protected OnKeyDown, as a key press would be,
			// and plays the selected row.
			TestEnvironment.Invoke(panel.PlaylistListView, "OnKeyDown", new KeyEventArgs(Keys.Return));
			AudioPlayerManager player = TestEnvironment.Field<AudioPlayerManager>(panel, "player");
			object engine = player.GetActivePlayer();
			MediaItem channel = (MediaItem)item.Tag;
			// The URL is read back only for a Windows Media Player channel; for other engines url
			// stays null and the next check passes.
			string url = channel.GetPlayerType() == TypePlayer.WMP ? TestEnvironment.Field<AxWindowsMediaPlayer>(engine, "wmp").URL : null;
			Assert.True(url == null || url == channel.GetUrl());
			Assert.True(player.GetActivePlayer().IsPlaying);
			Assert.NotEqual(string.Empty, panel.GetStatus());
			Assert.Equal(channel.GetId(), module.GetCurrentId());

			TestEnvironment.Field<ToolStripTransparentTrackBar>(panel, "trackBarAudioVolume").Value = 20;
			// Muting must keep the volume of 20 set through the track bar.
			Click(panel, "actionAudioMute");
			Assert.Equal(20, player.GetActivePlayer().Volume);
			Assert.True(player.GetActivePlayer().Mute);
			// A play action on a playing channel leaves it not playing.
			Click(panel, "actionAudioPlay");
			Assert.False(player.GetActivePlayer().IsPlaying);
		}

		[Fact]
		public void ShortcutKeyInTheFocusedListRunsThePanelsAction()
		{
			PlaylistPanel panel = TestEnvironment.Field<PlaylistPanel>(form, "audioControl");
			panel.PlaylistListView.Items[0].Selected = true;
			panel.PlaylistListView.Focus();
			// A window message carrying Space, aimed at the focused list. PreProcessMessage
			// returning true means it was handled as a shortcut, which starts the selected
			// channel.
			Message space = Message.Create(panel.PlaylistListView.Handle, 0x0100, new IntPtr((int)Keys.Space), IntPtr.Zero);
			Assert.True(panel.PlaylistListView.PreProcessMessage(ref space));
			Assert.True(TestEnvironment.Field<AudioPlayerManager>(panel, "player").GetActivePlayer().IsPlaying);
		}

		[Fact]
		public void ShowGroupsPutsTheFullListsChannelsUnderTheirCountries()
		{
			PlaylistPanel panel = TestEnvironment.Field<PlaylistPanel>(form, "audioControl");
			module.Preferences.OptionsView.ShowGroupsAudio = true;
			panel.UpdatePlaylist();
			// Selecting a country before the root makes the move to the root a real change of
			// selection, so the list is filled for the root.
			panel.CategoryTree.SelectedNode = panel.CategoryTree.Nodes[0].Nodes[0];
			panel.CategoryTree.SelectedNode = panel.CategoryTree.Nodes[0];
			Assert.True(panel.PlaylistListView.ShowGroups);
			Assert.Equal(4, panel.PlaylistListView.Groups.Count);
			// Each of the 4 list groups holds channels of a single country, and together they hold
			// all 7.
			Assert.All(panel.PlaylistListView.Groups.Cast<ListViewGroup>(), g => Assert.Single(g.Items.Cast<ListViewItem>().Select(i => ((MediaItem)i.Tag).GetCountry()).Distinct()));
			Assert.Equal(7, panel.PlaylistListView.Groups.Cast<ListViewGroup>().Sum(g => g.Items.Count));
		}

		[Fact]
		public void VolumeAndColumnWidthComeBackInTheNextWindow()
		{
			PlaylistPanel panel = TestEnvironment.Field<PlaylistPanel>(form, "audioControl");
			TestEnvironment.Field<ToolStripTransparentTrackBar>(panel, "trackBarAudioVolume").Value = 35;
			TestEnvironment.Field<ColumnHeader>(panel, "columnHeaderAudioTitle").Width = 222;
			// After closing, a new window on a fresh Module must read both values back, the volume
			// into the player as well as into the track bar.
			form.Close();

			form = TestEnvironment.OpenMainForm(TestEnvironment.NewModule(), PlayerMode.Audio);
			panel = TestEnvironment.Field<PlaylistPanel>(form, "audioControl");
			Assert.Equal(35, TestEnvironment.Field<AudioPlayerManager>(panel, "player").Volume);
			Assert.Equal(35, TestEnvironment.Field<ToolStripTransparentTrackBar>(panel, "trackBarAudioVolume").Value);
			Assert.Equal(222, TestEnvironment.Field<ColumnHeader>(panel, "columnHeaderAudioTitle").Width);
		}

		[Fact]
		public void BitrateColumnFollowsTheOption()
		{
			PlaylistPanel panel = TestEnvironment.Field<PlaylistPanel>(form, "audioControl");
			module.Preferences.OptionsView.ShowBitrate = false;
			panel.UpdatePlaylist();
			// Without the bitrate option there is one column. With it there are two, and at least
			// one row's second subitem starts with 128.
			Assert.Single(panel.PlaylistListView.Columns);
			module.Preferences.OptionsView.ShowBitrate = true;
			panel.UpdatePlaylist();
			Assert.Equal(2, panel.PlaylistListView.Columns.Count);
			Assert.Contains(panel.PlaylistListView.Items.Cast<ListViewItem>(), i => i.SubItems.Count == 2 && i.SubItems[1].Text.StartsWith("128"));
		}

		[Fact]
		public void FavoritesStationIsEditedAndRemovedInTheAudioPanel()
		{
			PlaylistPanel panel = TestEnvironment.Field<PlaylistPanel>(form, "audioControl");
			// Switches the audio panel to favorites; selecting the root there makes the new
			// station land under it.
			Click(panel, "actionAudioFavorites");
			Assert.True(panel.Favorites);
			panel.CategoryTree.SelectedNode = panel.CategoryTree.Nodes[0];
			TestEnvironment.WhenShown<StreamSettingsDialog>(d =>
			{
				d.InputTextBox.Text = "Kitchen";
				// As in the add dialog of DialogTests, the address goes into the field named
				// tbName.
				TestEnvironment.Field<ComponentFactory.Krypton.Toolkit.KryptonTextBox>(d, "tbName").Text = "http://radio.example.org/kitchen.mp3";
				d.OkAction.OnClick(d, EventArgs.Empty);
			});
			Click(panel, "actionAudioAdd");
			ListViewItem row = panel.PlaylistListView.Items.Cast<ListViewItem>().Single(i => i.Text == "Kitchen");

			row.Selected = true;
			panel.PlaylistListView.Focus();
			// Raises the list's Enter, as focusing it would, before the edit action.
			TestEnvironment.Invoke(panel.PlaylistListView, "OnEnter", EventArgs.Empty);
			TestEnvironment.WhenShown<StreamSettingsDialog>(d =>
			{
				d.InputTextBox.Text = "Kitchen FM";
				TestEnvironment.Field<ComponentFactory.Krypton.Toolkit.KryptonTextBox>(d, "tbDescription").Text = "home";
				TestEnvironment.Field<ComponentFactory.Krypton.Toolkit.KryptonTextBox>(d, "tbUrl").Text = "http://example.org/kitchen";
				d.OkAction.OnClick(d, EventArgs.Empty);
			});
			Click(panel, "actionAudioEdit");
			Assert.Equal("Kitchen FM", row.Text);
			// A new Module reads the saved favorites, so the rename is checked in storage as well
			// as in the row.
			Assert.Equal("Kitchen FM", TestEnvironment.NewModule().GetFavorites().GetPrimaryItems().Single().Name);

			// The removal's message box is answered without reading it.
			TestEnvironment.AnswerMessageBox(text => { });
			Click(panel, "actionAudioRemove");
			Assert.Empty(panel.PlaylistListView.Items);
			Assert.Empty(TestEnvironment.NewModule().GetFavorites().GetPrimaryItems());
		}

		[Fact]
		public void AudioFavoritesRootShowsAGroupsStation()
		{
			FavoritesPlaylist favorites = module.GetFavorites();
			MediaItem group, station;
			// Each callback fills in its values by reference and returns true to accept; the
			// station is placed under the group.
			favorites.TryAddGroup(favorites.GetPrimaryItems(), (string c, string d, ref string value, ValueInputEventHandler v) => { value = "Evening"; return true; }, MediaItem.Root, out group);
			favorites.TryAddElement(favorites.GetPrimaryItems(),
				(string c, string t, ref string name, ref string url, ref string desc, ref int type, bool user, ref string web, ref string bitrate, ValueInputEventHandler2 input) => { name = "Night Jazz"; url = "http://radio.example.org/jazz.mp3"; return true; }, group, out station);
			PlaylistPanel panel = TestEnvironment.Field<PlaylistPanel>(form, "audioControl");
			Click(panel, "actionAudioFavorites");
			panel.CategoryTree.SelectedNode = panel.CategoryTree.Nodes[0];
			// With the root selected, the list shows the station even though it sits inside a
			// group.
			Assert.Contains(panel.PlaylistListView.Items.Cast<ListViewItem>(), i => i.Text == "Night Jazz");
		}

		[Fact]
		public void VideoChannelsPlayInTheHostAndFullScreenLeavesWithEscape()
		{
			form.SetMode(PlayerMode.Video);
			PlaylistPanel2 panel = TestEnvironment.Field<PlaylistPanel2>(form, "mediaControl");
			// Video grouped by category with groups shown gives 4 nodes under the root, with
			// channels one level further down.
			Assert.Equal(4, panel.PlaylistTree.Nodes[0].Nodes.Count);
			VideoPlayerManager player = TestEnvironment.Field<VideoPlayerManager>(panel, "player");
			foreach (TypePlayer type in new[] { TypePlayer.WMP, TypePlayer.VLC, TypePlayer.Shockwave })
			{
				// The first channel among the leaves under the groups that uses this engine; First
				// throws if there is none.
				TreeNode node = panel.PlaylistTree.Nodes[0].Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => ((MediaItem)n.Tag).GetPlayerType() == type);
				panel.PlaylistTree.SelectedNode = node;
				TestEnvironment.Invoke(panel.PlaylistTree, "OnKeyDown", new KeyEventArgs(Keys.Return));
				Control engine = (Control)player.GetActivePlayer();
				Assert.True(engine.Visible);
				// The active engine must be the visible control inside the panel's scriptPanel,
				// and it must be playing this channel.
				Assert.Same(TestEnvironment.Field<ComponentFactory.Krypton.Toolkit.KryptonPanel>(panel, "scriptPanel"), engine.Parent);
				Assert.True(player.GetActivePlayer().IsPlaying);
				// Contains rather than Equal, so the engine's address may hold more than the
				// channel's URL.
				Assert.Contains(((MediaItem)node.Tag).GetUrl(), UrlOf(engine));
			}

			TreeNode wmp = panel.PlaylistTree.Nodes[0].Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => ((MediaItem)n.Tag).GetPlayerType() == TypePlayer.WMP);
			player.Play(wmp.Tag);
			Click(panel, "actionFullScreen");
			Assert.True(player.FullScreen);
			// Escape goes through the panel's message filter; true means the filter consumed it,
			// and full screen must be off afterwards.
			Message escape = Message.Create(IntPtr.Zero, 0x0100, new IntPtr((int)Keys.Escape), IntPtr.Zero);
			Assert.True(panel.PreFilterMessage(ref escape));
			Assert.False(player.FullScreen);
		}

		[Fact]
		public void VideoSelectionComesBackInTheNextWindow()
		{
			form.SetMode(PlayerMode.Video);
			PlaylistPanel2 panel = TestEnvironment.Field<PlaylistPanel2>(form, "mediaControl");
			TreeNode channel = panel.PlaylistTree.Nodes[0].Nodes[1].Nodes[0];
			panel.PlaylistTree.SelectedNode = channel;
			form.Close();

			// The new window opens straight in video mode on a fresh Module and must select the
			// same channel by id.
			form = TestEnvironment.OpenMainForm(TestEnvironment.NewModule(), PlayerMode.Video);
			panel = TestEnvironment.Field<PlaylistPanel2>(form, "mediaControl");
			Assert.Equal(((MediaItem)channel.Tag).GetId(), ((MediaItem)panel.PlaylistTree.SelectedNode.Tag).GetId());
		}

		/// <summary>
		/// Reads the address from the control wrapped by the engine: the Windows Media Player URL,
		/// the VLC plugin's CurrentUrl, or otherwise the Flash movie. Any engine that is neither of
		/// the first two is read as Flash.
		/// </summary>
		private static string UrlOf(Control engine)
		{
			if (engine is AxWMPVideoControl)
				return TestEnvironment.Field<AxWindowsMediaPlayer>(engine, "vWindowsMediaPlayer").URL;
			if (engine is AxVLCVideoControl)
				return ((AXVLC.VLCPlugin)TestEnvironment.Field<object>(TestEnvironment.Field<AxVLCPlugin2>(engine, "mediaplayer"), "plugin")).CurrentUrl;
			return TestEnvironment.Field<AxShockwaveFlash>(engine, "probePlayer").Movie;
		}
	}
}
