using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using RALRATRO.Core;
using RALRATRO.Core.Controls;
using RALRATRO.Core.Localize;
using RALRATRO.Core.Native;
using RALRATRO.Core.Options;
using RALRATRO.Core.Player;
using RALRATRO.Core.Playlist;
using Action = RALRATRO.Core.Action;

internal sealed partial class PlaylistPanel2 : ModuleControl, IMessageFilter, IMediaControl
{
    private IContainer components;
    public KryptonSplitContainer PlaylistSplitContainer;
    public TreeView PlaylistTree;
    private KryptonHeader kryptonHeader;
    private ButtonSpecAny buttonClose;
    private Action actionClose;
    private Action actionFavorites;
    private ButtonSpecAny buttonFavorites;
    private ContextMenuStrip playlistContextMenu;
    private ToolStripMenuItem addToFavoritesToolStripMenuItem;
    private ToolStripSeparator separatorFavorites;
    private ToolStripMenuItem addGroupToolStripMenuItem;
    private Action actionAddFavorites;
    private Action actionAddGroup;
    private Action actionAddElement;
    private Action actionRemove;
    private Action actionEdit;
    private ToolStripMenuItem addVideoToolStripMenuItem;
    private ToolStripMenuItem editToolStripMenuItem;
    private ToolStripMenuItem removeToolStripMenuItem;
    public ToolStrip ControlsToolStrip;
    private ToolStripButton playButton;
    private ToolStripButton stopButton;
    private ToolStripSeparator separatorPlayback;
    private ToolStripButton muteButton;
    private ToolStripTransparentTrackBar volume;
    private Action actionPlay;
    private Action actionStop;
    private Action actionMute;
    private KryptonComboBox findList;
    private Action actionFullScreen;
    private ToolStripSeparator separatorFullScreen;
    private ToolStripButton fullScreenButton;
    private KryptonPanel scriptPanel;
    private ToolStripSeparator separatorMove;
    private ToolStripMenuItem moveToolStripMenuItem;
    private Action actionOpenInWebSite;
    private Action actionMove;
    private ToolStripMenuItem openInWebSiteToolStripMenuItem;
    private ToolStripMenuItem brokenRequestToolStripMenuItem;
    private Action actionWrongChannel;
    private PlaylistVideoWrapper playlistWrapper;
    private VideoPlayerManager player;
    /// <summary>
    /// Index 0 holds the online text and index 1 the offline text. Both stay null until ChangeUI or
    /// the first GetOnline call fills them.
    /// </summary>
    private string[] onlineStrings = new string[2];

    /// <summary>
    /// This constructor leaves player and playlistWrapper null. Idle returns early in that case.
    /// </summary>
    public PlaylistPanel2()
    {
        InitializeComponent();
    }

    public PlaylistPanel2(Module parentModule)
        : base(parentModule)
    {
        InitializeComponent();
        // The player is built on scriptPanel, so InitializeComponent has to run first. The wrapper
        // needs the player, so the player must exist before it.
        player = new VideoPlayerManager(scriptPanel);
        // Favorites goes in as a delegate, so the wrapper reads the current state on every call
        // rather than a value fixed here.
        playlistWrapper = new PlaylistVideoWrapper(module, player, PlaylistTree, findList.ComboBox, new GetBooleanDelegate(IsFavorites));
        PlaylistTree.ImageList = GetImageList();
    }

