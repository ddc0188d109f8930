/*
 * Drives a video playlist shown in a TreeView, with an optional ComboBox that filters the tree by
 * top-level group. The base Favorites flag is read through a delegate on every access and picks
 * whether the favorites or library manager backs each operation. Separate slots in Guids and
 * Stores keep the last combo choice and tree selection for each mode. UpdatePlaylist rebuilds the
 * combo or the whole tree and then restores the saved selection. Enter, double-click and the edit
 * commands act on the selected node, whose Tag holds its MediaItem.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RALRATRO.Core.Localize;
using RALRATRO.Core.Player;

namespace RALRATRO.Core.Playlist
{
	public sealed class PlaylistVideoWrapper : PlaylistWrapper
	{
		/// <summary>
		/// Stores the collaborators and hooks tree and player events at once; the combo's change
		/// handler is attached only inside UpdatePlaylist, so combo changes reload nothing until
		/// that has run.
		/// </summary>
		public PlaylistVideoWrapper(Module module, VideoPlayerManager playerManager, TreeView tree, ComboBox comboBox, GetBooleanDelegate getFavorites)
		{
			FModule = module;
			this.FPlayerManager = playerManager;
			this.FTree = tree;
			this.FComboBox = comboBox;
			this.FGetFavorites = getFavorites;
			this.InitializeEvents();
		}
		private void InitializeEvents()
		{
			// Case-insensitive text order, which lets Tree.Sort in Edit move a renamed node among
			// its siblings.
			this.Tree.TreeViewNodeSorter = StringSorter.Default;
			// Owner-drawn text lets Tree_DrawNode mark the item last passed to PlayElement.
			this.Tree.DrawMode = TreeViewDrawMode.OwnerDrawText;
			this.Tree.DrawNode += new DrawTreeNodeEventHandler(this.Tree_DrawNode);
			this.Tree.KeyDown += new KeyEventHandler(this.Tree_KeyDown);
			this.Tree.MouseDown += new MouseEventHandler(this.Tree_MouseDown);
			this.Tree.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.Tree_NodeMouseDoubleClick);
			this.FPlayerManager.Error += new System.IO.ErrorEventHandler(this.OnError);
		}
		private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			MediaItem item = this.FComboBox.SelectedItem as MediaItem;
			if (item == null)
			{
				return;
			}
			// Remembers the chosen group in the slot for the current mode (0 favorites, 1 library)
			// for SelectSavedComboItem to restore.
			this.Guids[this.Favorites ? 0 : 1] = item.GetId();
			StoreElement[] selected = null;
			// While FUpdating is set the caller picks the node afterwards, so the current
			// selection is captured and put back only for a user-driven change.
			if (!this.FUpdating)
			{
				selected = base.GetSelected(2);
			}
			this.GetHelper().LoadTreeNode(this.Tree, item);
			if (!this.FUpdating)
			{
				// Slot 0 is the node, slot 1 its parent; SetSelected falls back to the first root
				// node if neither is found after the reload.
				base.SetSelected(selected[0], selected[1]);
			}
		}
		private void Tree_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			// Only the node whose item id equals the id recorded by PlayElement is drawn with
			// true; untagged nodes and the empty-id case draw with false.
			if (base.GetSelectedId() != Guid.Empty && e.Node.Tag != null)
			{
				MediaItem item = (MediaItem)e.Node.Tag;
				if (item.GetId() == base.GetSelectedId())
				{
					SizeLimits.DrawNode(e, true);
					return;
				}
			}
			SizeLimits.DrawNode(e, false);
		}
		private void Tree_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyData includes modifiers, so Shift+Enter or Ctrl+Enter does not match and plays
			// nothing.
			if (e.KeyData == Keys.Return)
			{
				TreeNode selectedNode = this.Tree.SelectedNode;
				if (selectedNode != null)
				{
					this.PlayElement(selectedNode.Tag);
				}
			}
		}
		private void Tree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (this.Tree.SelectedNode != null)
			{
				this.PlayElement(this.Tree.SelectedNode.Tag);
			}
		}
		private void PlayElement(object element)
		{
			MediaItem item = element as MediaItem;
			// Groups and tags that are not MediaItem are ignored; only Flag.Element items play.
			if (item == null || item.Flag != Flag.Element)
			{
				return;
			}
			// Records the playing id (the module is told only if it changed) and repaints so the
			// highlight moves before playback starts.
			this.SetSelectedId(item.GetId());
			this.Tree.Invalidate();
			this.FPlayerManager.Play(element);
		}
		/// <summary>
		/// Works only in library mode: returns false in favorites mode or with no selection,
		/// otherwise returns the favorites manager's result for adding the selected item, passing
		/// selectGroup along.
		/// </summary>
		public bool AddFavorite(SelectGroupDelegate selectGroup)
		{
			if (this.Favorites)
			{
				return false;
			}
			MediaItem item = null;
			TreeNode selectedNode = this.Tree.SelectedNode;
			if (selectedNode != null)
			{
				item = (MediaItem)selectedNode.Tag;
			}
			bool result;
			if (item == null)
			{
				result = false;
				return result;
			}
			FavoritesPlaylist favorites = this.FModule.GetFavorites();
			result = favorites.AddFavorite(favorites.GetSecondaryItems(), selectGroup, item);
			return result;
		}
		/// <summary>
		/// Asks the current manager to create an element relative to the selected item (null when
		/// nothing is selected); on success the new node goes under the selected node, or at the
		/// root if none, and becomes selected.
		/// </summary>
		public void AddElement(AddElementDelegate addElement)
		{
			MediaItem item = null;
			TreeNode selectedNode = this.Tree.SelectedNode;
			if (selectedNode != null)
			{
				item = (MediaItem)selectedNode.Tag;
			}
			MediaItem newItem;
			if (this.GetHelper().TryAddElement(this.GetHelper().GetSecondaryItems(), addElement, item, out newItem))
			{
				TreeNode treeNode = new TreeNode(newItem.Name);
				treeNode.Tag = newItem;
				treeNode.ImageIndex = treeNode.SelectedImageIndex = newItem.Flag == Flag.Group ? SystemImages.Image_Group_Open : SystemImages.Image_VideoFile;
				if (selectedNode != null)
				{
					selectedNode.Nodes.Add(treeNode);
				}
				else
				{
					this.Tree.Nodes.Add(treeNode);
				}
				this.Tree.SelectedNode = treeNode;
			}
		}
		/// <summary>
		/// Same flow as AddElement, but for groups.
		/// </summary>
		public void AddGroup(AddGroupDelegate addGroup)
		{
			MediaItem item = null;
			TreeNode selectedNode = this.Tree.SelectedNode;
			if (selectedNode != null)
			{
				item = (MediaItem)selectedNode.Tag;
			}
			MediaItem newItem;
			if (this.GetHelper().TryAddGroup(this.GetHelper().GetSecondaryItems(), addGroup, item, out newItem))
			{
				TreeNode treeNode = new TreeNode(newItem.Name);
				treeNode.Tag = newItem;
				treeNode.ImageIndex = treeNode.SelectedImageIndex = newItem.Flag == Flag.Group ? SystemImages.Image_Group_Open : SystemImages.Image_VideoFile;
				if (selectedNode != null)
				{
					selectedNode.Nodes.Add(treeNode);
				}
				else
				{
					this.Tree.Nodes.Add(treeNode);
				}
				this.Tree.SelectedNode = treeNode;
				// With the group filter on, a new group whose GetSourceId is empty is also added
				// to the combo so it can be chosen as a filter.
				if (this.FModule.Preferences.OptionsView.ShowGroupFilterVideo && newItem.GetSourceId() == Guid.Empty && newItem.Flag == Flag.Group)
				{
					this.FComboBox.Items.Add(newItem);
				}
			}
		}
		/// <summary>
		/// Dispatches on the selected item's flag to the manager's apply method; any other flag
		/// leaves changed false and nothing happens.
		/// </summary>
		public void Edit(AddElementDelegate addElement, AddGroupDelegate addGroup)
		{
			MediaItem item = null;
			TreeNode selectedNode = this.Tree.SelectedNode;
			if (selectedNode != null)
			{
				item = (MediaItem)selectedNode.Tag;
			}
			if (item == null)
			{
				return;
			}
			Flag flag = item.Flag;
			bool changed = false;
			switch (flag)
			{
			case Flag.Element:
				changed = this.GetHelper().ApplyElement(addElement, item);
				break;
			case Flag.Group:
				changed = this.GetHelper().ApplyGroup(addGroup, item);
				break;
			}
			if (changed)
			{
				string text = item.Name;
				// With the bitrate option on, an element with a bitrate above zero shows it
				// after its name.
				if (item.Flag == Flag.Element && this.GetModule().Preferences.OptionsView.ShowBitrate && item.GetBitrate() > 0)
				{
					text += string.Format(TextResources.BitrateFormat, item.GetBitrate());
				}
				selectedNode.Text = text;
				// Sorting can move the renamed node, so it is selected again afterwards.
				this.Tree.Sort();
				this.Tree.SelectedNode = selectedNode;
				// Keeps the combo on the edited filter group by finding its entry by id.
				if (this.FModule.Preferences.OptionsView.ShowGroupFilterVideo && item.GetSourceId() == Guid.Empty && item.Flag == Flag.Group)
				{
					PlaylistManager.SelectComboItem(this.FComboBox, item.GetId());
				}
			}
		}
		/// <summary>
		/// Returns the selected node's MediaItem, or null when no node is selected.
		/// </summary>
		private MediaItem GetSelectedElement()
		{
			MediaItem result = null;
			TreeNode selectedNode = this.Tree.SelectedNode;
			if (selectedNode != null)
			{
				result = (MediaItem)selectedNode.Tag;
			}
			return result;
		}
		public void GoToChannelSite()
		{
			MediaItem item = this.GetSelectedElement();
			if (item == null)
			{
				return;
			}
			item.OpenWeb();
		}
		/// <summary>
		/// With the filter on and the combo past its first entry, the combo switches first to the
		/// entry holding the element; if no entry holds it, nothing is selected. FUpdating stops
		/// the combo handler from restoring the old node.
		/// </summary>
		internal override void SelectElement(MediaItem element)
		{
			if (this.FModule.Preferences.OptionsView.ShowGroupFilterVideo && this.FComboBox.SelectedIndex != 0)
			{
				int index = this.GetHelper().FindComboIndex(this.FComboBox.Items, element);
				if (index == -1)
				{
					return;
				}
				try
				{
					this.FUpdating = true;
					this.FComboBox.SelectedIndex = index;
				}
				finally
				{
					// Cleared in finally so a throwing handler cannot leave later combo changes
					// skipping the selection restore.
					this.FUpdating = false;
				}
			}
			TreeNode treeNode = PlaylistManager.FindTreeNode(this.Tree, element);
			if (treeNode != null)
			{
				this.Tree.SelectedNode = treeNode;
			}
			this.Tree.Focus();
		}
		/// <summary>
		/// An unknown saved id falls back to index 0; with an empty combo 0 is not below Count, so
		/// the combo is left untouched.
		/// </summary>
		private void SelectSavedComboItem()
		{
			int index = PlaylistManager.IndexOfGuid(this.FComboBox.Items, this.Guids[this.Favorites ? 0 : 1]);
			if (index < 0)
			{
				index = 0;
			}
			if (index < this.FComboBox.Items.Count)
			{
				this.FComboBox.SelectedIndex = index;
			}
		}
		/// <summary>
		/// Works only in favorites mode and with a selection; a successful move reloads the whole
		/// playlist.
		/// </summary>
		public void Move(SelectGroupDelegate selectGroup)
		{
			if (!this.Favorites)
			{
				return;
			}
			MediaItem item = this.GetSelectedElement();
			if (item == null)
			{
				return;
			}
			FavoritesPlaylist favorites = this.FModule.GetFavorites();
			if (favorites.MoveItem(favorites.GetSecondaryItems(), selectGroup, item))
			{
				this.UpdatePlaylist();
			}
		}
		public void NotifyBroken()
		{
			MediaItem item = this.GetSelectedElement();
			if (item == null)
			{
				return;
			}
			base.SendNotification(item);
		}
		/// <summary>
		/// The node leaves the tree only after the user answers Yes and ContainsElement returns
		/// true; with &amp;&amp;, ContainsElement is not called on No.
		/// </summary>
		public void Remove()
		{
			MediaItem item = null;
			TreeNode selectedNode = this.Tree.SelectedNode;
			if (selectedNode != null)
			{
				item = (MediaItem)selectedNode.Tag;
			}
			if (item == null)
			{
				return;
			}
			Localizer instance = Localizer.Instance;
			string question = UI.STR_ANSWER_DELETE;
			object[] args = new object[1];
			args[0] = item.Name;
			if (MessageBox.Show(instance.Format(question, args), Localizer.Instance.GetString(UI.STR_CONFIRM), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes && this.GetHelper().ContainsElement(this.GetHelper().GetSecondaryItems(), item))
			{
				selectedNode.Remove();
				if (this.FModule.Preferences.OptionsView.ShowGroupFilterVideo && item.GetSourceId() == Guid.Empty && item.Flag == Flag.Group)
				{
					this.FComboBox.Items.Remove(item);
					// Removing the selected filter group can leave no selection, so the first
					// remaining entry is chosen.
					if (this.FComboBox.SelectedIndex < 0 && this.FComboBox.Items.Count > 0)
					{
						this.FComboBox.SelectedIndex = 0;
					}
				}
			}
		}
		/// <summary>
		/// Slots 0 and 2 hold favorites' node and parent, 1 and 3 the library's, the layout
		/// UpdatePlaylist reads back.
		/// </summary>
		public void SaveSelected()
		{
			StoreElement[] selected = base.GetSelected(2);
			this.Stores[this.Favorites ? 0 : 1] = selected[0];
			this.Stores[this.Favorites ? 2 : 3] = selected[1];
		}
		/// <summary>
		/// With the filter on, loading combo items with the handler detached fires no reloads.
		/// Selecting the saved entry with FUpdating set lets the reattached handler load that
		/// group's tree without capturing the old selection. The saved node is restored last.
		/// </summary>
		public override void UpdatePlaylist()
		{
			if (this.FModule.Preferences.OptionsView.ShowGroupFilterVideo)
			{
				try
				{
					this.FComboBox.SelectedIndexChanged -= new EventHandler(this.ComboBox_SelectedIndexChanged);
					this.GetHelper().LoadComboItems(this.FComboBox.Items);
				}
				finally
				{
					// Reattached in finally so a failed load does not leave the combo without its
					// handler.
					this.FComboBox.SelectedIndexChanged += new EventHandler(this.ComboBox_SelectedIndexChanged);
				}
				try
				{
					this.FUpdating = true;
					this.SelectSavedComboItem();
				}
				finally
				{
					this.FUpdating = false;
				}
				this.SetSelected(this.Stores[this.Favorites ? 0 : 1], this.Stores[this.Favorites ? 2 : 3]);
				return;
			}
			this.GetHelper().LoadTreeNode(this.Tree, MediaItem.Root);
			this.SetSelected(this.Stores[this.Favorites ? 0 : 1], this.Stores[this.Favorites ? 2 : 3]);
		}
		/// <summary>
		/// The code indexes 0 and 1, so any replacement array needs at least two entries.
		/// </summary>
		public Guid[] Guids
		{
			get
			{
				return this.FGuids;
			}
			set
			{
				this.FGuids = value;
			}
		}
		/// <summary>
		/// The code indexes 0 to 3, so any replacement array needs at least four entries.
		/// </summary>
		public StoreElement[] Stores
		{
			get
			{
				return this.FStores;
			}
			set
			{
				this.FStores = value;
			}
		}
		protected override bool Favorites
		{
			get
			{
				// Evaluated on each read, so the mode can differ between two calls.
				return this.FGetFavorites.Invoke();
			}
		}
		protected override TreeView Tree
		{
			get
			{
				return this.FTree;
			}
		}
		private VideoPlayerManager FPlayerManager;
		private TreeView FTree;
		private ComboBox FComboBox;
		private Guid[] FGuids = new Guid[2];
		private StoreElement[] FStores = new StoreElement[4];
		private GetBooleanDelegate FGetFavorites;
		/// <summary>
		/// Set while code other than the user changes the combo, so ComboBox_SelectedIndexChanged
		/// skips capturing and restoring the selection.
		/// </summary>
		private bool FUpdating;
	}
}
