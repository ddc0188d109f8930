/*
 * Base for playlist tree wrappers. It routes work to the favorites or library manager according to
 * the subclass's Favorites flag and tracks the playing element's id, reporting changes to the
 * module. It saves and restores a tree selection as an item and parent pair of StoreElement
 * values, and supplies shared handlers for player errors, right-click selection, find and
 * broken-item reports. Subclasses provide the tree, the mode flag, SelectElement and
 * UpdatePlaylist, and must set FModule.
 */
using System;
using System.Data;
using System.Windows.Forms;
using RALRATRO.Core.Localize;

namespace RALRATRO.Core.Playlist
{
	public abstract class PlaylistWrapper
	{
		protected abstract TreeView Tree { get; }
		protected abstract bool Favorites { get; }
		protected PlaylistWrapper()
		{
		}
		/// <summary>
		/// Chosen on every call, so the manager follows the current mode.
		/// </summary>
		internal PlaylistManager GetHelper()
		{
			if (this.Favorites)
			{
				return this.FModule.GetFavorites();
			}
			return this.FModule.GetLibrary();
		}
		internal Guid GetSelectedId()
		{
			return this.FSelectedId;
		}
		/// <summary>
		/// The module is notified only on a real change; repeating the same id does nothing.
		/// </summary>
		internal void SetSelectedId(Guid id)
		{
			if (this.FSelectedId != id)
			{
				this.FSelectedId = id;
				this.NotifySelectedChanged(this.FSelectedId);
			}
		}
		internal Module GetModule()
		{
			return this.FModule;
		}
		/// <summary>
		/// Nothing is shown when ShowErrors is off; a COMException's message also carries its error
		/// code.
		/// </summary>
		protected void OnError(object sender, System.IO.ErrorEventArgs e)
		{
			if (!this.GetModule().Preferences.OptionsGeneral.ShowErrors)
			{
				return;
			}
			Exception lastException = e.GetException();
			string caption;
			string message;
			if (lastException is System.Runtime.InteropServices.COMException)
			{
				caption = StringResources.GetString(-853255727);
				int errorCode = ((System.Runtime.InteropServices.COMException)lastException).ErrorCode;
				message = string.Format(StringResources.GetString(-853255747), errorCode.ToString(), lastException.Message);
			}
			else
			{
				caption = StringResources.GetString(-853255791);
				message = lastException.Message;
			}
			MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		/// <summary>
		/// Right-click selects the node under the cursor; clicking empty space keeps the current
		/// selection.
		/// </summary>
		protected void Tree_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				TreeNode nodeAt = this.Tree.GetNodeAt(e.X, e.Y);
				if (nodeAt != null)
				{
					this.Tree.SelectedNode = nodeAt;
				}
			}
		}
		public void Find(FindDialogDelegate findDialog)
		{
			MediaItem item;
			if (this.GetHelper().ShowFindDialog(findDialog, out item))
			{
				this.SelectElement(item);
			}
		}
		/// <summary>
		/// Slot 0 gets the selected item, slot 1 its parent; no selection or a root-level node
		/// gives Guid.Empty and false. Unique is true only for elements, and length must be at
		/// least 2.
		/// </summary>
		protected StoreElement[] GetSelected(int length)
		{
			StoreElement[] selected = new StoreElement[length];
			MediaItem item = (this.Tree.SelectedNode != null) ? ((MediaItem)this.Tree.SelectedNode.Tag) : null;
			selected[0].ID = ((item == null) ? Guid.Empty : item.GetId());
			selected[0].Unique = (item != null && item.Flag == Flag.Element);
			MediaItem parentItem = (this.Tree.SelectedNode != null && this.Tree.SelectedNode.Parent != null) ? ((MediaItem)this.Tree.SelectedNode.Parent.Tag) : null;
			selected[1].ID = ((parentItem == null) ? Guid.Empty : parentItem.GetId());
			selected[1].Unique = (parentItem != null && parentItem.Flag == Flag.Element);
			return selected;
		}
		/// <summary>
		/// Favorites match by store id alone, the library by item and parent; otherwise the first
		/// root node is used, and an empty tree keeps the current selection.
		/// </summary>
		protected void SetSelected(StoreElement store, StoreElement parent)
		{
			TreeNode treeNode = null;
			if (this.Favorites)
			{
				treeNode = PlaylistManager.FindTreeNodeByGuid(this.Tree, store.ID);
			}
			else
			{
				treeNode = PlaylistManager.FindTreeNodeForElements(this.Tree, store, parent);
			}
			if (treeNode == null && this.Tree.Nodes.Count > 0)
			{
				treeNode = this.Tree.Nodes[0];
			}
			if (treeNode != null)
			{
				this.Tree.SelectedNode = treeNode;
				treeNode.Expand();
				treeNode.EnsureVisible();
			}
		}
		private void NotifySelectedChanged(Guid id)
		{
			if (this.FModule == null)
			{
				return;
			}
			this.FModule.SetCurrentId(id);
		}
		/// <summary>
		/// Sends the report, built from the item's id and name, only after a Yes.
		/// </summary>
		protected void SendNotification(IMediaElement imedia)
		{
			MediaItem item = (MediaItem)imedia;
			if (MessageBox.Show(Localizer.Instance.Format(UI.STR_ANSWER_NOTIFY, new object[]
			{
				item.Name
			}), Localizer.Instance.GetString(UI.STR_CONFIRM), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
			{
				return;
			}
			string text = string.Format(StringResources.GetString(-853255806), item.GetId(), item.Name);
			this.FModule.SendReport(text);
		}
		internal abstract void SelectElement(MediaItem element);
		public abstract void UpdatePlaylist();
		protected Module FModule;
		private Guid FSelectedId;
	}
}
