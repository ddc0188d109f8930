/*
 * Drives the audio playlist view, which has a group tree, an owner-drawn list of items and an
 * optional group-filter combo box, and keeps the three in step. A selection in the combo
 * re-renders the tree, and a selection in the tree fills the list with that group through the
 * helper. The list starts playback on Enter or double-click. UpdatePlaylist and UpdateView rebuild
 * everything from the saved Guids and Stores, while SaveSelected and SaveSelectedItem record them.
 * The Favorites flag switches every saved slot between a favorites set and a normal set, so the
 * two views keep separate selections.
 */
namespace RALRATRO.Core.Playlist {
	using System;
	using System.IO;
	using System.Windows.Forms;
	
	using RALRATRO.Core.Controls;
	using RALRATRO.Core.Localize;
	using RALRATRO.Core.Player;
	using RALRATRO.Library;
	
	/// <summary>
	/// The combo box, the favorites flag, the playlist visibility and the active control are read
	/// through delegates on every use. Each check therefore sees the current value instead of a
	/// copy taken at construction.
	/// </summary>
	public sealed class PlaylistAudioWrapper : PlaylistWrapper {
		private AudioPlayerManager audioPlayerManager;
		private TreeView tree;
		private VistaListView listView;
		private GetComboBoxDelegate getComboBox;
		private GetBooleanDelegate getFavorites;
		private GetBooleanDelegate getPlaylistVisible;
		private GetControlDelegate getActiveControl;
		/// <summary>
		/// True while code changes the combo selection itself. ComboBox_SelectedIndexChanged then
		/// skips saving and restoring the tree selection.
		/// </summary>
		private bool selectingComboItem;
		/// <summary>
		/// Slots 0/1 hold the saved combo group id for favorites/normal mode, and slots 2/3 hold
		/// the selected list item id for favorites/normal mode.
		/// </summary>
		private Guid[] guids = new Guid[4];
		/// <summary>
		/// Slots 0/1 hold the first GetSelected(2) entry for favorites/normal mode, and slots 2/3
		/// hold the second entry.
		/// </summary>
		private StoreElement[] stores = new StoreElement[4];

		public PlaylistAudioWrapper(Module module, AudioPlayerManager playerManager, TreeView tree, VistaListView listView, GetComboBoxDelegate getComboBox, GetBooleanDelegate getFavorites, GetBooleanDelegate getPlaylistVisible, GetControlDelegate getActiveControl) {
			FModule = module;
			audioPlayerManager = playerManager;
			this.tree = tree;
			this.listView = listView;
			this.getComboBox = getComboBox;
			this.getFavorites = getFavorites;
			this.getPlaylistVisible = getPlaylistVisible;
			this.getActiveControl = getActiveControl;

			Initialize();
		}

		/// <summary>
		/// Only the tree-drawing, error, list-input and tree-mouse handlers are attached here.
		/// Tree_AfterSelect and the combo handler are attached in the finally blocks of the render
		/// methods.
		/// </summary>
		private void Initialize() {
			Tree.TreeViewNodeSorter = StringSorter.Default;
			Tree.DrawMode = TreeViewDrawMode.OwnerDrawText;
			Tree.DrawNode += new DrawTreeNodeEventHandler(Tree_DrawNode);

			audioPlayerManager.Error += new ErrorEventHandler(OnError);
			
			new ListViewOwnerDrawController(listView, this);
			listView.KeyDown += new KeyEventHandler(ListView_KeyDown);
			listView.MouseDoubleClick += new MouseEventHandler(ListView_MouseDoubleClick);

			Tree.MouseDown += new MouseEventHandler(Tree_MouseDown);

			listView.ListViewItemSorter = new ListViewSorter(listView);
		}

		private ComboBox GetComboBox() {
			return getComboBox();
		}

		protected override bool Favorites {
			get {
				return getFavorites();
			}
		}

		public Guid[] Guids {
			get {
				return guids;
			}
			// The array is replaced as a whole, and code here indexes slots 0 to 3, so a shorter
			// array makes those lookups throw.
			set {
				guids = value;
			}
		}

		private bool IsPlaylistVisible() {
			return getPlaylistVisible();
		}

		public StoreElement[] Stores {
			get {
				return stores;
			}
			// As with Guids, the methods here index slots 0 to 3 of whatever array is assigned.
			set {
				stores = value;
			}
		}

		protected override TreeView Tree {
			get {
				return tree;
			}
		}