    /// <summary>
    /// The actions and the context menu were created on components, so they are disposed here with
    /// it.
    /// </summary>
    protected override void Dispose(bool flag)
    {
        if ((flag) && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(flag);
    }

    #region IMediaControl Members

    /// <summary>
    /// These four report Enabled as Idle last set it. They can lag behind the selection until the
    /// next Idle.
    /// </summary>
    public bool IsAddGroupEnabled
    {
        get { return (actionAddGroup.Enabled); }
    }

    public bool IsAddElementEnabled
    {
        get { return (actionAddElement.Enabled); }
    }

    public bool IsEditEnabled
    {
        get { return (actionEdit.Enabled); }
    }

    public bool IsRemoveEnabled
    {
        get { return (actionRemove.Enabled); }
    }

    public void AddGroup()
    {
        playlistWrapper.AddGroup(new AddGroupDelegate(RALRATRO.InputDialog.ShowInputDialog));
    }

    public void AddElement()
    {
        playlistWrapper.AddElement(new AddElementDelegate(StreamSettingsDialog.TryEdit));
    }

    public void Edit()
    {
        playlistWrapper.Edit(new AddElementDelegate(StreamSettingsDialog.TryEdit), new AddGroupDelegate(RALRATRO.InputDialog.ShowInputDialog));
    }

    public void Find()
    {
        playlistWrapper.Find(new FindDialogDelegate(SearchDialog.ShowSearchDialog));
    }

    public string GetOnline()
    {
        // Filled on demand for callers that ask before ChangeUI has run.
        if ((onlineStrings[0] == null) || (onlineStrings[1] == null))
        {
            UpdateOnlineStrings();
        }
        return (player.IsOnline ? onlineStrings[0] : onlineStrings[1]);
    }

    public string GetStatus()
    {
        return (player.Status);
    }

    public void OnClosed()
    {
        // The filter is removed first, so Escape no longer reaches the player while it stops and
        // is disposed.
        Application.RemoveMessageFilter(this);
        StopMedia();
        BaseForm mainForm = FindForm() as BaseForm;
        if (mainForm != null)
        {
            // Keys are Name plus separator plus constant. With Name "PlaylistPanel2" the key is
            // "PlaylistPanel2/Volume".
            mainForm.AddValue(Name + DataConstants.PATH_SEPARATOR + VideoConstants.VOLUME, player.Volume, false);
            // SaveSelected runs before Guids and Stores are read, so the stored arrays include the
            // current selection.
            playlistWrapper.SaveSelected();
            mainForm.AddValue(Name + DataConstants.PATH_SEPARATOR + VideoConstants.GUIDS, playlistWrapper.Guids, false);
            mainForm.AddValue(Name + DataConstants.PATH_SEPARATOR + VideoConstants.STORES, playlistWrapper.Stores, false);
        }
        if (player != null)
        {
            player.Dispose();
        }
    }

    public void OnLoad()
    {
        // Only Bottom moves the toolbar. Any other value keeps the Top dock set in
        // InitializeComponent.
        if (module.Preferences.OptionsView.ControlsVideo == DockStyle.Bottom)
        {
            ControlsToolStrip.Dock = DockStyle.Bottom;
        }
        player.CreateControls();
        player.ChangeUI(new GetStringDelegate(Localizer.Instance.GetString));
        player.StretchToFit = module.Preferences.OptionsVideo.StretchToFit;
        BaseForm mainForm = FindForm() as BaseForm;
        if (mainForm != null)
        {
            object value = mainForm.GetValue(Name + DataConstants.PATH_SEPARATOR + VideoConstants.VOLUME);
            if (value != null)
            {
                // The unboxing cast throws if the stored value is not an int.
                player.Volume = (int)value;
            }
            value = mainForm.GetValue(Name + DataConstants.PATH_SEPARATOR + VideoConstants.GUIDS);
            // A stored array is taken only when its length matches the wrapper's current one.
            // Otherwise the wrapper keeps its own values.
            if ((value is Guid[]) && (((Guid[])value).Length == playlistWrapper.Guids.Length))
            {
                playlistWrapper.Guids = (Guid[])value;
            }
            value = mainForm.GetValue(Name + DataConstants.PATH_SEPARATOR + VideoConstants.STORES);
            if ((value is StoreElement[]) && (((StoreElement[])value).Length == playlistWrapper.Stores.Length))
            {
                playlistWrapper.Stores = (StoreElement[])value;
            }
        }
        // If the value differs, setting the trackbar raises ValueChanged, which writes the same
        // volume back to the player.
        volume.Value = player.Volume;
        player.SetActive(TypePlayer.Online);
        // The filter is added last, so PreFilterMessage only reaches a player that is fully set
        // up.
        Application.AddMessageFilter(this);
    }

    public void ReloadPlaylist()
    {
        StopMedia();
        UpdatePlaylist();
    }

    public void Remove()
    {
        playlistWrapper.Remove();
    }

    public void SetFocus()
    {
        Focus();
    }

    public void UpdatePlaylist()
    {
        // The filter visibility follows the options before the wrapper refills the tree and the
        // filter.
        UpdateActions();
        playlistWrapper.UpdatePlaylist();
    }

    #endregion

    #region IMessageFilter Members

    /// <summary>
    /// As an application filter this sees key presses for the whole thread, not only while the
    /// panel has focus. A true result swallows the Escape, and that happens only when
    /// FromFullScreen returns true.
    /// </summary>
    public bool PreFilterMessage(ref Message m)
    {
        if (m.Msg == ExConstants.WM_KEYDOWN)
        {
            // WParam carries the virtual key code. The mask drops any modifier bits.
            Keys keys = (Keys)(int)m.WParam & Keys.KeyCode;
            switch (keys)
            {
                case Keys.Escape:
                    return (player.FromFullScreen());
            }
        }
        return (false);
    }

    #endregion

    public override void ChangeUI(GetStringDelegate function)
    {
        kryptonHeader.Values.Heading = function(UI.STR_PLAYLIST);
        actionClose.Hint = function(UI.STR_CLOSE);
        // The favorites caption and hint share one localized string.
        actionFavorites.Caption = actionFavorites.Hint = function(UI.STR_FAVORITES);
        actionAddFavorites.Caption = function(UI.STR_ADD_FAVORITES);
        actionAddGroup.Caption = function(UI.STR_ADD_GROUP);
        actionAddElement.Caption = function(UI.STR_ADD_VIDEO);
        actionEdit.Caption = function(UI.STR_EDIT);
        actionRemove.Caption = function(UI.STR_REMOVE);
        actionMove.Caption = function(UI.STR_MOVE);
        actionOpenInWebSite.Caption = function(UI.STR_CHANNEL_SITE);
        actionWrongChannel.Caption = function(UI.STR_BROKEN_CHANNEL);
        actionPlay.Hint = function(UI.STR_PLAY);
        actionStop.Hint = function(UI.STR_STOP);
        actionMute.Hint = function(UI.STR_MUTE);
        volume.ToolTipText = function(UI.STR_VOLUME);
        actionFullScreen.Hint = function(UI.STR_FULL_SCREEN);
        // Refreshed so GetOnline returns text in the new language.
        UpdateOnlineStrings();
        player.ChangeUI(function);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public bool Favorites
    {
        // The state lives in actionFavorites.Checked, so setting it also updates the check state
        // of the linked header button.
        get { return (actionFavorites.Checked); }
        set { actionFavorites.Checked = value; }
    }

    public Grouping Grouping
    {
        get { return (module.Preferences.OptionsView.GroupingVideo); }
        set { module.Preferences.OptionsView.GroupingVideo = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public bool PlaylistVisible
    {
        // Hidden means Panel1 is collapsed. The video side stays shown.
        get { return (!PlaylistSplitContainer.Panel1Collapsed); }
        set { PlaylistSplitContainer.Panel1Collapsed = !value; }
    }
}
