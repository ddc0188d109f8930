/*
 * Base for playlist managers that keep a module, a name, a version and two item lists, and that
 * leave the rendering, adding and matching of media items to subclasses. The lists are created on
 * first access, and the current player mode picks which one a search uses: the primary list in
 * audio mode and the secondary list in video mode. Static helpers find items in combo boxes, list
 * views and tree views by Guid or by item reference, walking trees depth-first. ShowFindDialog
 * connects a search dialog so that each text change rebuilds its results through BuildElementList.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RALRATRO.Core;
using RALRATRO.Core.Playlist;

internal abstract class PlaylistManager
{
	#region Fields

	private Module module;
	private string name;
	private Version version;
	/// <summary>
	/// Primary items, used in audio mode; GetPrimaryItems creates the list on first access.
	/// </summary>
	private List<MediaItem> imageList;
	/// <summary>
	/// Secondary items, used in video mode; GetSecondaryItems creates the list on first access.
	/// </summary>
	private List<MediaItem> imageCache;

	// Methods --------------------------

	internal abstract bool TryAddElement(List<MediaItem> list, AddElementDelegate addDelegate, MediaItem selected, out MediaItem added);
	internal abstract bool TryAddGroup(List<MediaItem> list, AddGroupDelegate addDelegate, MediaItem selected, out MediaItem added);
	internal abstract void RenderListItem(ListView listView, MediaItem element, CustomDelegate<MediaItem> itemDelegate);
	internal abstract void RenderTreeNode(TreeView treeView, MediaItem element);
	internal abstract void ResetComboItems(ComboBox.ObjectCollection items);
	internal abstract void LoadComboItems(ComboBox.ObjectCollection items);
	internal abstract void LoadTreeNode(TreeView treeView, MediaItem element);
	internal abstract bool ApplyElement(AddElementDelegate addDelegate, MediaItem element);
	internal abstract bool ApplyGroup(AddGroupDelegate addDelegate, MediaItem element);
	internal abstract TreeNode CreateTreeNode(TreeView treeView, MediaItem element);
	internal abstract int IndexOfComboItem(ComboBox.ObjectCollection items, MediaItem element);
	internal abstract int FindComboIndex(ComboBox.ObjectCollection items, MediaItem element);
	internal abstract void Refresh();
	internal abstract bool ContainsElement(List<MediaItem> list, MediaItem element);
	/// <summary>
	/// ShowFindDialog calls this with the search text and the current mode's list, which is null
	/// outside audio and video modes; a null result adds nothing.
	/// </summary>
	protected abstract List<MediaItem> BuildElementList(string moduleName, List<MediaItem> list);
	#endregion

	#region Locks

	private readonly object cacheLock = new object();

	#endregion

	#region Constants

	protected static readonly string AudioTag = StringResources.GetString(-853255239);
	protected static readonly string HeadTag = StringResources.GetString(-853255251);
	protected static readonly string GroupSeparator = StringResources.GetString(-853255262);
	protected static readonly string VersionAttribute = StringResources.GetString(-853255273);
	protected static readonly string VideoTag = StringResources.GetString(-853255291);

	#endregion

	#region Constructor

	public PlaylistManager(Module module, string name)
	{
		this.module = module;
		this.name = name;
	}

	#endregion

	#region Properties

	/// <summary>
	/// Never returns null and hands back the same list each time, so callers change it in place, as
	/// ClearItems does.
	/// </summary>
	internal List<MediaItem> GetPrimaryItems()
	{
		if (this.imageList == null)
			this.imageList = new List<MediaItem>();

		return this.imageList;
	}

	internal List<MediaItem> GetSecondaryItems()
	{
		if (this.imageCache == null)
			this.imageCache = new List<MediaItem>();

		return this.imageCache;
	}

	#endregion

	internal string GetName()
	{
		return this.name;
	}

	internal Module GetModule()
	{
		return this.module;
	}

	internal Version GetVersion()
	{
		return this.version;
	}

	internal void SetVersion(Version value)
	{
		if (this.version != value)
			this.version = value;
	}

	#region Static
	// User Interface
	internal static int IndexOfGuid(ComboBox.ObjectCollection items, Guid id)
	{
		// Every item must be a MediaItem or the cast throws; unlike IndexOfGuidInList, Guid.Empty
		// is searched like any other id, and the first match wins.
		for (int i = 0; i < items.Count; i++)
		{
			if (((MediaItem)items[i]).GetId() == id)
				return i;
		}

		return -1;
	}

	internal static int IndexOfGuidInList(ListView.ListViewItemCollection items, Guid id)
	{
		// Guid.Empty never matches here, even when an item carries that id.
		if (id == Guid.Empty)
			return -1;

		for (int i = 0; i < items.Count; i++)
		{
			// Each item's Tag must be a MediaItem; a null Tag throws.
			if (((MediaItem)items[i].Tag).GetId() == id)
				return i;
		}

		return -1;
	}

	internal static ListViewItem FindListViewItem(ListView.ListViewItemCollection items, MediaItem element)
	{
		for (int i = 0; i < items.Count; i++)
		{
			// Tag is typed object, so this compares references, not values.
			if (items[i].Tag == element)
				return items[i];
		}

		return null;
	}

	internal static TreeNode FindTreeNodeByGuid(TreeView treeView, Guid id)
	{
		TreeNode node;

		FindNode(treeView.Nodes, id, out node);

		return node;
	}

	internal static TreeNode FindTreeNode(TreeView treeView, MediaItem element)
	{
		TreeNode node = null;

		Find(treeView.Nodes, element, out node);

		return node;
	}

	internal static TreeNode FindTreeNodeIn(TreeNodeCollection items, MediaItem element)
	{
		// Depth-first and pre-order: a node is checked before its children, and the first node
		// tagged with this same instance is returned.
		for (int i = 0; i < items.Count; i++)
		{
			TreeNode node = items[i];

			if (node.Tag == element)
				return node;
			else
			{
				node = FindTreeNodeIn(node.Nodes, element);

				if (node != null)
					return node;
			}

		}

		return null;
	}

	internal static TreeNode FindTreeNodeForElements(TreeView treeView, StoreElement element, StoreElement parent)
	{
		TreeNode node;

		// Unique ids are searched across the whole tree; other elements are first looked for below
		// the node of their parent.
		if (element.Unique)
		{
			FindNode(treeView.Nodes, element.ID, out node);
		}
		else if (FindNode(treeView.Nodes, parent.ID, out node))
		{
			TreeNode child;

			if (FindNode(node.Nodes, element.ID, out child))
				return child;

			// Falls back to a tree-wide search when the element is not under its parent; an
			// element that is nowhere in the tree has no node, so the parent is not returned.
			FindNode(treeView.Nodes, element.ID, out child);
			return child;
		}
		else
			FindNode(treeView.Nodes, element.ID, out node);

		// When the parent has no node, the whole tree is searched; node is null if the element is
		// nowhere in it.
		return node;
	}

	/// <summary>
	/// Returns the first node in pre-order whose MediaItem id equals id, with outNode null on a
	/// miss; every visited Tag must be a MediaItem.
	/// </summary>
	private static bool FindNode(TreeNodeCollection items, Guid id, out TreeNode outNode)
	{
		for (int i = 0; i < items.Count; i++)
		{
			TreeNode node = items[i];

			if (((MediaItem)node.Tag).GetId() == id)
			{
				outNode = node;
				return true;
			}

			if (FindNode(node.Nodes, id, out outNode))
				return true;
		}

		outNode = null;
		return false;
	}

	private static void Find(TreeNodeCollection items, MediaItem element, out TreeNode outNode)
	{
		for (int i = 0; i < items.Count; i++)
		{
			TreeNode node = items[i];

			if (node.Tag == element)
			{
				outNode = node;
				return;
			}

			// A miss in the subtree leaves outNode null, so the loop goes on to the next sibling.
			Find(node.Nodes, element, out outNode);

			if (outNode != null)
				return;
		}

		outNode = null;
	}


	#endregion
	#region UserInterface
	/// <summary>
	/// Both lists are emptied in place before Refresh, so the subclass redraws from empty lists.
	/// </summary>
	internal void ClearItems()
	{
		GetPrimaryItems().Clear();
		GetSecondaryItems().Clear();

		Refresh();
	}

	internal static void SelectComboItem(ComboBox comboBox, Guid id)
	{
		int i = IndexOfGuid(comboBox.Items, id);

		if (i >= 0)
		{
			// The selection goes through a non-public instance method of the combo box's runtime
			// type, looked up by a name from the string resources and given the index; when no
			// such method exists, nothing is selected.
			System.Reflection.MethodInfo method = comboBox.GetType().GetMethod(StringResources.GetString(-853255217), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

			if (method != null)
				method.Invoke(comboBox, new object[] { i });
		}
	}
	internal bool ShowFindDialog(FindDialogDelegate findDialog, out MediaItem found)
	{
		// Empty bodies keep the calls in the handler valid even if the dialog leaves these
		// delegates unchanged.
		MethodInvoker openInvoker = delegate
		{
		};

		MethodInvoker closeInvoker = delegate
		{
		};

		AddDelegate addCallback = delegate(string skinName, object skin)
		{
		};

		// The dialog joins its own handlers to the three delegates above; each change of the
		// search text refills its list with the matches of the current mode.
		EventHandler changedHandler = delegate(object sender, EventArgs e)
		{
			openInvoker();
			// The sender must be a Control, and its Text is the search string.
			List<MediaItem> matches = BuildElementList(((Control)sender).Text, GetItemsForMode());
			if (matches != null)
			{
				foreach (MediaItem match in matches)
					addCallback(GetDisplayName(match), match);
			}
			closeInvoker();
		};

		Object tag;

		// found is set from the tag only when the dialog returns true, and then the result is true
		// only for a non-null tag; a tag of another type throws.
		if (findDialog(GetModule().Mode, changedHandler, ref openInvoker, ref closeInvoker, ref addCallback, out tag))
		{
			found = (MediaItem)tag;
			return (found != null);
		}

		found = null;
		return false;
	}
	#endregion UserInterface

	// Private
	protected List<MediaItem> GetItemsForMode()
	{
		// Any mode other than audio or video yields null.
		switch (GetModule().Mode)
		{
			case PlayerMode.Audio:
				return GetPrimaryItems();
			case PlayerMode.Video:
				return GetSecondaryItems();
			default:
				return null;
		}
	}
	protected string GetDisplayName(MediaItem element)
	{
		string title = element.Name;

		// The bitrate suffix depends on the module's view preferences; otherwise the name alone is
		// returned.
		if (GetModule().Preferences.OptionsView.ShowBitrate)
		{
			// The bitrate is shown only when it is above zero; e.g. with a format adding "
			// ({0})" and bitrate 128, "Song" becomes "Song (128)".
			if (element.GetBitrate() > 0)
				title += string.Format(TextResources.BitrateFormat, element.GetBitrate());
		}

		return title;
	}
}
