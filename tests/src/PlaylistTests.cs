/*
 * Checks the channel library and the favorites without the main window, rendering into stand-alone
 * TreeView and ListView controls. The expected numbers come from the test channel list: 7 audio
 * channels from 4 countries in 7 categories, and 4 video channels. Favorites changes are checked
 * by building another Module, which reads back what was saved. Find is driven through a
 * FindDialogDelegate that wires a TextBox to the library's own handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RALRATRO.Core;
using RALRATRO.Core.Options;
using RALRATRO.Core.Player;
using RALRATRO.Core.Playlist;
using Xunit;

namespace RALRATRO.Tests
{
	public class PlaylistTests
	{
		private readonly RALRATRO.Core.Module module = TestEnvironment.NewModule();

		/// <summary>
		/// The texts of the given nodes, in tree order.
		/// </summary>
		private static List<string> Texts(TreeNodeCollection nodes)
		{
			return nodes.Cast<TreeNode>().Select(n => n.Text).ToList();
		}

		[Fact]
		public void ChannelListLoadsAndGroupsByEachGrouping()
		{
			PlaylistManager library = module.GetLibrary();
			Assert.Equal(7, module.GetMediaCount(PlayerMode.Audio));
			Assert.Equal(4, module.GetMediaCount(PlayerMode.Video));
			// PlayerMode.None counts both kinds: 7 + 4 = 11.
			Assert.Equal(11, module.GetMediaCount(PlayerMode.None));
			using (TreeView tree = new TreeView())
			{
				module.Preferences.OptionsView.GroupingAudio = Grouping.None;
				library.RenderTreeNode(tree, MediaItem.Root);
				Assert.Empty(tree.Nodes[0].Nodes);

				// Countries of the audio channels: USA, Germany, Russia, UK.
				module.Preferences.OptionsView.GroupingAudio = Grouping.Country;
				library.RenderTreeNode(tree, MediaItem.Root);
				Assert.Equal(4, tree.Nodes[0].Nodes.Count);
				// Country grouping gives 4 leaf nodes, one per country.
				Assert.All(tree.Nodes[0].Nodes.Cast<TreeNode>(), n => Assert.Empty(n.Nodes));

				module.Preferences.OptionsView.GroupingAudio = Grouping.Category;
				library.RenderTreeNode(tree, MediaItem.Root);
				Assert.Equal(7, tree.Nodes[0].Nodes.Count);

				// Russia holds Disco and Radio; the UK holds Retro and Relax.
				module.Preferences.OptionsView.GroupingAudio = Grouping.CountryCategory;
				library.RenderTreeNode(tree, MediaItem.Root);
				// Sorted from the largest: three countries hold two categories and one holds one,
				// so 2 + 2 + 2 + 1 = 7, the same 7 categories as above, and no category sits under
				// two countries.
				Assert.Equal(new[] { 2, 2, 2, 1 }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Nodes.Count).OrderByDescending(c => c).ToArray());

				module.Preferences.OptionsView.GroupingAudio = Grouping.CategoryCountry;
				library.RenderTreeNode(tree, MediaItem.Root);
				// Grouped by category and then country, each category node holds exactly one
				// country.
				Assert.All(tree.Nodes[0].Nodes.Cast<TreeNode>(), n => Assert.Single(n.Nodes));

				// Video: channels are leaves under their groups, or flat when groups are hidden.
				module.Preferences.OptionsView.GroupingVideo = Grouping.Country;
				module.Preferences.OptionsView.ShowGroupsVideo = true;
				// Video uses LoadTreeNode; with groups shown, each of the 4 country nodes has a
				// channel as its first child.
				library.LoadTreeNode(tree, MediaItem.Root);
				Assert.Equal(4, tree.Nodes[0].Nodes.Count);
				Assert.All(tree.Nodes[0].Nodes.Cast<TreeNode>(), n => Assert.Equal(Flag.Element, ((MediaItem)n.Nodes[0].Tag).Flag));
				module.Preferences.OptionsView.ShowGroupsVideo = false;
				library.LoadTreeNode(tree, MediaItem.Root);
				// With groups hidden, the 4 video channels are the root's children themselves.
				Assert.Equal(4, tree.Nodes[0].Nodes.Count);
				Assert.All(tree.Nodes[0].Nodes.Cast<TreeNode>(), n => Assert.Equal(Flag.Element, ((MediaItem)n.Tag).Flag));
			}
		}

		[Fact]
		public void ListShowsTheChannelsOfTheChosenGroupAndItsParent()
		{
			PlaylistManager library = module.GetLibrary();
			module.Preferences.OptionsView.GroupingAudio = Grouping.CountryCategory;
			using (TreeView tree = new TreeView())
			using (ListView list = new ListView())
			{
				library.RenderTreeNode(tree, MediaItem.Root);
				// The third argument gives the parent of the rendered item: null for the root,
				// where the list holds all 7 audio channels.
				library.RenderListItem(list, MediaItem.Root, () => null);
				Assert.Equal(7, list.Items.Count);
				// The first country holding two categories; the list for it holds its 2 channels,
				// and the list for its first category holds 1.
				TreeNode russia = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Nodes.Count == 2);
				MediaItem country = (MediaItem)russia.Tag;
				library.RenderListItem(list, country, () => MediaItem.Root);
				Assert.Equal(2, list.Items.Count);
				MediaItem category = (MediaItem)russia.Nodes[0].Tag;
				library.RenderListItem(list, category, () => country);
				Assert.Single(list.Items);
			}
		}

		[Fact]
		public void FavoritesAddEditRemoveAreSavedAndComeBack()
		{
			FavoritesPlaylist favorites = module.GetFavorites();
			module.Mode = PlayerMode.Audio;
			favorites.GetPrimaryItems().Clear();
			MediaItem group;
			// Each callback fills in its values by reference and returns true to accept them.
			Assert.True(favorites.TryAddGroup(favorites.GetPrimaryItems(), (string c, string d, ref string value, ValueInputEventHandler v) => { value = "Mine"; return true; }, MediaItem.Root, out group));
			MediaItem station;
			Assert.True(favorites.TryAddElement(favorites.GetPrimaryItems(),
				(string c, string t, ref string name, ref string url, ref string desc, ref int type, bool user, ref string web, ref string bitrate, ValueInputEventHandler2 input) =>
				{
					// The add callback is called with user set to true.
					Assert.True(user);
					// The bitrate is passed as the text 160 and read back below as the number 160.
					name = "Home Radio"; url = "http://radio.example.org/home.mp3"; type = (int)TypePlayer.VLC; bitrate = "160";
					return true;
				}, group, out station));
			Assert.Equal(group.GetId(), station.GetSourceId());
			// ApplyElement edits the existing station through the same kind of callback.
			Assert.True(favorites.ApplyElement(
				(string c, string t, ref string name, ref string url, ref string desc, ref int type, bool user, ref string web, ref string bitrate, ValueInputEventHandler2 input) =>
				{
					name = "Home Radio 2"; url = "http://radio.example.org/home2.mp3"; desc = "me"; web = "http://example.org/";
					return true;
				}, station));

			// A Module built directly, with a null third argument, loads the favorites saved by
			// the calls above.
			FavoritesPlaylist loaded = new RALRATRO.Core.Module(new string[0], typeof(MainForm), null).GetFavorites();
			MediaItem back = loaded.GetPrimaryItems().Single(i => i.Flag == Flag.Element);
			Assert.Equal("Home Radio 2", back.Name);
			Assert.Equal("http://radio.example.org/home2.mp3", back.GetUrl());
			Assert.Equal(TypePlayer.VLC, back.GetPlayerType());
			Assert.Equal(160, back.GetBitrate());
			Assert.True(back.GetIsEnabled());
			Assert.Equal(group.GetId(), back.GetSourceId());

			// Removing the group takes its station with it, in the file too.
			Assert.True(loaded.ContainsElement(loaded.GetPrimaryItems(), loaded.GetPrimaryItems().Single(i => i.Flag == Flag.Group)));
			Assert.Empty(new RALRATRO.Core.Module(new string[0], typeof(MainForm), null).GetFavorites().GetPrimaryItems());
		}

		[Fact]
		public void RemovingTheFavoritesRootRemovesNothing()
		{
			FavoritesPlaylist favorites = module.GetFavorites();
			favorites.GetPrimaryItems().Clear();
			MediaItem group;
			favorites.TryAddGroup(favorites.GetPrimaryItems(), (string c, string d, ref string value, ValueInputEventHandler v) => { value = "Kept"; return true; }, MediaItem.Root, out group);
			// Given the root, ContainsElement returns false and the one group stays.
			Assert.False(favorites.ContainsElement(favorites.GetPrimaryItems(), MediaItem.Root));
			Assert.Single(favorites.GetPrimaryItems());
		}

		[Fact]
		public void TheGroupPickerOffersGroupsOnly()
		{
			FavoritesPlaylist favorites = module.GetFavorites();
			favorites.GetPrimaryItems().Clear();
			MediaItem group, station;
			favorites.TryAddGroup(favorites.GetPrimaryItems(), (string c, string d, ref string value, ValueInputEventHandler v) => { value = "G"; return true; }, MediaItem.Root, out group);
			favorites.TryAddElement(favorites.GetPrimaryItems(),
				(string c, string t, ref string name, ref string url, ref string desc, ref int type, bool user, ref string web, ref string bitrate, ValueInputEventHandler2 input) => { name = "S"; url = "http://x.example/"; return true; }, MediaItem.Root, out station);
			using (TreeView tree = new TreeView())
			{
				favorites.FillFavoritesTree(tree, favorites.GetPrimaryItems());
				Assert.Equal(new[] { "G" }, Texts(tree.Nodes[0].Nodes));
			}
		}

		[Fact]
		public void FindListsTheMatchesOfTheModeAsTheTextChanges()
		{
			module.Mode = PlayerMode.Audio;
			List<string> found = new List<string>();
			MediaItem result;
			// The delegate adds its own clear and add actions to the ones it is given and
			// subscribes the library's handler to a TextBox, so setting the text runs a search.
			FindDialogDelegate dialog = (PlayerMode mode, EventHandler handler, ref MethodInvoker clear, ref MethodInvoker done, ref AddDelegate add, out object chosen) =>
			{
				clear += () => found.Clear();
				add += (text, item) => found.Add(((MediaItem)item).Name);
				using (TextBox box = new TextBox())
				{
					box.TextChanged += handler;
					box.Text = "re";
				}
				// Picks the library item named by the first match, in the order the matches were
				// added.
				chosen = module.GetLibrary().GetPrimaryItems().First(i => i.Name == found[0]);
				return true;
			};
			Assert.True(module.GetLibrary().ShowFindDialog(dialog, out result));
			// Typing re matches three audio channels, which are compared after sorting.
			Assert.Equal(new[] { "Radio Centre", "Relax Bay", "Retro Line" }, found.OrderBy(n => n).ToArray());
			Assert.Equal(found[0], result.Name);
		}
	}
}
