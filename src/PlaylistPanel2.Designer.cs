using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using RALRATRO.Core;
using RALRATRO.Core.Controls;
using RALRATRO.Core.Localize;
using RALRATRO.Core.Playlist;
using Action = RALRATRO.Core.Action;

/// <summary>
/// Keys of the values the panels keep in their form's Props file.
/// </summary>
internal static class DataConstants
{
	internal const string PATH_SEPARATOR = "/";
}

internal static class VideoConstants
{
	internal const string VOLUME = "Volume";
	internal const string GUIDS = "Guids";
	internal const string STORES = "Stores";
}

/// <summary>
/// The designer half of the video panel: the playlist tree with its header and group filter, the
/// video host with its controls, the context menu and the actions with their handlers.
/// </summary>
internal sealed partial class PlaylistPanel2
{
	private void InitializeComponent()
	{
		components = new Container();
		actionClose = NewAction(components, string.Empty, delegate { PlaylistVisible = false; });
		actionFavorites = NewAction(components, "Ctrl+F", actionFavorites_Click);
		actionAddFavorites = NewAction(components, "Ctrl+D", delegate { playlistWrapper.AddFavorite(SelectGroupDialog.SelectGroup); });
		actionAddGroup = NewAction(components, "Ctrl+G", delegate { AddGroup(); });
		actionAddElement = NewAction(components, "Insert", delegate { AddElement(); });
		actionEdit = NewAction(components, "F2", delegate { Edit(); });
		actionRemove = NewAction(components, "Delete", delegate { Remove(); });
		actionPlay = NewAction(components, "Space", actionPlay_Click);
		actionStop = NewAction(components, "Ctrl+S", delegate { StopMedia(); });
		actionMute = NewAction(components, "Ctrl+M", delegate { player.ToggleMute(); });
		actionFullScreen = NewAction(components, "F11", delegate { player.FullScreen = !player.FullScreen; });
		actionOpenInWebSite = NewAction(components, string.Empty, delegate { playlistWrapper.GoToChannelSite(); });
		actionMove = NewAction(components, string.Empty, delegate { playlistWrapper.Move(SelectGroupDialog.SelectGroup); });
		actionWrongChannel = NewAction(components, string.Empty, delegate { playlistWrapper.NotifyBroken(); });
		// The images are blank, so the player buttons show a sign as their caption.
		actionPlay.Caption = "\u25BA";
		actionStop.Caption = "\u25A0";
		actionMute.Caption = "\u266A";
		actionFullScreen.Caption = "\u25A1";

		PlaylistSplitContainer = new KryptonSplitContainer();
		kryptonHeader = new KryptonHeader();
		buttonClose = new ButtonSpecAny();
		buttonFavorites = new ButtonSpecAny();
		findList = new KryptonComboBox();
		PlaylistTree = new TreeView();
		scriptPanel = new KryptonPanel();
		ControlsToolStrip = new ToolStrip();
		playButton = NewButton("\u25BA");
		stopButton = NewButton("\u25A0");
		separatorPlayback = new ToolStripSeparator();
		muteButton = NewButton("\u266A");
		volume = new ToolStripTransparentTrackBar();
		separatorFullScreen = new ToolStripSeparator();
		fullScreenButton = NewButton("\u25A1");
		playlistContextMenu = new ContextMenuStrip(components);
		addToFavoritesToolStripMenuItem = new ToolStripMenuItem();
		separatorFavorites = new ToolStripSeparator();
		addGroupToolStripMenuItem = new ToolStripMenuItem();
		addVideoToolStripMenuItem = new ToolStripMenuItem();
		editToolStripMenuItem = new ToolStripMenuItem();
		removeToolStripMenuItem = new ToolStripMenuItem();
		separatorMove = new ToolStripSeparator();
		moveToolStripMenuItem = new ToolStripMenuItem();
		openInWebSiteToolStripMenuItem = new ToolStripMenuItem();
		brokenRequestToolStripMenuItem = new ToolStripMenuItem();
		SuspendLayout();

		buttonClose.Text = "\u00D7";
		kryptonHeader.ButtonSpecs.Add(buttonClose);
		kryptonHeader.ButtonSpecs.Add(buttonFavorites);
		findList.Dock = DockStyle.Top;
		findList.DropDownStyle = ComboBoxStyle.DropDownList;
		findList.Name = "findList";
		PlaylistTree.Dock = DockStyle.Fill;
		PlaylistTree.HideSelection = false;
		PlaylistTree.Name = "PlaylistTree";
		PlaylistTree.ContextMenuStrip = playlistContextMenu;
		PlaylistSplitContainer.Dock = DockStyle.Fill;
		PlaylistSplitContainer.Name = "PlaylistSplitContainer";
		PlaylistSplitContainer.Size = new Size(600, 400);
		PlaylistSplitContainer.FixedPanel = FixedPanel.Panel1;
		PlaylistSplitContainer.SplitterDistance = 200;
		PlaylistSplitContainer.Panel1.Controls.Add(PlaylistTree);
		PlaylistSplitContainer.Panel1.Controls.Add(findList);
		PlaylistSplitContainer.Panel1.Controls.Add(kryptonHeader);

		volume.Minimum = 0;
		volume.Maximum = 100;
		volume.ValueChanged += delegate { if (player != null) player.Volume = volume.Value; };
		ControlsToolStrip.GripStyle = ToolStripGripStyle.Hidden;
		ControlsToolStrip.Dock = DockStyle.Top;
		ControlsToolStrip.Name = "ControlsToolStrip";
		ControlsToolStrip.Items.AddRange(new ToolStripItem[] { playButton, stopButton, separatorPlayback, muteButton, volume, separatorFullScreen, fullScreenButton });
		scriptPanel.Dock = DockStyle.Fill;
		scriptPanel.BackColor = Color.Black;
		scriptPanel.Name = "scriptPanel";
		PlaylistSplitContainer.Panel2.Controls.Add(scriptPanel);
		PlaylistSplitContainer.Panel2.Controls.Add(ControlsToolStrip);

		playlistContextMenu.Items.AddRange(new ToolStripItem[] { addToFavoritesToolStripMenuItem, separatorFavorites, addGroupToolStripMenuItem, addVideoToolStripMenuItem, editToolStripMenuItem, removeToolStripMenuItem, separatorMove, moveToolStripMenuItem, openInWebSiteToolStripMenuItem, brokenRequestToolStripMenuItem });

		SetControlAction(buttonClose, actionClose);
		SetControlAction(buttonFavorites, actionFavorites);
		SetControlAction(playButton, actionPlay);
		SetControlAction(stopButton, actionStop);
		SetControlAction(muteButton, actionMute);
		SetControlAction(fullScreenButton, actionFullScreen);
		SetControlAction(addToFavoritesToolStripMenuItem, actionAddFavorites);
		SetControlAction(addGroupToolStripMenuItem, actionAddGroup);
		SetControlAction(addVideoToolStripMenuItem, actionAddElement);
		SetControlAction(editToolStripMenuItem, actionEdit);
		SetControlAction(removeToolStripMenuItem, actionRemove);
		SetControlAction(moveToolStripMenuItem, actionMove);
		SetControlAction(openInWebSiteToolStripMenuItem, actionOpenInWebSite);
		SetControlAction(brokenRequestToolStripMenuItem, actionWrongChannel);

		mainPanel.Controls.Add(PlaylistSplitContainer);
		Name = "PlaylistPanel2";
		Size = new Size(600, 400);
		ResumeLayout(false);
	}