		/// <summary>
		/// The chosen group id is saved first, so a later UpdatePlaylist can reselect it. With the
		/// tree visible, the tree is re-rendered from that group, and the list is left to the
		/// tree's handler. With the tree hidden, the group goes straight into the list and the list
		/// selection is kept by id.
		/// </summary>
		private void ComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			MediaItem item = ((ComboBox)sender).SelectedItem as MediaItem;
			if (item == null)
				return;
			Guids[Favorites ? 0 : 1] = item.GetId();
			if (IsPlaylistVisible()) {
				// Stays null when selectingComboItem is set, and the guarded SetSelected below is
				// then skipped, so no null access happens.
				StoreElement[] selected = null;
				if (!selectingComboItem)
					selected = GetSelected(2);
				try {
					// Tree_AfterSelect is detached while nodes are rebuilt, so rendering does not
					// refill the list for each node it selects. The finally block reattaches it
					// even if rendering throws.
					Tree.AfterSelect -= new TreeViewEventHandler(Tree_AfterSelect);
					GetHelper().RenderTreeNode(Tree, item);
				} finally {
					Tree.AfterSelect += new TreeViewEventHandler(Tree_AfterSelect);
				}
				if (!selectingComboItem)
					SetSelected(selected[0], selected[1]);
			} else {
				Guid selectedId = GetSelectedId();
				ShowGroup(item);
				SelectListItem(selectedId);
			}
		}

