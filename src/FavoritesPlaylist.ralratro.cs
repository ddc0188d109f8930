/*
 * Keeps favorite media items in two lists and saves both to one XML file at the manager's path:
 * the primary list under the audio tag and the secondary list under the video tag. Items form a
 * tree through their source id. A top-level item has Guid.Empty, and groups hold elements and
 * other groups. Each successful add, edit, move or delete changes the given list and then calls
 * Dump, which rewrites the whole file under a lock. Load clears both lists and reads them back.
 * Most tree, list view and combo builders re-read the current lists each time they draw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using RALRATRO.Core;
using RALRATRO.Core.Localize;
using RALRATRO.Core.Player;

internal sealed class FavoritesPlaylist : PlaylistManager
{
    /// <summary>
    /// Set to false in the constructor. While it is false, no counts are appended to node text,
    /// whatever the view options say.
    /// </summary>
    private bool ShowCounter;
    /// <summary>
    /// Lock object taken by Dump and Refresh, so only one thread at a time rewrites the file
    /// through this instance.
    /// </summary>
    private object syncroot = new object();

    public FavoritesPlaylist(RALRATRO.Core.Module module, string path) : base(module, path)
    {
        ShowCounter = false;
    }

    #region Attribute
    /// <summary>
    /// Attribute names and the root tag are read once from string resources. ReadElements and
    /// WriteElements share these fields, so changing one changes how the file is both read and
    /// written.
    /// </summary>
    private static readonly string attrSource = StringResources.GetString(-853255399);
    private static readonly string attrLabel = StringResources.GetString(-853255321);
    private static readonly string attrId = StringResources.GetString(-853255347);
    private static readonly string attrFlag = StringResources.GetString(-853255336);
    private static readonly string attrType = StringResources.GetString(-853255362);
    private static readonly string attrParentId = StringResources.GetString(-853255356);
    private static readonly string attrWebAddress = StringResources.GetString(-853255420);
    private static readonly string attrEnabled = StringResources.GetString(-853255405);
    private static readonly string attrBitrate = StringResources.GetString(-853255311);
    private static readonly string rootTag = StringResources.GetString(-853255379);
    #endregion

    /// <summary>
    /// Copies an element into the favorites list and returns true only when the copy was added and
    /// saved. It refuses null, groups, and any name already in the list as an element or group,
    /// ignoring case, so "Jazz FM" blocks "jazz fm".
    /// </summary>
    internal Boolean AddFavorite(List<MediaItem> elements, RALRATRO.Core.SelectGroupDelegate selectGroup, MediaItem source)
    {
        // только элементы
        if (source == null || source.Flag != RALRATRO.Core.Playlist.Flag.Element)
            return false;

        // проверить наличие
        if(elements.FindIndex(el => String.Equals(el.Name, source.Name, StringComparison.InvariantCultureIgnoreCase)) >= 0)
        {
            MessageBox.Show(String.Format(Localizer.Instance.GetString(UI.STR_ELEMENT_EXISTS), source.Name),
                Localizer.Instance.GetString(UI.STR_WARNING), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        // есть группы?
        Int32 gcount = elements.FindAll(el => el.Flag == RALRATRO.Core.Playlist.Flag.Group).Count;
        // With no groups there is nothing to choose, so the copy goes to the top level without
        // showing the dialog.
        if(gcount == 0)
        {
            // добавляем в корневую
            MediaItem element = (MediaItem)source.Clone();
            // Guid.Empty marks a top-level item, the same value FillFavoritesTree puts on the root
            // node.
            element.SetSourceId(Guid.Empty);
            elements.Add(element);
            Dump();
            return true;
        }

        // диалог выбора группы
        Guid gid;
        // The dialog draws its tree with FillFavoritesTree and hands back the chosen node's Guid
        // in gid. When it returns false, nothing is added or saved.
        if(selectGroup(Localizer.Instance.GetString(UI.STR_ADD_FAVORITES), new RALRATRO.Core.BuildTreeDelegate(FillFavoritesTree), elements, out gid))
        {
            // добавляем в группу
            MediaItem element = (MediaItem)source.Clone();
            element.SetSourceId(gid);
            elements.Add(element);
            Dump();
            return true;
        }
        return false;
    }

    /// <summary>
    /// db must be a List&lt;MediaItem&gt;, because the cast below throws for any other collection.
    /// Only the root and groups get nodes, and every node tag is a Guid usable as a parent id.
    /// </summary>
    internal void FillFavoritesTree(TreeView tree, System.Collections.IEnumerable db)
    {
        // BeginUpdate stops a repaint for each added node. EndUpdate sits in finally, so the tree
        // is released even if building throws.
        try
        {
            // запретить перерисовку
            tree.BeginUpdate();
            tree.Nodes.Clear();

            // избранное
            var root = new TreeNode(Localizer.Instance.GetString(UI.STR_FAVORITES));
            root.ImageIndex = root.SelectedImageIndex = SystemImages.Image_Favorites;
            root.Tag = Guid.Empty;
            tree.Nodes.Add(root);

            // построить дерево
            BuildTree((List<MediaItem>)db, root.Nodes, Guid.Empty);
            root.Expand();

            // выбрать узел
            tree.SelectedNode = root;
        }
        finally
        {
            // разрешить перерисовку
            tree.EndUpdate();
        }
    }

    /// <summary>
    /// Offers only the top-level groups plus MediaItem.Root, in MediaItemComparer order. Nested
    /// groups are left out because Find maps any item up to its top-level group.
    /// </summary>
    internal void FillFavoritesComboBox(List<MediaItem> db, ComboBox.ObjectCollection destination)
    {
        destination.Clear();

        // группы верхнего уровня
        var groups = db.FindAll(el => el.GetSourceId() == Guid.Empty && el.Flag == RALRATRO.Core.Playlist.Flag.Group);

        // избранное
        groups.Add(MediaItem.Root);
        groups.Sort(MediaItemComparer.Instance);

        destination.AddRange(groups.ToArray());
        groups = null;
    }

    /// <summary>
    /// Opens the edit dialog with the element's current values and writes them back, then saves,
    /// only on acceptance. For a disabled element the dialog gets an empty address, and the
    /// returned address and player type are not stored, so the old ones stay.
    /// </summary>
    internal override Boolean ApplyElement(AddElementDelegate addElement, MediaItem element)
    {
        string name = element.Name;
        string url = element.GetIsEnabled() ? element.GetUrl() : String.Empty;
        string description = element.GetLabel();
        int type = (int)element.GetPlayerType();
        string webSite = element.GetWebAddress();
        // The bitrate goes to the dialog as text, so 128 becomes "128".
        string bitrate = element.GetBitrate().ToString();
        // Sets Handled to block acceptance when a field is empty. The name is checked first and
        // returns without a message, while a missing description or web site shows the warning.
        ValueInputEventHandler2 handler = delegate(string valueName, string valueUrl, ValueInputEventArgs e) {
            // имя
            if (String.IsNullOrEmpty(e.ValueName))
            {
                e.Handled = true;
                return;
            }

            // автор
            if (e.Handled == false)
                e.Handled = String.IsNullOrEmpty(e.Description);

            // название
            if (e.Handled == false)
                e.Handled = String.IsNullOrEmpty(e.WebSite);

            // выводим сообщение
            if (e.Handled)
            {
                MessageBox.Show(Localizer.Instance.GetString(UI.STR_FILL_REQUIRED_FIELDS), Localizer.Instance.GetString(UI.STR_WARNING), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        };
        if (addElement(Localizer.Instance.GetString(UI.STR_EDIT), Localizer.Instance.GetString(UI.STR_NAME),
            ref name, ref url, ref description, ref type, element.GetIsEnabled(), ref webSite, ref bitrate, handler))
        {
            // изменить
            element.Name = name;
            if (element.GetIsEnabled())
            {
                element.SetUrl(url);
                element.SetPlayerType((TypePlayer)type);
            }
            element.SetLabel(description);
            // The bitrate text is parsed back into the number that is shown and saved.
            element.SetBitrate(Regular.Parse(bitrate));
            element.SetWebAddress(webSite);

            // сохранить
            Dump();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Renames a group. The validator sets Handled for an empty name so the dialog refuses it, and
    /// the item is changed and saved only when the dialog accepts.
    /// </summary>
    internal override Boolean ApplyGroup(AddGroupDelegate addGroup, MediaItem element)
    {
        ValueInputEventHandler valid = new ValueInputEventHandler(delegate(string value, ValueInputEventArgs e) {
            // имя
            e.Handled = String.IsNullOrEmpty(value);
        });
        string group = element.Name;
        if (addGroup(Localizer.Instance.GetString(UI.STR_EDIT), Localizer.Instance.GetString(UI.STR_GROUP_NAME), ref group, valid))
        {
            element.Name = group;
            Dump();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Recurses through groups only, so the nesting is mirrored. For example, top-level group A
    /// holding group B gives Favorites &gt; A &gt; B.
    /// </summary>
    private void BuildTree(List<MediaItem> db, TreeNodeCollection nodes, Guid parentId)
    {
        // Only groups can take items, so stations are not offered.
        var childs = db.FindAll(el => el.GetSourceId() == parentId && el.Flag == RALRATRO.Core.Playlist.Flag.Group);
        foreach(MediaItem el in childs)
        {
            // объект нода
            var node = new TreeNode(el.Name);
            // The tag is the group's Guid, in line with the root's Guid.Empty tag, so any selected
            // node's tag can serve directly as a parent id.
            node.Tag = el.GetId(); // id
            node.ImageIndex = node.SelectedImageIndex = SystemImages.Image_Group_Open;
            nodes.Add(node);
            BuildTree(db, node.Nodes, el.GetId());
        }
        childs = null;
    }

    /// <summary>
    /// Removes the item and everything beneath it, depth first, so no remaining item points at a
    /// removed parent. Deleting group A that holds group B with element C removes C, then B, then
    /// A. Returns false when the item is not in the list.
    /// </summary>
    private Boolean Delete(List<MediaItem> elements, MediaItem element)
    {
        // Only an item of the list takes its children with it; the root is no item.
        if (!elements.Contains(element))
            return false;

        // Remove childs
        var childs = elements.FindAll(el => el.GetSourceId() == element.GetId());
        // The children are gathered into their own list before looping, so the recursive removals
        // change elements and not the collection being enumerated.
        foreach(MediaItem ch in childs)
        {
            Delete(elements, ch);
        }
        childs = null;

        // Remove
        return elements.Remove(element);
    }

    /// <summary>
    /// Moves an element under a group chosen in the same tree dialog AddFavorite uses. Null and
    /// groups are refused, and no name check is made because the item stays in the same list.
    /// </summary>
    internal Boolean MoveItem(List<MediaItem> elements, RALRATRO.Core.SelectGroupDelegate selectGroup, MediaItem element)
    {
        // только элементы
        if (element == null || element.Flag != RALRATRO.Core.Playlist.Flag.Element)
            return false;

        // диалог выбора группы
        Guid group;
        if(selectGroup(Localizer.Instance.GetString(UI.STR_MOVE), new RALRATRO.Core.BuildTreeDelegate(FillFavoritesTree), elements, out group))
        {
            element.SetSourceId(group);
            Dump();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Removes the element and all its descendants through Delete. It saves and returns true only
    /// when the element was actually in the list.
    /// </summary>
    internal override Boolean ContainsElement(List<MediaItem> elements, MediaItem element)
    {
        if(Delete(elements, element))
        {
            Dump();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Clears the view and fills it through BuildTabView with no parent group. As a result, the
    /// element's direct children appear ungrouped and deeper items sit in named groups.
    /// </summary>
    internal override void RenderListItem(ListView listView, MediaItem element, CustomDelegate<MediaItem> enumerate)
    {
        try
        {
            // запретить обновлять
            listView.BeginUpdate();
            // очистить
            listView.Items.Clear();
            listView.Groups.Clear();

            // заполнить
            BuildTabView(listView, null, element.GetId());
        }
        finally
        {
            // разрешить обновление
            listView.EndUpdate();
        }
    }

    /// <summary>
    /// Shows element as the single root node with the primary list's items beneath it. Here tags
    /// hold the items themselves, unlike the Guid tags that FillFavoritesTree uses.
    /// </summary>
    internal override void RenderTreeNode(TreeView treeView, MediaItem element)
    {
        try
        {
            // запретить обновлять
            treeView.BeginUpdate();
            // очистить
            treeView.Nodes.Clear();

            // избранное
            string name = element.DisplayName();

            // создать
            var node = new TreeNode(name);
            node.ImageIndex = node.SelectedImageIndex = SystemImages.Image_Group_Open;
            node.Tag = element;
            treeView.Nodes.Add(node);

            // заполнить
            Int32 counter = 0;
            BuildTreeView(node.Nodes, element.GetId(), ref counter);
            if(ShowCounter && GetModule().Preferences.OptionsView.ShowElementsCount)
            {
                node.Text += String.Format(TextResources.CountFormat, counter);
            }
        }
        finally
        {
            // разрешить обновление
            treeView.EndUpdate();
        }
    }

    /// <summary>
    /// Fills the combo from the primary list. LoadComboItems does the same from the secondary list.
    /// </summary>
    internal override void ResetComboItems(ComboBox.ObjectCollection destination)
    {
        // load elements in xml
        List<MediaItem> model = GetPrimaryItems();

        FillFavoritesComboBox(model, destination);
    }

    /// <summary>
    /// Walks the primary list below id. Each group becomes a ListViewGroup whose header is its full
    /// path, so group Rock inside Music is headed "Music" + GroupSeparator + "Rock". Items join the
    /// group of their direct parent, which turns nested groups into a flat set of list groups.
    /// </summary>
    private void BuildTabView(ListView destination, ListViewGroup parent, Guid id)
    {
        var childs = GetPrimaryItems().FindAll(el2 => el2.GetSourceId() == id);
        foreach(MediaItem el in childs)
        {
            // группа
            if(el.Flag == RALRATRO.Core.Playlist.Flag.Group)
            {
                // данные
                var name = el.Name;
                if (parent != null)
                    name = parent.Header + PlaylistManager.GroupSeparator + name;

                // создать
                var group = new ListViewGroup(name, HorizontalAlignment.Left);
                // Children are built first so that the group can be skipped when it directly holds
                // no items. A group holding only subgroups is dropped while its subgroups still
                // show, and subgroups are added to the view before their parent.
                BuildTabView(destination, group, el.GetId());
                // не пустую добавляем
                if(group.Items.Count > 0)
                {
                    group.Tag = el;
                    destination.Groups.Add(group);
                }
            }
            // элемент
            else if(el.Flag == RALRATRO.Core.Playlist.Flag.Element)
            {
                var item = new ListViewItemExt(el.Name);
                // When parent is null, the items directly under the rendered element get no group.
                item.Group = parent;
                item.ImageIndex = SystemImages.Image_AudioFile;
                item.Tag = el;
                // With the bitrate option on, every row gets exactly one extra subitem, left empty
                // when the bitrate is zero or less, so all rows keep the same subitem count. A
                // bitrate of 128 shows as "128" plus BitrateUnit.
                if (GetModule().Preferences.OptionsView.ShowBitrate)
                {
                    // битрейт
                    if (el.GetBitrate() > 0)
                    {
                        item.SubItems.Add(el.GetBitrate() + TextResources.BitrateUnit);
                    }
                    else
                    {
                        item.SubItems.Add(String.Empty);
                    }
                }
                destination.Items.Add(item);
            }
        }
    }

    /// <summary>
    /// Adds every child of parent from the primary list, groups and elements alike, and recurses
    /// into groups. counter runs across the whole walk, and a group's own count is how much counter
    /// rose during its recursion. Each level adds all its direct children, groups included. Group A
    /// with two elements and subgroup B holding three therefore shows 3 + 3 = 6, and B shows 3.
    /// </summary>
    private void BuildTreeView(TreeNodeCollection nodes, Guid parent, ref Int32 counter)
    {
        var childs = GetPrimaryItems().FindAll(el => el.GetSourceId() == parent);

        // счетчик
        if(ShowCounter && GetModule().Preferences.OptionsView.ShowElementsCount)
        {
            counter += GetPrimaryItems().FindAll(el => el.GetSourceId() == parent).Count;
        }

        // создаем дочерние
        foreach(MediaItem el in childs)
        {
            var node = new TreeNode(el.Name);
            node.Tag = el;
            node.ImageIndex = node.SelectedImageIndex = (el.Flag == RALRATRO.Core.Playlist.Flag.Group) ? SystemImages.Image_Group_Open : SystemImages.Image_VideoFile;
            nodes.Add(node);

            // если группа -> создать дочерние
            if(el.Flag == RALRATRO.Core.Playlist.Flag.Group)
            {
                var oldval = counter;
                BuildTreeView(node.Nodes, el.GetId(), ref counter);
                // счетчик
                if(ShowCounter && GetModule().Preferences.OptionsView.ShowElementsCount)
                {
                    var newval = counter - oldval;
                    node.Text += String.Format(TextResources.CountFormat, newval);
                }
            }
        }
    }

    internal override void LoadComboItems(ComboBox.ObjectCollection destination)
    {
        // load elements in xml
        List<MediaItem> model = GetSecondaryItems();

        FillFavoritesComboBox(model, destination);
    }

    /// <summary>
    /// Works like RenderTreeNode but over the secondary list. It passes the ShowGroupsVideo option,
    /// which decides whether groups get nodes of their own.
    /// </summary>
    internal override void LoadTreeNode(TreeView treeView, MediaItem element)
    {
        try
        {
            // запретить обновлять
            treeView.BeginUpdate();
            // очистить
            treeView.Nodes.Clear();

            // избранное
            string name = element.DisplayName();

            // создать
            var node = new TreeNode(name);
            node.ImageIndex = node.SelectedImageIndex = SystemImages.Image_Group_Open;
            node.Tag = element;
            treeView.Nodes.Add(node);

            // заполнить
            Int32 counter = 0;
            BuildTreeView(node.Nodes, GetModule().Preferences.OptionsView.ShowGroupsVideo, element.GetId(), ref counter);
            if(ShowCounter && GetModule().Preferences.OptionsView.ShowElementsCount)
            {
                node.Text += String.Format(TextResources.CountFormat, counter);
            }
        }
        finally
        {
            // разрешить обновление
            treeView.EndUpdate();
        }
    }

    /// <summary>
    /// When showGroups is off, no group nodes are made and elements under groups at any depth are
    /// added straight into the current collection, which gives one flat list. Only elements raise
    /// counter, so a group's count is the number of elements beneath it at any depth.
    /// </summary>
    private void BuildTreeView(TreeNodeCollection nodes, Boolean showGroups, Guid parent, ref Int32 counter)
    {
        var childs = GetSecondaryItems().FindAll(el => el.GetSourceId() == parent);

        // создаем дочерние
        foreach(MediaItem el in childs)
        {
            TreeNode node = null;
            if((el.Flag == RALRATRO.Core.Playlist.Flag.Group && showGroups == true) || el.Flag == RALRATRO.Core.Playlist.Flag.Element)
            {
                // формируем имя
                string name = el.Name;
                // The bitrate is appended to an element's text only when the option is on and the
                // value is above zero.
                if (el.Flag == RALRATRO.Core.Playlist.Flag.Element && GetModule().Preferences.OptionsView.ShowBitrate && el.GetBitrate() > 0)
                {
                    name += String.Format(TextResources.BitrateFormat, el.GetBitrate());
                }

                node = new TreeNode(name);
                node.Tag = el;
                node.ImageIndex = node.SelectedImageIndex = (el.Flag == RALRATRO.Core.Playlist.Flag.Group) ? SystemImages.Image_Group_Open : SystemImages.Image_VideoFile;
                nodes.Add(node);
                // счетчик
                if (el.Flag == RALRATRO.Core.Playlist.Flag.Element)
                {
                    counter++;
                }
            }

            // если группа -> создать дочерние
            if(el.Flag == RALRATRO.Core.Playlist.Flag.Group)
            {
                var oldval = counter;
                // node is null when groups are hidden, so children go into nodes instead. The
                // count below is written only when showGroups is on, which is also the only case
                // where node exists.
                BuildTreeView(showGroups ? node.Nodes : nodes, showGroups, el.GetId(), ref counter);
                // счетчик
                if(ShowCounter)
                {
                    if (showGroups && GetModule().Preferences.OptionsView.ShowElementsCount)
                    {
                        var newval = counter - oldval;
                        node.Text += String.Format(TextResources.CountFormat, newval);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reads the favorites file written by dump into both lists; a missing file leaves them empty.
    /// </summary>
    internal void Load()
    {
        GetPrimaryItems().Clear();
        GetSecondaryItems().Clear();
        if (!System.IO.File.Exists(GetName()))
            return;
        // Any exception out here ends the read and keeps whatever was already read. ReadElements
        // catches its own errors, so one bad entry drops only that entry.
        try
        {
            using (XmlTextReader reader = new XmlTextReader(GetName()))
            {
                // DTDs are refused and no resolver is set, so parsing never fetches external
                // entities.
                reader.DtdProcessing = DtdProcessing.Prohibit;
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    if (reader.NodeType != XmlNodeType.Element)
                        continue;
                    // A root version value that Version cannot parse throws and ends the load.
                    // Audio-tag entries fill the primary list and video-tag entries the secondary
                    // list, the same pairing dump writes.
                    if (reader.Name == rootTag && reader.GetAttribute(PlaylistManager.VersionAttribute) != null)
                        SetVersion(new Version(reader.GetAttribute(PlaylistManager.VersionAttribute)));
                    else if (reader.Name == PlaylistManager.AudioTag)
                        ReadElements(reader, GetPrimaryItems());
                    else if (reader.Name == PlaylistManager.VideoTag)
                        ReadElements(reader, GetSecondaryItems());
                }
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>The group an added item goes into: the chosen group, or the group of the chosen item.</summary>
    private static Guid GetParentFor(MediaItem selected)
    {
        if (selected == null)
            return Guid.Empty;
        // Selecting an element inside group A yields A's id, so the new item becomes that
        // element's sibling.
        return selected.Flag == RALRATRO.Core.Playlist.Flag.Group ? selected.GetId() : selected.GetSourceId();
    }

    /// <summary>
    /// Asks for a new element starting from empty fields and the WMP player type. On acceptance it
    /// creates the element with a fresh Guid and the module's current mode, places it where
    /// GetParentFor decides, and saves. added stays null when the dialog is cancelled.
    /// </summary>
    internal override Boolean TryAddElement(List<MediaItem> elements, AddElementDelegate addElement, MediaItem selected, out MediaItem added)
    {
        added = null;
        string caption, name;
        // The caption and default name depend on whether the module is in audio mode or not.
        GetAddLabels(out caption, out name);
        string url = String.Empty, description = String.Empty, webSite = String.Empty, bitrate = String.Empty;
        int type = (int)TypePlayer.WMP;
        // The name and the address are needed; the dialog stays open until both are given.
        ValueInputEventHandler2 handler = delegate(string valueName, string valueUrl, ValueInputEventArgs e) {
            e.Handled = String.IsNullOrEmpty(valueName) || String.IsNullOrEmpty(valueUrl);
            if (e.Handled)
            {
                MessageBox.Show(Localizer.Instance.GetString(UI.STR_ENTER_NAME_URL), Localizer.Instance.GetString(UI.STR_WARNING), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        };
        if (!addElement(caption, Localizer.Instance.GetString(UI.STR_NAME), ref name, ref url, ref description, ref type, true, ref webSite, ref bitrate, handler))
            return false;

        added = new MediaItem(Guid.NewGuid(), RALRATRO.Core.Playlist.Flag.Element);
        added.SetMode(GetModule().Mode);
        added.SetSourceId(GetParentFor(selected));
        added.Name = name;
        added.SetUrl(url);
        added.SetPlayerType((TypePlayer)type);
        added.SetLabel(description);
        added.SetWebAddress(webSite);
        added.SetBitrate(Regular.Parse(bitrate));
        // Added by the user: played as typed, and the address stays editable.
        added.SetIsEnabled(true);
        elements.Add(added);
        Dump();
        return true;
    }

    /// <summary>
    /// Creates a group with a fresh Guid, a localized default name and the module's mode, placed
    /// where GetParentFor decides. Empty names are refused by the validator, and added stays null
    /// on cancel.
    /// </summary>
    internal override Boolean TryAddGroup(List<MediaItem> elements, AddGroupDelegate addGroup, MediaItem selected, out MediaItem added)
    {
        added = null;
        ValueInputEventHandler valid = new ValueInputEventHandler(delegate(string value, ValueInputEventArgs e) {
            e.Handled = String.IsNullOrEmpty(value);
        });
        string group = Localizer.Instance.GetString(UI.STR_NEW_GROUP);
        if (!addGroup(Localizer.Instance.GetString(UI.STR_ADD_GROUP), Localizer.Instance.GetString(UI.STR_GROUP_NAME), ref group, valid))
            return false;

        added = new MediaItem(Guid.NewGuid(), RALRATRO.Core.Playlist.Flag.Group);
        added.SetMode(GetModule().Mode);
        added.SetSourceId(GetParentFor(selected));
        added.Name = group;
        elements.Add(added);
        Dump();
        return true;
    }

    /// <summary>
    /// Chooses the audio texts only in Audio mode, and the video texts for every other mode.
    /// </summary>
    protected void GetAddLabels(out string friendlyName, out string newDefaultFileName)
    {
        if (GetModule().Mode == RALRATRO.Core.PlayerMode.Audio)
        {
            friendlyName = Localizer.Instance.GetString(RALRATRO.Core.Localize.UI.STR_ADD_AUDIO);
            newDefaultFileName = Localizer.Instance.GetString(RALRATRO.Core.Localize.UI.STR_NEW_AUDIO);
        }
        else
        {
            friendlyName = Localizer.Instance.GetString(RALRATRO.Core.Localize.UI.STR_ADD_VIDEO);
            newDefaultFileName = Localizer.Instance.GetString(RALRATRO.Core.Localize.UI.STR_NEW_VIDEO);
        }
    }

    /// <summary>
    /// Reads the entry whose start tag is current and adds it to elements. A missing or malformed
    /// id makes the Guid constructor throw, and the catch then skips the entry. Groups take only
    /// the id, parent and flag attributes.
    /// </summary>
    private void ReadElements(XmlTextReader reader, List<MediaItem> elements)
    {
        // чтение
        try
        {
            // атрибуты
            string source = reader.GetAttribute(attrId);
            Guid id = new Guid(source);
            MediaItem element = new MediaItem(id);

            // parent
            string sParent = reader.GetAttribute(attrParentId);
            // A parent shorter than 32 characters is ignored, so the item keeps the parent the
            // constructor gave it. The hyphenated Guid text that WriteElements produces has 36
            // characters and passes.
            if (sParent != null && sParent.Length >= 32)
                element.SetSourceId(new Guid(sParent));

            // flag
            string type = reader.GetAttribute(attrFlag);
            if (!String.IsNullOrEmpty(type))
                element.Flag = (RALRATRO.Core.Playlist.Flag)(Int32.Parse(type));

            // не пишем для групп
            if(element.Flag == RALRATRO.Core.Playlist.Flag.Element)
            {
                // label
                element.SetLabel(reader.GetAttribute(attrLabel));

                // user playerType
                string userType = reader.GetAttribute(attrType);
                if (!String.IsNullOrEmpty(userType))
                    element.SetPlayerType((TypePlayer)(Int32.Parse(userType)));

                string enabled = reader.GetAttribute(attrEnabled);
                // Only the value 1 turns the flag on, and a missing attribute means off. This
                // matches the writer, which writes the attribute only when the flag is set.
                // The writer writes the flag as the stored "on" text, so that text reads as on too.
                if (!String.IsNullOrEmpty(enabled))
                    element.SetIsEnabled(enabled == StringResources.GetString(-853255303) || Int32.Parse(enabled) == 1);
                else
                    element.SetIsEnabled(false);

                // битрейт
                string bitrate = reader.GetAttribute(attrBitrate);
                // The writer leaves this attribute out for a bitrate of zero or less, so null
                // reaches Regular.Parse in that case.
                element.SetBitrate(Regular.Parse(bitrate));

                // url
                element.SetUrl(reader.GetAttribute(attrSource));

                // web address
                element.SetWebAddress(reader.GetAttribute(attrWebAddress));
            }

            // read value
            if (reader.Read() && reader.NodeType == XmlNodeType.Text)
            {
                // The name is the entry's text content. If the next node is not text, the name
                // keeps its constructed value. This Read moves the reader forward, and Load's loop
                // goes on from there.
                element.Name = reader.Value;
            }

            // add element
            elements.Add(element);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Rewrites the whole file from both lists. It is only called through Dump or Refresh, which
    /// hold syncroot. The version is set to the running version first, so the root attribute
    /// records it. Both lists sit inside one head element. Exceptions are swallowed, so callers get
    /// no sign that a save failed.
    /// </summary>
    private void dump()
    {
        try
        {
            // версия
            SetVersion(RALRATRO.Core.Info.Version);

            // save
            string path = this.GetName();

            // пишем
            using (XmlTextWriter writer = new XmlTextWriter(path, System.Text.Encoding.UTF8))
            {
                writer.Formatting = System.Xml.Formatting.Indented;
                writer.WriteStartDocument();
                writer.WriteStartElement(rootTag);
                writer.WriteAttributeString(PlaylistManager.VersionAttribute, GetVersion().ToString());

                // head
                writer.WriteStartElement(PlaylistManager.HeadTag);

                // элементы
                WriteElements(writer, this.GetPrimaryItems(), PlaylistManager.AudioTag);

                // поиск
                WriteElements(writer, this.GetSecondaryItems(), PlaylistManager.VideoTag);

                writer.WriteEndElement(); // /head
                writer.WriteEndElement(); // /root
                writer.WriteEndDocument();
            }
        }
        catch (Exception)
        {

        }
    }

    /// <summary>
    /// Each item has its own try, so an item that throws does not stop the loop from writing the
    /// items after it.
    /// </summary>
    private void WriteElements(XmlTextWriter writer, List<MediaItem> elements, string tag)
    {
        foreach (MediaItem el in elements)
        {
            try
            {
                // Each entry is one element named by tag, with the item's fields as attributes and
                // its name as text content.
                writer.WriteStartElement(tag);

                // id
                writer.WriteAttributeString(attrId, el.GetId().ToString());
                // parent id
                if(el.GetSourceId() != Guid.Empty)
                    writer.WriteAttributeString(attrParentId, el.GetSourceId().ToString());

                // flag
                writer.WriteAttributeString(attrFlag, ((Int32)el.Flag).ToString());

                // Optional values are written only when set: enabled only when on, as the stored
                // on text that ReadElements also accepts; bitrate only above zero; label and web
                // address only when non-empty. Top-level items likewise get no parent attribute.
                if (el.Flag == RALRATRO.Core.Playlist.Flag.Element)
                {
                    // user play type
                    writer.WriteAttributeString(attrType, ((Int32)el.GetPlayerType()).ToString());

                    if (el.GetIsEnabled() == true)
                    {
                        writer.WriteAttributeString(attrEnabled, StringResources.GetString(-853255303));
                    }

                    // url
                    writer.WriteAttributeString(attrSource, el.GetUrl());

                    // битрейт
                    if (el.GetBitrate() > 0)
                    {
                        writer.WriteAttributeString(attrBitrate, el.GetBitrate().ToString());
                    }
                    // label
                    if (!String.IsNullOrEmpty(el.GetLabel()))
                    {
                        writer.WriteAttributeString(attrLabel, el.GetLabel());
                    }
                    // web address
                    if (!String.IsNullOrEmpty(el.GetWebAddress()))
                    {
                        writer.WriteAttributeString(attrWebAddress, el.GetWebAddress());
                    }
                }

                // name
                writer.WriteValue(el.Name);

                writer.WriteEndElement();
            }
            catch (Exception)
            {
            }
        }
    }
    #region Public
    /// <summary>
    /// Saves both lists under the same lock as Dump, so a Refresh and a save after an edit never
    /// write the file at the same time.
    /// </summary>
    internal override void Refresh()
    {
        lock (syncroot)
        {
            dump();
        }
    }

    /// <summary>
    /// The save used after every edit in this class. It holds syncroot for the whole rewrite.
    /// </summary>
    private void Dump()
    {
        lock(syncroot)
        {
            this.dump();
        }
    }
    #endregion

    /// <summary>
    /// Lists elements for a search. A null source gives null, empty text gives all elements, and
    /// otherwise it keeps elements whose name contains the text as a plain substring, ignoring
    /// case, so "rock" matches "Classic Rock FM". Groups and unnamed items never match.
    /// </summary>
    protected override List<MediaItem> BuildElementList(string regex, List<MediaItem> source)
    {
        if(source == null)
            return null;
        Predicate<MediaItem> where = null;
        if(String.IsNullOrEmpty(regex))
        {
            where = el => el.Flag == RALRATRO.Core.Playlist.Flag.Element;
        }
        else
        {
            where = el => el.Flag != RALRATRO.Core.Playlist.Flag.Element ? false : (el.Name == null ? false : (el.Name.IndexOf(regex, StringComparison.InvariantCultureIgnoreCase) != -1));
        }
        List<MediaItem> result = source.FindAll(where);
        return result;
    }

    /// <summary>
    /// Returns the existing node of the item's parent, found by the parent's Guid, rather than
    /// building a new node.
    /// </summary>
    internal override System.Windows.Forms.TreeNode CreateTreeNode(System.Windows.Forms.TreeView treeView, MediaItem el)
    {
        Guid id = el.GetSourceId();

        return PlaylistManager.FindTreeNodeByGuid(treeView, id);
    }

    /// <summary>
    /// Maps an item to the combo index of its top-level group by walking up parent ids. Top-level
    /// items give 0. For element E in group B inside top-level group A, B's parent is A, A's parent
    /// is Guid.Empty, so the walk stops at A and returns A's index. A parent missing from model
    /// gives -1.
    /// </summary>
    private Int32 Find(List<MediaItem> model, ComboBox.ObjectCollection destination, MediaItem find)
    {
        // избранное
        if(find.GetSourceId() == Guid.Empty)
            return 0;

        // группу find1 ищем в model
        MediaItem iterate = find;
        Guid searching;
        do
        {
            searching = iterate.GetSourceId();
            iterate = model.Find(el => el.GetId() == searching);
            // группу find1 не нашли в model
            if(iterate == null)
                return -1;
        } while(iterate.GetSourceId() != Guid.Empty);

        // группу find1 нашли
        return PlaylistManager.IndexOfGuid(destination, iterate.GetId());
    }

    /// <summary>
    /// Looks items up in the primary list, matching ResetComboItems. FindComboIndex uses the
    /// secondary list, as LoadComboItems does.
    /// </summary>
    internal override Int32 IndexOfComboItem(ComboBox.ObjectCollection destination, MediaItem el)
    {
        List<MediaItem> model = GetPrimaryItems();

        return Find(model, destination, el);
    }

    internal override Int32 FindComboIndex(ComboBox.ObjectCollection destination, MediaItem el)
    {
        List<MediaItem> model = GetSecondaryItems();

        return Find(model, destination, el);
    }
}
