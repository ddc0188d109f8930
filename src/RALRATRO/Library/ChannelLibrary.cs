/*
 * Reads the shipped channel file into two lists and turns them into the tree, list and combo box
 * contents of the library view. Each channel's group path, built from its country and category by
 * the grouping option for its mode, drives every view. The combo box lists the first-level groups,
 * the tree nests the groups below the chosen combo item, and the audio list shows the channels of
 * the group chosen in the tree, split into list groups by the rest of their path. Group items are
 * created once per enum value and cached, so trees and combos compare them by reference.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using RALRATRO.Core;
using RALRATRO.Core.Options;
using RALRATRO.Core.Playlist;

namespace RALRATRO.Library
{
	/// <summary>
	/// The full channel list shipped with the program: audio channels in the primary list, video
	/// channels in the secondary one. Read-only; its groups come from each channel's country and
	/// category, as the grouping options of the view choose them.
	/// </summary>
	internal sealed class ChannelLibrary : PlaylistManager
	{
		/// <summary>
		/// Cache of group items keyed by boxed enum value; boxed enums compare by type and value,
		/// so each member maps to a single group item for the life of the library.
		/// </summary>
		private readonly Dictionary<Enum, MediaItem> groups = new Dictionary<Enum, MediaItem>();

		public ChannelLibrary(Module module, string path) : base(module, path)
		{
		}

		/// <summary>Reads the channel list file; a missing or broken file leaves what was read.</summary>
		internal void Load()
		{
			// The lists are cleared first, so a failure part way through leaves only the channels
			// read before it.
			GetPrimaryItems().Clear();
			GetSecondaryItems().Clear();
			try
			{
				using (XmlTextReader reader = new XmlTextReader(GetName()))
				{
					// A DTD makes the reader throw, and with no resolver nothing outside the file
					// is fetched; both cases end in the empty catch below.
					reader.DtdProcessing = DtdProcessing.Prohibit;
					reader.XmlResolver = null;
					while (reader.Read())
					{
						if (reader.NodeType != XmlNodeType.Element)
							continue;
						// Any element may carry the version attribute; a malformed value makes
						// Version throw, which ends the read.
						string version = reader.GetAttribute(VersionAttribute);
						if (version != null)
							SetVersion(new Version(version));
						// Audio and video elements hand the reader to PlaylistXmlReader, which
						// fills the matching list.
						if (reader.Name == AudioTag)
							PlaylistXmlReader.ReadItems(reader, GetPrimaryItems(), PlayerMode.Audio);
						else if (reader.Name == VideoTag)
							PlaylistXmlReader.ReadItems(reader, GetSecondaryItems(), PlayerMode.Video);
					}
				}
			}
			catch (Exception)
			{
			}
		}

		#region Groups

		private Grouping GetGrouping(PlayerMode mode)
		{
			OptionsView view = GetModule().Preferences.OptionsView;
			return mode == PlayerMode.Video ? view.GroupingVideo : view.GroupingAudio;
		}

		/// <summary>The country and category of a channel in the order the grouping nests them.</summary>
		private Enum[] GetGroupPath(MediaItem item, Grouping grouping)
		{
			Enum country = item.GetCountry();
			// Video channels are grouped by their video category, audio channels by their audio
			// category.
			Enum category = item.GetMode() == PlayerMode.Video ? (Enum)item.GetVideoCategory() : item.GetAudioCategory();
			switch (grouping)
			{
				case Grouping.Country:
					return new Enum[] { country };
				case Grouping.Category:
					return new Enum[] { category };
				case Grouping.CountryCategory:
					return new Enum[] { country, category };
				case Grouping.CategoryCountry:
					return new Enum[] { category, country };
				// Any other grouping gives an empty path, so every channel becomes a leaf of the
				// root and the combo holds only the root entry.
				default:
					return new Enum[0];
			}
		}

		/// <summary>One group item per country or category: its id is the member's Guid, its name the localized description.</summary>
		private MediaItem GetGroup(Enum value)
		{
			MediaItem group;
			if (!groups.TryGetValue(value, out group))
			{
				// Enum.GetName gives null for a value with no named member, which makes GetField
				// throw, so only named members can become groups.
				System.Reflection.FieldInfo field = value.GetType().GetField(Enum.GetName(value.GetType(), value));
				GuidAttribute guid = (GuidAttribute)Attribute.GetCustomAttribute(field, typeof(GuidAttribute));
				// Without a GuidAttribute the id is random: it differs between runs but stays
				// fixed while the cache holds the group.
				group = new MediaItem(guid == null ? Guid.NewGuid() : guid.Value, Flag.Group);
				group.Name = new EnumDescriptionWrapper(value).GetDescription();
				group.SetTag(value);
				groups.Add(value, group);
			}
			return group;
		}

		/// <summary>
		/// Whether a channel with that group path belongs under the group chosen in the tree; a
		/// group at the second level holds only the channels of its parent group too.
		/// </summary>
		private static bool IsInGroup(Enum[] path, MediaItem group, MediaItem parent)
		{
			// A missing, non-group or untagged selection, such as the root, accepts every channel.
			if (group == null || group.Flag != Flag.Group || group.GetTag() == null)
				return true;
			int index = Array.IndexOf(path, group.GetTag());
			if (index < 0)
				return false;
			// Example with path {A, B}: group B at index 1 passes only when the parent is A at
			// index 0, while group A at index 0 passes whatever the parent.
			if (index > 0 && parent != null && parent.GetTag() != null)
				return Array.IndexOf(path, parent.GetTag()) == index - 1;
			return true;
		}

		private List<MediaItem> GetVisibleItems(List<MediaItem> items)
		{
			Extensions extensions = GetModule().Extensions;
			// FindAll returns a new list, so sorting never reorders the stored channels; with no
			// extensions every channel is visible.
			List<MediaItem> visible = items.FindAll(el => extensions == null || extensions.IsAllowedFor(el));
			visible.Sort(MediaItemComparer.Instance);
			return visible;
		}

		/// <summary>The group nodes below a node, one level a step, with the channels as leaves when asked.</summary>
		private void AddGroupNodes(TreeNodeCollection nodes, List<MediaItem> items, Grouping grouping, int level, bool addChannels, bool showGroups)
		{
			List<MediaItem> children = new List<MediaItem>();
			Dictionary<MediaItem, List<MediaItem>> members = new Dictionary<MediaItem, List<MediaItem>>();
			foreach (MediaItem item in items)
			{
				Enum[] path = GetGroupPath(item, grouping);
				// Under one grouping every path has the same length, so a level holds either only
				// leaves or only groups; with Country at level 1, every item becomes a channel
				// node when channels are asked for.
				if (level >= path.Length)
				{
					if (addChannels)
						nodes.Add(CreateChannelNode(item));
					continue;
				}
				MediaItem group = GetGroup(path[level]);
				if (!members.ContainsKey(group))
				{
					members.Add(group, new List<MediaItem>());
					// children keeps each group once, in first-seen order, until the sort below.
					children.Add(group);
				}
				members[group].Add(item);
			}
			children.Sort(MediaItemComparer.Instance);
			foreach (MediaItem group in children)
			{
				// Without shown groups, the recursion adds the channels straight into the same
				// node collection, still ordered by group.
				if (!showGroups)
				{
					AddGroupNodes(nodes, members[group], grouping, level + 1, addChannels, false);
					continue;
				}
				TreeNode node = new TreeNode(group.Name);
				node.Tag = group;
				node.ImageIndex = node.SelectedImageIndex = SystemImages.Image_Group_Open;
				nodes.Add(node);
				AddGroupNodes(node.Nodes, members[group], grouping, level + 1, addChannels, true);
			}
		}

		private TreeNode CreateChannelNode(MediaItem item)
		{
			TreeNode node = new TreeNode(GetDisplayName(item));
			node.Tag = item;
			node.ImageIndex = node.SelectedImageIndex = SystemImages.Image_VideoFile;
			return node;
		}

		/// <summary>The channels shown under a combo item: all of them, or those of one top-level group.</summary>
		private List<MediaItem> GetItemsOf(List<MediaItem> items, MediaItem comboItem, Grouping grouping)
		{
			List<MediaItem> visible = GetVisibleItems(items);
			if (comboItem == null || comboItem.GetTag() == null)
				return visible;
			// Tags are compared with Equals, so a boxed enum matches its value; channels with an
			// empty path are dropped.
			return visible.FindAll(el => { Enum[] path = GetGroupPath(el, grouping); return path.Length > 0 && path[0].Equals(comboItem.GetTag()); });
		}

		private void RenderTree(TreeView treeView, MediaItem element, List<MediaItem> items, Grouping grouping, bool addChannels, bool showGroups)
		{
			try
			{
				treeView.BeginUpdate();
				treeView.Nodes.Clear();
				TreeNode root = new TreeNode(element.DisplayName());
				root.Tag = element;
				root.ImageIndex = root.SelectedImageIndex = SystemImages.Image_Group_Open;
				treeView.Nodes.Add(root);
				bool filtered = element.GetTag() != null;
				// A filtered root already stands for the first path level, so the groups start one
				// level down.
				AddGroupNodes(root.Nodes, GetItemsOf(items, element, grouping), grouping, filtered ? 1 : 0, addChannels, showGroups);
				root.Expand();
			}
			finally
			{
				treeView.EndUpdate();
			}
		}

		private void FillCombo(ComboBox.ObjectCollection destination, List<MediaItem> items, Grouping grouping)
		{
			destination.Clear();
			List<MediaItem> tops = new List<MediaItem>();
			foreach (MediaItem item in GetVisibleItems(items))
			{
				Enum[] path = GetGroupPath(item, grouping);
				// Contains compares references, which works because GetGroup returns the cached
				// item.
				if (path.Length > 0 && !tops.Contains(GetGroup(path[0])))
					tops.Add(GetGroup(path[0]));
			}
			tops.Sort(MediaItemComparer.Instance);
			// The root entry always sits at index 0, ahead of the sorted groups.
			destination.Add(MediaItem.Root);
			destination.AddRange(tops.ToArray());
		}

		private int FindCombo(ComboBox.ObjectCollection destination, MediaItem element, Grouping grouping)
		{
			Enum[] path = GetGroupPath(element, grouping);
			// A channel without a path maps to the root entry.
			if (path.Length == 0)
				return 0;
			return PlaylistManager.IndexOfGuid(destination, GetGroup(path[0]).GetId());
		}

		#endregion

		#region PlaylistManager

		/// <summary>
		/// This override and the other editing overrides below refuse every edit: add calls return
		/// false with a null result, and the library claims to contain nothing.
		/// </summary>
		internal override bool TryAddElement(List<MediaItem> list, AddElementDelegate addDelegate, MediaItem selected, out MediaItem added)
		{
			added = null;
			return false;
		}

		internal override bool TryAddGroup(List<MediaItem> list, AddGroupDelegate addDelegate, MediaItem selected, out MediaItem added)
		{
			added = null;
			return false;
		}

		internal override bool ApplyElement(AddElementDelegate addDelegate, MediaItem element)
		{
			return false;
		}

		internal override bool ApplyGroup(AddGroupDelegate addDelegate, MediaItem element)
		{
			return false;
		}

		internal override bool ContainsElement(List<MediaItem> list, MediaItem element)
		{
			return false;
		}

		/// <summary>
		/// Nothing is written, because the library's contents never change.
		/// </summary>
		internal override void Refresh()
		{
		}

		internal override void RenderTreeNode(TreeView treeView, MediaItem element)
		{
			// The audio tree holds groups only; its channels appear in the list through
			// RenderListItem.
			RenderTree(treeView, element, GetPrimaryItems(), GetGrouping(PlayerMode.Audio), false, true);
		}

		internal override void LoadTreeNode(TreeView treeView, MediaItem element)
		{
			// The video tree carries the channels as leaves, and ShowGroupsVideo decides whether
			// group nodes appear or the channels lie flat under the root.
			RenderTree(treeView, element, GetSecondaryItems(), GetGrouping(PlayerMode.Video), true, GetModule().Preferences.OptionsView.ShowGroupsVideo);
		}

		/// <summary>The audio channels of the chosen group; a group at the second level counts only those in its parent too.</summary>
		internal override void RenderListItem(ListView listView, MediaItem element, CustomDelegate<MediaItem> itemDelegate)
		{
			// The delegate supplies the parent of the chosen tree group, so that a second-level
			// group counts only the channels under that parent.
			MediaItem parent = itemDelegate == null ? null : itemDelegate();
			Grouping grouping = GetGrouping(PlayerMode.Audio);
			try
			{
				listView.BeginUpdate();
				listView.Items.Clear();
				listView.Groups.Clear();
				foreach (MediaItem item in GetVisibleItems(GetPrimaryItems()))
				{
					Enum[] path = GetGroupPath(item, grouping);
					if (!IsInGroup(path, element, parent))
						continue;
					ListViewItemExt listItem = new ListViewItemExt(item.Name);
					listItem.ImageIndex = SystemImages.Image_AudioFile;
					listItem.Tag = item;
					listItem.Group = GetListGroup(listView, path, element);
					if (GetModule().Preferences.OptionsView.ShowBitrate)
						listItem.SubItems.Add(item.GetBitrate() > 0 ? item.GetBitrate() + TextResources.BitrateUnit : string.Empty);
					listView.Items.Add(listItem);
				}
			}
			finally
			{
				listView.EndUpdate();
			}
		}

		/// <summary>
		/// The list group of a channel that lies in a group below the chosen one, named by its path
		/// below it as the favorites name theirs; null for a channel of the chosen group itself.
		/// </summary>
		private ListViewGroup GetListGroup(ListView listView, Enum[] path, MediaItem element)
		{
			// Example with path {A, B}: chosen group A gives start 1 and the header B; chosen B
			// gives start 2, past the end, so no list group; the root gives start 0 and a header
			// of A, the separator, then B.
			int start = element == null || element.GetTag() == null ? 0 : Array.IndexOf(path, element.GetTag()) + 1;
			if (start >= path.Length)
				return null;
			string name = string.Join(GroupSeparator, Array.ConvertAll(path, value => GetGroup(value).Name), start, path.Length - start);
			int index = 0;
			// Headers stay sorted in current-culture order: the loop returns a match or stops at
			// the first larger header, and the new group is inserted there.
			for (; index < listView.Groups.Count; index++)
			{
				int order = string.Compare(listView.Groups[index].Header, name, StringComparison.CurrentCulture);
				if (order == 0)
					return listView.Groups[index];
				if (order > 0)
					break;
			}
			ListViewGroup listGroup = new ListViewGroup(name, HorizontalAlignment.Left);
			// The list group's tag is the deepest group item of the path.
			listGroup.Tag = GetGroup(path[path.Length - 1]);
			listView.Groups.Insert(index, listGroup);
			return listGroup;
		}

		internal override void ResetComboItems(ComboBox.ObjectCollection items)
		{
			FillCombo(items, GetPrimaryItems(), GetGrouping(PlayerMode.Audio));
		}

		internal override void LoadComboItems(ComboBox.ObjectCollection items)
		{
			FillCombo(items, GetSecondaryItems(), GetGrouping(PlayerMode.Video));
		}

		internal override int IndexOfComboItem(ComboBox.ObjectCollection items, MediaItem element)
		{
			// The audio and video combo lookups each use their own mode's grouping.
			return FindCombo(items, element, GetGrouping(PlayerMode.Audio));
		}

		internal override int FindComboIndex(ComboBox.ObjectCollection items, MediaItem element)
		{
			return FindCombo(items, element, GetGrouping(PlayerMode.Video));
		}

		/// <summary>The node of the deepest group that holds the channel.</summary>
		internal override TreeNode CreateTreeNode(TreeView treeView, MediaItem element)
		{
			if (treeView.Nodes.Count == 0)
				return null;
			TreeNode node = treeView.Nodes[0];
			// Walks down one tree level per path value; a value not found among the children, such
			// as the first one in a tree filtered to a top group, leaves the walk at the current
			// node.
			foreach (Enum value in GetGroupPath(element, GetGrouping(element.GetMode())))
			{
				MediaItem group = GetGroup(value);
				foreach (TreeNode child in node.Nodes)
				{
					// Reference comparison works because the tree node tags are the cached group
					// items.
					if (child.Tag == group)
					{
						node = child;
						break;
					}
				}
			}
			return node;
		}

		protected override List<MediaItem> BuildElementList(string text, List<MediaItem> list)
		{
			// A null list gives null rather than an empty result.
			if (list == null)
				return null;
			// Matches a case-insensitive substring of the name; an empty text keeps every visible
			// channel, and unnamed channels never match a text.
			return GetVisibleItems(list).FindAll(el => string.IsNullOrEmpty(text) || (el.Name != null && el.Name.IndexOf(text, StringComparison.InvariantCultureIgnoreCase) >= 0));
		}

		#endregion
	}
}