		private void ListView_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyData == Keys.Return && listView.SelectedItems.Count > 0)
				Play(listView.SelectedItems[0].Tag);
		}

		private void ListView_MouseDoubleClick(object sender, MouseEventArgs e) {
			ListViewHitTestInfo hitInfo = listView.HitTest(e.Location);
			if (hitInfo.Item != null)
				Play(hitInfo.Item.Tag);
		}

		private void Tree_AfterSelect(object sender, TreeViewEventArgs e) {
			MediaItem item = null;
			if (e.Node != null)
				item = (MediaItem)e.Node.Tag;
			if (item == null)
				return;
			Guid selectedId = GetSelectedId();
			ShowGroup(item);
			SelectListItem(selectedId);
		}

		private void Tree_DrawNode(object sender, DrawTreeNodeEventArgs e) {
			SizeLimits.DrawNode(e, false);
		}

		/// <summary>
		/// Only Flag.Element items play, and group rows are ignored. The id is stored and the list
		/// invalidated before playback, so the owner-draw code can repaint the playing row.
		/// </summary>
		private void Play(object tag) {
			MediaItem item = tag as MediaItem;
			if (item == null || item.Flag != Flag.Element)
				return;

			SetSelectedId(item.GetId());
			listView.Invalidate();
			audioPlayerManager.Play(tag);
		}

		/// <summary>
		/// Adding a favorite is refused while the favorites view is shown. It acts on the first
		/// selected list item.
		/// </summary>
		public bool AddFavorite(SelectGroupDelegate selectGroup) {
			if (Favorites)
				return false;

			MediaItem item = GetSelectedItem();
			if (item == null)
				return false;

			FavoritesPlaylist favorites = FModule.GetFavorites();
			return favorites.AddFavorite(favorites.GetPrimaryItems(), selectGroup, item);
		}

		/// <summary>
		/// Nothing happens without a selected tree node. On success the group is redrawn and the
		/// new item selected by its id.
		/// </summary>
		public void AddElement(AddElementDelegate addElement) {
			MediaItem group = null;
			TreeNode node = Tree.SelectedNode;
			if (node != null)
				group = (MediaItem)node.Tag;
			if (group == null)
				return;

			MediaItem added;
			if (GetHelper().TryAddElement(GetHelper().GetPrimaryItems(), addElement, group, out added)) {
				ShowGroup(group);
				SelectListItem(added.GetId());
			}
		}

		/// <summary>
		/// With no selected node, the new item goes to the tree root with a null parent. Image
		/// index 1 marks groups and 0 anything else. The combo gets the item only if the filter is
		/// shown, the item has an empty source id and it is a group.
		/// </summary>
		public void AddGroup(AddGroupDelegate addGroup) {
			MediaItem parent = null;
			TreeNode node = Tree.SelectedNode;
			if (node != null)
				parent = (MediaItem)node.Tag;

			MediaItem added;
			if (GetHelper().TryAddGroup(GetHelper().GetPrimaryItems(), addGroup, parent, out added)) {
				TreeNode newNode = new TreeNode(added.Name);
				newNode.Tag = added;
				newNode.ImageIndex = newNode.SelectedImageIndex = added.Flag == Flag.Group ? 1 : 0;
				if (node != null)
					node.Nodes.Add(newNode);
				else
					Tree.Nodes.Add(newNode);
				Tree.SelectedNode = newNode;
				if (FModule.Preferences.OptionsView.ShowGroupFilterAudio && added.GetSourceId() == Guid.Empty && added.Flag == Flag.Group)
					GetComboBox().Items.Add(added);
			}
		}

		/// <summary>
		/// GetParentGroup is passed as a callback, so the helper can ask for the parent of the
		/// selected tree node while rendering.
		/// </summary>
		private void ShowGroup(MediaItem group) {
			GetHelper().RenderListItem(listView, group, new CustomDelegate<MediaItem>(GetParentGroup));
			listView.SetGroupsState(VistaListView.ListViewGroupState.Collapsible);
		}

		/// <summary>
		/// The active control picks the target: the selected tree node when the tree has focus,
		/// otherwise the first selected list item. Only Element and Group items can be edited, and
		/// any other flag leaves changed false.
		/// </summary>
		public void Edit(AddElementDelegate addElement, AddGroupDelegate addGroup) {
			Control activeControl = getActiveControl();
			if (activeControl == Tree) {
				MediaItem item = null;
				TreeNode node = Tree.SelectedNode;
				if (node != null)
					item = (MediaItem)node.Tag;
				if (item == null)
					return;

				Flag flag = item.Flag;
				bool changed = false;
				switch (flag) {
				case Flag.Element:
					changed = GetHelper().ApplyElement(addElement, item);
					break;
				case Flag.Group:
					changed = GetHelper().ApplyGroup(addGroup, item);
					break;
				}
				if (changed) {
					node.Text = item.Name;

					// The list selection is read before sorting and reselected afterwards, so it
					// survives any list refresh caused by reselecting the node.
					Guid selectedId = listView.SelectedItems.Count == 0 ? Guid.Empty : ((MediaItem)listView.SelectedItems[0].Tag).GetId();
					
					Tree.Sort();
					Tree.SelectedNode = node;
					
					SelectListItem(selectedId);

					if (FModule.Preferences.OptionsView.ShowGroupFilterAudio && item.GetSourceId() == Guid.Empty && item.Flag == Flag.Group)
						PlaylistManager.SelectComboItem(GetComboBox(), item.GetId());
				}
			} else {
				MediaItem listItemData = null;
				ListViewItem listItem = null;
				if (listView.SelectedItems.Count > 0)
					listItem = listView.SelectedItems[0];
				if (listItem != null)
					listItemData = (MediaItem)listItem.Tag;
				if (listItemData == null)
					return;

				Flag listFlag = listItemData.Flag;
				bool listChanged = false;
				switch (listFlag) {
				case Flag.Element:
					listChanged = GetHelper().ApplyElement(addElement, listItemData);
					break;
				case Flag.Group:
					listChanged = GetHelper().ApplyGroup(addGroup, listItemData);
					break;
				}
				if (listChanged) {
					listItem.Text = listItemData.Name;
					// The second column shows the bitrate only when the bitrate column is on
					// and the value is positive; for 0 or less the old text stays.
					if (GetModule().Preferences.OptionsView.ShowBitrate && listItem.SubItems.Count > 1 && listItemData.GetBitrate() > 0)
						listItem.SubItems[1].Text = listItemData.GetBitrate() + TextResources.BitrateUnit;
					
					// Re-sorts the list, so the renamed row moves to its new position.
					listView.Sort();
				}
			}
		}

		private MediaItem GetSelectedItem() {
			MediaItem item = null;
			ListViewItem listItem = null;
			if (listView.SelectedItems.Count > 0)
				listItem = listView.SelectedItems[0];
			if (listItem != null)
				item = (MediaItem)listItem.Tag;
			return item;
		}

		/// <summary>
		/// Returns null when nothing is selected or the selected node is at the top level.
		/// </summary>
		private MediaItem GetParentGroup() {
			TreeNode node = Tree.SelectedNode;
			if (node != null) {
				if (node.Parent != null)
					return (MediaItem)node.Parent.Tag;
			}
			return null;
		}

		private Guid GetSelectedId() {
			if (listView.SelectedItems.Count == 0)
				return Guid.Empty;
			return ((MediaItem)listView.SelectedItems[0].Tag).GetId();
		}

		public void GoToChannelSite() {
			MediaItem item = GetSelectedItem();
			if (item == null)
				return;

			item.OpenWeb();
		}

		/// <summary>
		/// In filter mode with a combo entry other than index 0 selected, the combo first switches
		/// to the entry that IndexOfComboItem finds for the element. If none is found the method
		/// returns without selecting anything. The flag set around that switch makes the combo
		/// handler skip restoring the old tree selection.
		/// </summary>
		internal override void SelectElement(MediaItem element) {
			if (FModule.Preferences.OptionsView.ShowGroupFilterAudio) {
				if (GetComboBox().SelectedIndex != 0) {
					int index = GetHelper().IndexOfComboItem(GetComboBox().Items, element);
					if (index == -1)
						return;
					try {
						selectingComboItem = true;
						GetComboBox().SelectedIndex = index;
					} finally {
						selectingComboItem = false;
					}
				}
			}
			if (IsPlaylistVisible()) {
				TreeNode node = GetHelper().CreateTreeNode(Tree, element);
				SelectTreeNode(node);
			}
			ListViewItem listItem = PlaylistManager.FindListViewItem(listView.Items, element);
			if (listItem != null) {
				listItem.Focused = true;
				listItem.Selected = true;
				listItem.EnsureVisible();
			}
			listView.Focus();
		}

		/// <summary>
		/// An unknown id gives index 0, the first combo entry. An empty combo is left unselected.
		/// </summary>
		private void SelectSavedGroup() {
			int index = PlaylistManager.IndexOfGuid(GetComboBox().Items, Guids[Favorites ? 0 : 1]);
			if (index < 0)
				index = 0;
			if (index < GetComboBox().Items.Count)
				GetComboBox().SelectedIndex = index;
		}
		
		/// <summary>
		/// Moving is allowed only in the favorites view, and the whole playlist is rebuilt after a
		/// successful move.
		/// </summary>
		public void Move(SelectGroupDelegate selectGroup) {
			if (!Favorites)
				return;

			MediaItem item = GetSelectedItem();
			if (item == null)
				return;

			FavoritesPlaylist favorites = FModule.GetFavorites();
			if (favorites.MoveItem(favorites.GetPrimaryItems(), selectGroup, item))
				UpdatePlaylist();
		}

		public void NotifyBroken() {
			MediaItem item = GetSelectedItem();
			if (item == null)
				return;

			SendNotification(item);
		}

		/// <summary>
		/// Items are removed from the view only after the user confirms and the helper's
		/// ContainsElement check on the primary items returns true. A removed combo group that
		/// leaves no combo selection falls back to entry 0.
		/// </summary>
		public void Remove() {
			Control activeControl = getActiveControl();
			if (activeControl == Tree) {
				MediaItem item = null;
				TreeNode node = Tree.SelectedNode;
				if (node != null)
					item = (MediaItem)node.Tag;
				if (item == null)
					return;

				if (MessageBox.Show(Localizer.Instance.Format(UI.STR_ANSWER_DELETE, item.Name), Localizer.Instance.GetString(UI.STR_CONFIRM), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
					if (GetHelper().ContainsElement(GetHelper().GetPrimaryItems(), item)) {
						node.Remove();
						if (FModule.Preferences.OptionsView.ShowGroupFilterAudio && item.GetSourceId() == Guid.Empty && item.Flag == Flag.Group) {
							GetComboBox().Items.Remove(item);
							if (GetComboBox().SelectedIndex < 0 && GetComboBox().Items.Count > 0)
								GetComboBox().SelectedIndex = 0;
						}
					}
				}
			} else {
				MediaItem listItemData = null;
				ListViewItem listItem = null;
				if (listView.SelectedItems.Count > 0)
					listItem = listView.SelectedItems[0];
				if (listItem != null)
					listItemData = (MediaItem)listItem.Tag;
				if (listItemData == null)
					return;

				if (MessageBox.Show(Localizer.Instance.Format(UI.STR_ANSWER_DELETE, listItemData.Name), Localizer.Instance.GetString(UI.STR_CONFIRM), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
					if (GetHelper().ContainsElement(GetHelper().GetPrimaryItems(), listItemData)) {
						listView.Items.Remove(listItem);
						// Selection moves to the focused item, or else to the first item, so the
						// list keeps a selection after a removal whenever items remain.
						if (listView.SelectedItems.Count == 0) {
							if (listView.FocusedItem != null) {
								listView.FocusedItem.Selected = true;
							} else {
								if (listView.Items.Count > 0) {
									listView.Items[0].Focused = true;
									listView.Items[0].Selected = true;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The tree slots are saved only while the tree is visible. Otherwise the earlier Stores
		/// values stay in place for the next UpdatePlaylist.
		/// </summary>
		public void SaveSelected() {
			SaveSelectedItem();
			if (IsPlaylistVisible()) {
				StoreElement[] selected = GetSelected(2);
				Stores[Favorites ? 0 : 1] = selected[0];
				Stores[Favorites ? 2 : 3] = selected[1];
			}
		}

		public void SaveSelectedItem() {
			Guids[Favorites ? 2 : 3] = listView.SelectedItems.Count == 0 ? Guid.Empty : ((MediaItem)listView.SelectedItems[0].Tag).GetId();
		}

		private void SelectTreeNode(Guid id) {
			SelectTreeNode(PlaylistManager.FindTreeNodeByGuid(Tree, id));
		}

		/// <summary>
		/// A null node, such as an id that is not found, falls back to the first root node. An
		/// empty tree selects nothing.
		/// </summary>
		private void SelectTreeNode(TreeNode node) {
			if (node == null)
				if (Tree.Nodes.Count > 0)
					node = Tree.Nodes[0];
			if (node != null) {
				Tree.SelectedNode = node;
				node.Expand();
			}
		}

		/// <summary>
		/// An id missing from the list selects the first item instead. For example, a missing id in
		/// a three-item list selects item 0, while an empty list selects nothing.
		/// </summary>
		private void SelectListItem(Guid id) {
			int index = PlaylistManager.IndexOfGuidInList(listView.Items, id);
			if (index < 0)
				index = 0;
			if (index < listView.Items.Count) {
				ListViewItem listItem = listView.Items[index];
				listItem.Focused = true;
				listItem.Selected = true;
				listItem.EnsureVisible();
			}
		}

		/// <summary>
		/// In filter mode, the combo is refilled with its handler detached, so repopulating raises
		/// no selection events. Then the saved group is selected with the handler attached, which
		/// re-renders the tree or list. The saved tree and list selections are restored last.
		/// Without the filter, the whole tree is rendered from Root, or Root goes straight into the
		/// list when the tree is hidden.
		/// </summary>
		public override void UpdatePlaylist() {
			listView.ShowGroups = FModule.Preferences.OptionsView.ShowGroupsAudio;

			if (FModule.Preferences.OptionsView.ShowGroupFilterAudio) {
				try {
					GetComboBox().SelectedIndexChanged -= new EventHandler(ComboBox_SelectedIndexChanged);
					GetHelper().ResetComboItems(GetComboBox().Items);
				} finally {
					GetComboBox().SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
				}
				
				try {
					selectingComboItem = true;
					SelectSavedGroup();
				} finally {
					selectingComboItem = false;
				}

				if (IsPlaylistVisible())
					SetSelected(Stores[Favorites ? 0 : 1], Stores[Favorites ? 2 : 3]);

				SelectListItem(Guids[Favorites ? 2 : 3]);
			} else {
				if (IsPlaylistVisible()) {
					try {
						Tree.AfterSelect -= new TreeViewEventHandler(Tree_AfterSelect);
						GetHelper().RenderTreeNode(Tree, MediaItem.Root);
					} finally {
						Tree.AfterSelect += new TreeViewEventHandler(Tree_AfterSelect);
					}
					SetSelected(Stores[Favorites ? 0 : 1], Stores[Favorites ? 2 : 3]);
					
					SelectListItem(Guids[Favorites ? 2 : 3]);
				} else {
					ShowGroup(MediaItem.Root);
					SelectListItem(Guids[Favorites ? 2 : 3]);
				}
			}
		}

		/// <summary>
		/// Re-renders the tree only while it is visible. In filter mode it renders from the combo
		/// group, and it returns early if no group is selected. Otherwise it renders from Root, and
		/// the empty id makes SelectTreeNode fall back to the first root node.
		/// </summary>
		public void UpdateView() {
			if (IsPlaylistVisible()) {
				if (FModule.Preferences.OptionsView.ShowGroupFilterAudio) {
					MediaItem item = GetComboBox().SelectedItem as MediaItem;
					if (item == null)
						return;

					try {
						Tree.AfterSelect -= new TreeViewEventHandler(Tree_AfterSelect);
						GetHelper().RenderTreeNode(Tree, item);
						SelectTreeNode(item.GetId());
					} finally {
						Tree.AfterSelect += new TreeViewEventHandler(Tree_AfterSelect);
					}
				} else {
					try {
						Tree.AfterSelect -= new TreeViewEventHandler(Tree_AfterSelect);
						GetHelper().RenderTreeNode(Tree, MediaItem.Root);
						SelectTreeNode(Guid.Empty);
					} finally {
						Tree.AfterSelect += new TreeViewEventHandler(Tree_AfterSelect);
					}
				}
			}
		}
	}
}
