/*
 * Opens each dialog through the panel or form call that shows it and answers it from a handler set
 * up beforehand with TestEnvironment.WhenShown. It then checks the favorites, the channel list and
 * the conditions that result. The constructor gives every test an empty primary favorites list,
 * disabled audio conditions and an open main window in audio mode, and Dispose closes that window.
 * AddFavoriteGroup is the shared first step for tests that need a group to add into.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using RALRATRO.Core;
using RALRATRO.Core.Controls;
using RALRATRO.Core.Localize;
using RALRATRO.Core.Playlist;
using Xunit;
using Action = RALRATRO.Core.Action;

namespace RALRATRO.Tests
{
	/// <summary>The dialogs, opened as the program opens them and answered through their controls.</summary>
	public class DialogTests : IDisposable
	{
		private readonly RALRATRO.Core.Module module = TestEnvironment.NewModule();
		private readonly MainForm form;
		private readonly PlaylistPanel panel;

		public DialogTests()
		{
			// Emptied so that the Single lookups by name or flag below find only what the test
			// itself adds.
			module.GetFavorites().GetPrimaryItems().Clear();
			// Starts with no active conditions, so the list holds every audio channel until the
			// bitrate test turns them on.
			module.Extensions.GetConditions(PlayerMode.Audio).DisableConditions();
			module.Mode = PlayerMode.Audio;
			form = TestEnvironment.OpenMainForm(module, PlayerMode.Audio);
			panel = TestEnvironment.Field<PlaylistPanel>(form, "audioControl");
		}

		public void Dispose()
		{
			form.Close();
			form.Dispose();
		}

		/// <summary>
		/// Runs the owner's Action with the given field name as a click, with the owner as the
		/// sender.
		/// </summary>
		private static void Click(object owner, string action)
		{
			TestEnvironment.Field<Action>(owner, action).OnClick(owner, EventArgs.Empty);
		}

		/// <summary>
		/// Adds a favorites group through the input dialog and returns it. The favorites view and
		/// the root selection are set first so AddGroup places the group directly under the root.
		/// The Single lookup throws if no item, or more than one, has that name.
		/// </summary>
		private MediaItem AddFavoriteGroup(string name)
		{
			panel.Favorites = true;
			panel.UpdatePlaylist();
			panel.CategoryTree.SelectedNode = panel.CategoryTree.Nodes[0];
			TestEnvironment.WhenShown<RALRATRO.InputDialog>(d =>
			{
				d.InputTextBox.Text = name;
				d.OkAction.OnClick(d, EventArgs.Empty);
			});
			panel.AddGroup();
			return module.GetFavorites().GetPrimaryItems().Single(i => i.Name == name);
		}

		[Fact]
		public void InputDialogAddsAFavoritesGroup()
		{
			MediaItem group = AddFavoriteGroup("Evening");
			Assert.Equal(Flag.Group, group.Flag);
			Assert.Contains(panel.CategoryTree.Nodes[0].Nodes.Cast<TreeNode>(), n => n.Tag == group);
		}

		[Fact]
		public void StationDialogRefusesAnEmptyAddressThenAddsTheStation()
		{
			MediaItem group = AddFavoriteGroup("Night");
			panel.CategoryTree.SelectedNode = panel.CategoryTree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Tag == group);
			string refused = null;
			TestEnvironment.WhenShown<StreamSettingsDialog>(d =>
			{
				d.InputTextBox.Text = "Night FM";
				// The first OK has a name but no address, so it must be refused: the message text
				// is captured and the dialog stays visible.
				TestEnvironment.AnswerMessageBox(text => refused = text);
				d.OkAction.OnClick(d, EventArgs.Empty);
				Assert.True(d.Visible);
				// The address goes into the field named tbName, while the text typed above becomes
				// the station's name.
				TestEnvironment.Field<KryptonTextBox>(d, "tbName").Text = "http://radio.example.org/night.mp3";
				d.OkAction.OnClick(d, EventArgs.Empty);
			});
			panel.AddElement();
			Assert.Equal(Localizer.Instance.GetString(UI.STR_ENTER_NAME_URL), refused);
			MediaItem station = module.GetFavorites().GetPrimaryItems().Single(i => i.Name == "Night FM");
			Assert.Equal("http://radio.example.org/night.mp3", station.GetUrl());
			Assert.Equal(group.GetId(), station.GetSourceId());
			Assert.Contains(panel.PlaylistListView.Items.Cast<ListViewItem>(), i => i.Tag == station);
		}

		[Fact]
		public void GroupPickerPutsAChannelIntoTheChosenGroup()
		{
			MediaItem group = AddFavoriteGroup("Chosen");
			// Switches back to the channel library so that the first row is a library channel, not
			// the new group.
			panel.Favorites = false;
			panel.UpdatePlaylist();
			ListViewItem channel = panel.PlaylistListView.Items[0];
			channel.Selected = true;
			TestEnvironment.WhenShown<SelectGroupDialog>(d =>
			{
				TreeView tree = TestEnvironment.Field<TreeView>(d, "groupTree");
				tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Chosen");
				Click(d, "okAction");
			});
			Click(panel, "actionAudioAddToFavorites");
			// Only one element can exist here: the constructor emptied the favorites and the test
			// added only a group.
			MediaItem added = module.GetFavorites().GetPrimaryItems().Single(i => i.Flag == Flag.Element);
			Assert.Equal(((MediaItem)channel.Tag).Name, added.Name);
			Assert.Equal(group.GetId(), added.GetSourceId());
		}

		[Fact]
		public void SearchDialogSelectsTheStationFound()
		{
			TestEnvironment.WhenShown<SearchDialog>(d =>
			{
				d.SearchBox.Text = "relax";
				// Typing narrows the matches to exactly one, which OK then selects in the panel's
				// list.
				Assert.Single(TestEnvironment.Field<KryptonListBox>(d, "listMatches").Items);
				Click(d, "actionOk");
			});
			panel.Find();
			Assert.Equal("Relax Bay", ((MediaItem)panel.PlaylistListView.SelectedItems[0].Tag).Name);
		}

		[Fact]
		public void AboutDialogShowsTheChannelCounts()
		{
			using (AboutDialog about = (AboutDialog)Activator.CreateInstance(form.GetTypeAbout(), module))
			{
				about.Show();
				DetailsListView rows = TestEnvironment.Field<DetailsListView>(TestEnvironment.Field<ControlAbout>(about, "aboutControl"), "lvInfo");
				string[] values = rows.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
				// 7, 4 and 11 are the audio, video and total counts that PlaylistTests asserts
				// through GetMediaCount, and at least one row's value must be a link subitem.
				Assert.Contains("7", values);
				Assert.Contains("4", values);
				Assert.Contains("11", values);
				Assert.Contains(rows.Items.Cast<ListViewItem>(), i => i.SubItems[1] is VistaListView.UrlListViewSubItem);
				about.Close();
			}
		}

		[Fact]
		public void BitrateDialogRefusesBadValuesThenFiltersTheChannels()
		{
			string refused = null;
			TestEnvironment.WhenShown<BitrateDialog>(d =>
			{
				// The second condition with a non-numeric value is refused with the
				// invalid-parameters text, and the same handler then retries with 150.
				TestEnvironment.Field<KryptonComboBox>(d, "conditionBox").SelectedIndex = 1;
				TestEnvironment.Field<KryptonTextBox>(d, "firstBox").Text = "fast";
				TestEnvironment.AnswerMessageBox(text => refused = text);
				Click(d, "okAction");
				TestEnvironment.Field<KryptonTextBox>(d, "firstBox").Text = "150";
				Click(d, "okAction");
			});
			form.ShowBitrateDialog();
			Assert.Equal(Localizer.Instance.GetString(UI.STR_INVALID_PARAMS), refused);
			// Accepting turns the audio conditions on, and only the channels at 192, 256 and 320
			// remain; they are compared in ascending order.
			Assert.True(module.Extensions.GetConditions(PlayerMode.Audio).Enabled);
			Assert.Equal(new[] { 192, 256, 320 }, panel.PlaylistListView.Items.Cast<ListViewItem>().Select(i => ((MediaItem)i.Tag).GetBitrate()).OrderBy(b => b).ToArray());
		}
	}
}