	private bool IsFavorites()
	{
		return Favorites;
	}

	private void UpdateOnlineStrings()
	{
		onlineStrings[0] = Localizer.Instance.GetString(UI.STR_ONLINE);
		onlineStrings[1] = Localizer.Instance.GetString(UI.STR_OFFLINE);
	}

	private void StopMedia()
	{
		player.Stop();
	}

	/// <summary>Shows the group filter as the view options say.</summary>
	private void UpdateActions()
	{
		findList.Visible = module.Preferences.OptionsView.ShowGroupFilterVideo;
	}

	internal bool StretchToFit
	{
		set { player.StretchToFit = value; }
	}

	/// <summary>Brings the enabled and checked state of every action up to date.</summary>
	public override void Idle()
	{
		base.Idle();
		if (player == null)
		{
			return;
		}
		MediaItem selected = PlaylistTree.SelectedNode == null ? null : PlaylistTree.SelectedNode.Tag as MediaItem;
		bool isItem = selected != null && selected != MediaItem.Root;
		bool isStation = isItem && selected.Flag == Flag.Element;
		actionPlay.Enabled = player.AllowPlay || player.AllowPause || isStation;
		actionStop.Enabled = player.AllowStop;
		actionMute.Enabled = player.AllowMute;
		actionMute.Checked = player.Mute;
		actionFullScreen.Enabled = player.AllowFullScreen;
		actionFullScreen.Checked = player.FullScreen;
		volume.Enabled = player.AllowVolume;
		actionAddElement.Enabled = Favorites;
		actionAddGroup.Enabled = Favorites;
		actionEdit.Enabled = Favorites && isItem;
		actionRemove.Enabled = Favorites && isItem;
		actionAddFavorites.Enabled = !Favorites && isStation;
		actionMove.Enabled = Favorites && isStation;
		actionOpenInWebSite.Enabled = isStation && selected.AllowWeb();
		actionWrongChannel.Enabled = !Favorites && isStation;
		actionClose.Enabled = PlaylistVisible;
	}

	/// <summary>Pauses or resumes the channel playing, or plays the selected one.</summary>
	private void actionPlay_Click(object sender, EventArgs e)
	{
		if (player.AllowPause || player.AllowPlay)
		{
			player.Play();
		}
		else if (PlaylistTree.SelectedNode != null)
		{
			player.Play(PlaylistTree.SelectedNode.Tag);
		}
	}

	/// <summary>Switches between the channel list and the favorites, each keeping its selection.</summary>
	private void actionFavorites_Click(object sender, EventArgs e)
	{
		playlistWrapper.SaveSelected();
		Favorites = !Favorites;
		UpdatePlaylist();
	}
}
