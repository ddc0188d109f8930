using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using RALRATRO.Core;
using RALRATRO.Core.Controls;
using RALRATRO.Core.Localize;
using RALRATRO.Core.Options;
using RALRATRO.Core.Player;
using RALRATRO.Core.Playlist;
using Action = RALRATRO.Core.Action;

/// <summary>
/// The designer half of the audio panel: its controls and actions, the getters the playlist
/// wrapper reads, the idle pass and the handlers.
/// </summary>
internal sealed partial class PlaylistPanel
{
	private Control lastFocused;

	private void InitializeComponent()
	{
		components = new Container();
		actionAudioPlay = NewAction(components, "Space", actionAudioPlay_Click);
		actionAudioStop = NewAction(components, "Ctrl+S", actionAudioStop_Click);
		actionAudioMute = NewAction(components, "Ctrl+M", actionAudioMute_Click);
		actionAudioFavorites = NewAction(components, "Ctrl+F", actionAudioFavorites_Click);
		actionAudioAddToFavorites = NewAction(components, "Ctrl+D", actionAudioAddToFavorites_Click);
		actionAudioAdd = NewAction(components, "Insert", delegate { AddElement(); });
		actionAudioAddGroup = NewAction(components, "Ctrl+G", delegate { AddGroup(); });
		actionAudioEdit = NewAction(components, "F2", delegate { Edit(); });
		actionAudioRemove = NewAction(components, "Delete", delegate { Remove(); });
		actionAudioClose = NewAction(components, string.Empty, delegate { PlaylistVisible = false; });
		actionAudioMove = NewAction(components, string.Empty, delegate { playlist.Move(SelectGroupDialog.SelectGroup); });
		actionAudioSiteChannel = NewAction(components, string.Empty, delegate { playlist.GoToChannelSite(); });
		actionAudioBrokenChannel = NewAction(components, string.Empty, delegate { playlist.NotifyBroken(); });
		actionAudioFavorites.ImageIndex = SystemImages.Image_Favorites;
		// The images are blank, so the playback buttons show a sign as their caption.
		actionAudioPlay.Caption = "\u25BA";
		actionAudioStop.Caption = "\u25A0";
		actionAudioMute.Caption = "\u266A";

		ToolBar = new ToolStrip();
		buttonAudioPlay = NewButton("\u25BA");
		buttonAudioStop = NewButton("\u25A0");
		separatorAudioVolume = new ToolStripSeparator();
		buttonAudioMute = NewButton("\u266A");
		trackBarAudioVolume = new ToolStripTransparentTrackBar();
		buttonAudioFavorites = NewButton(string.Empty);
		separatorAudioGrouping = new ToolStripSeparator();
		labelAudio = new ToolStripLabel();
		ToolBarComboBox = new ToolStripComboBox();
		PlaylistSplitContainer = new KryptonSplitContainer();
		kryptonHeaderPlaylist = new KryptonHeader();
		playlistCloseSpec = new ButtonSpecAny();
		comboBoxPlaylist = new KryptonComboBox();
		CategoryTree = new TreeView();
		PlaylistListView = new VistaListView();
		columnHeaderAudioTitle = new ColumnHeader();
		columnHeaderAudioBitrate = new ColumnHeader();
		contextMenuStripAudio = new ContextMenuStrip(components);
		toolStripMenuItemAudioTreeViewPlaylist = new ToolStripMenuItem();
		toolStripSeparatorAudioFavorites = new ToolStripSeparator();
		toolStripMenuItemAudioSetFavorite = new ToolStripMenuItem();
		toolStripMenuItemAudioAddToFavorites = new ToolStripMenuItem();
		toolStripMenuItemAudioGrouping = new ToolStripMenuItem();
		toolStripMenuItemAudioMove = new ToolStripMenuItem();
		toolStripMenuItemAudioSiteChannel = new ToolStripMenuItem();
		contextMenuStripPlaylist = new ContextMenuStrip(components);
		toolStripMenuItemPlaylistPlay = new ToolStripMenuItem();
		toolStripMenuItemPlaylistStop = new ToolStripMenuItem();
		toolStripMenuItemPlaylistMute = new ToolStripMenuItem();
		toolStripMenuItemPlaylistClosePlaylist = new ToolStripMenuItem();
		ToolStripMenuItem addItem = new ToolStripMenuItem();
		ToolStripMenuItem addGroupItem = new ToolStripMenuItem();
		ToolStripMenuItem editItem = new ToolStripMenuItem();
		ToolStripMenuItem removeItem = new ToolStripMenuItem();
		ToolStripMenuItem brokenItem = new ToolStripMenuItem();
		SuspendLayout();

		// Tool bar: playback, volume, favorites and the group filter.
		ToolBar.GripStyle = ToolStripGripStyle.Hidden;
		ToolBar.Dock = DockStyle.Top;
		ToolBar.Name = "ToolBar";
		trackBarAudioVolume.Minimum = 0;
		trackBarAudioVolume.Maximum = 100;
		trackBarAudioVolume.ValueChanged += trackBarAudioVolume_ValueChanged;
		ToolBarComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		ToolBarComboBox.Name = "ToolBarComboBox";
		ToolBar.Items.AddRange(new ToolStripItem[] { buttonAudioPlay, buttonAudioStop, separatorAudioVolume, buttonAudioMute, trackBarAudioVolume, buttonAudioFavorites, separatorAudioGrouping, labelAudio, ToolBarComboBox });

		// The category tree with its header and group filter, and the list of stations.
		PlaylistSplitContainer.Dock = DockStyle.Fill;
		PlaylistSplitContainer.Name = "PlaylistSplitContainer";
		PlaylistSplitContainer.Size = new Size(600, 375);
		PlaylistSplitContainer.FixedPanel = FixedPanel.Panel1;
		PlaylistSplitContainer.SplitterDistance = 200;
		kryptonHeaderPlaylist.Name = "kryptonHeaderPlaylist";
		playlistCloseSpec.Text = "\u00D7";
		kryptonHeaderPlaylist.ButtonSpecs.Add(playlistCloseSpec);
		comboBoxPlaylist.Dock = DockStyle.Top;
		comboBoxPlaylist.DropDownStyle = ComboBoxStyle.DropDownList;
		comboBoxPlaylist.Name = "comboBoxPlaylist";
		CategoryTree.Dock = DockStyle.Fill;
		CategoryTree.HideSelection = false;
		CategoryTree.Name = "CategoryTree";
		CategoryTree.ContextMenuStrip = contextMenuStripAudio;
		CategoryTree.Enter += delegate { lastFocused = CategoryTree; };
		PlaylistSplitContainer.Panel1.Controls.Add(CategoryTree);
		PlaylistSplitContainer.Panel1.Controls.Add(comboBoxPlaylist);
		PlaylistSplitContainer.Panel1.Controls.Add(kryptonHeaderPlaylist);
		columnHeaderAudioTitle.Width = 260;
		columnHeaderAudioBitrate.Width = 80;
		PlaylistListView.Columns.AddRange(new ColumnHeader[] { columnHeaderAudioTitle, columnHeaderAudioBitrate });
		PlaylistListView.Dock = DockStyle.Fill;
		PlaylistListView.FullRowSelect = true;
		PlaylistListView.HideSelection = false;
		PlaylistListView.MultiSelect = false;
		PlaylistListView.Name = "PlaylistListView";
		PlaylistListView.View = View.Details;
		PlaylistListView.ContextMenuStrip = contextMenuStripAudio;
		PlaylistListView.Enter += delegate { lastFocused = PlaylistListView; };
		PlaylistSplitContainer.Panel2.Controls.Add(PlaylistListView);

		contextMenuStripAudio.Items.AddRange(new ToolStripItem[] { toolStripMenuItemAudioTreeViewPlaylist, toolStripSeparatorAudioFavorites, toolStripMenuItemAudioSetFavorite, toolStripMenuItemAudioAddToFavorites, toolStripMenuItemAudioMove, addItem, addGroupItem, editItem, removeItem, toolStripMenuItemAudioGrouping, toolStripMenuItemAudioSiteChannel, brokenItem });
		toolStripMenuItemAudioTreeViewPlaylist.Click += delegate { PlaylistVisible = !PlaylistVisible; };
		toolStripMenuItemAudioGrouping.Click += delegate
		{
			module.Preferences.OptionsView.ShowGroupFilterAudio = !module.Preferences.OptionsView.ShowGroupFilterAudio;
			UpdatePlaylist();
		};
		contextMenuStripPlaylist.Items.AddRange(new ToolStripItem[] { toolStripMenuItemPlaylistPlay, toolStripMenuItemPlaylistStop, toolStripMenuItemPlaylistMute, toolStripMenuItemPlaylistClosePlaylist });
		kryptonHeaderPlaylist.ContextMenuStrip = contextMenuStripPlaylist;

		SetControlAction(buttonAudioPlay, actionAudioPlay);
		SetControlAction(toolStripMenuItemPlaylistPlay, actionAudioPlay);
		SetControlAction(buttonAudioStop, actionAudioStop);
		SetControlAction(toolStripMenuItemPlaylistStop, actionAudioStop);
		SetControlAction(buttonAudioMute, actionAudioMute);
		SetControlAction(toolStripMenuItemPlaylistMute, actionAudioMute);
		SetControlAction(buttonAudioFavorites, actionAudioFavorites);
		SetControlAction(toolStripMenuItemAudioSetFavorite, actionAudioFavorites);
		SetControlAction(toolStripMenuItemAudioAddToFavorites, actionAudioAddToFavorites);
		SetControlAction(toolStripMenuItemAudioMove, actionAudioMove);
		SetControlAction(toolStripMenuItemAudioSiteChannel, actionAudioSiteChannel);
		SetControlAction(brokenItem, actionAudioBrokenChannel);
		SetControlAction(addItem, actionAudioAdd);
		SetControlAction(addGroupItem, actionAudioAddGroup);
		SetControlAction(editItem, actionAudioEdit);
		SetControlAction(removeItem, actionAudioRemove);
		SetControlAction(playlistCloseSpec, actionAudioClose);
		SetControlAction(toolStripMenuItemPlaylistClosePlaylist, actionAudioClose);

		mainPanel.Controls.Add(PlaylistSplitContainer);
		mainPanel.Controls.Add(ToolBar);
		Name = "PlaylistPanel";
		Size = new Size(600, 400);
		ResumeLayout(false);
	}

	#region Getters handed to the playlist wrapper

	/// <summary>The group filter: in the category tree, or in the tool bar.</summary>
	private ComboBox getComboBoxGrouping()
	{
		if (module.Preferences.OptionsView.GroupFilterAudio == DockStyle.Left)
		{
			return comboBoxPlaylist.ComboBox;
		}
		return ToolBarComboBox.ComboBox;
	}

	private bool getGroupingEnable()
	{
		return Favorites;
	}

	private bool getGroupingNoGrouping()
	{
		return PlaylistVisible;
	}

	/// <summary>The tree or the list, whichever had the focus last.</summary>
	private Control getBrokenChannel()
	{
		return lastFocused ?? PlaylistListView;
	}

	#endregion

	/// <summary>Shows the bitrate column and the group filter as the view options say.</summary>
	private void updatePlaylist()
	{
		OptionsView view = module.Preferences.OptionsView;
		bool bitrate = view.ShowBitrate;
		if (bitrate && !PlaylistListView.Columns.Contains(columnHeaderAudioBitrate))
		{
			PlaylistListView.Columns.Add(columnHeaderAudioBitrate);
		}
		else if (!bitrate && PlaylistListView.Columns.Contains(columnHeaderAudioBitrate))
		{
			PlaylistListView.Columns.Remove(columnHeaderAudioBitrate);
		}
		bool inTree = view.GroupFilterAudio == DockStyle.Left;
		comboBoxPlaylist.Visible = view.ShowGroupFilterAudio && inTree;
		ToolBarComboBox.Visible = view.ShowGroupFilterAudio && !inTree;
		labelAudio.Visible = ToolBarComboBox.Visible;
		separatorAudioGrouping.Visible = ToolBarComboBox.Visible;
	}

	private void savePlaylist()
	{
		playlist.SaveSelected();
	}

	private void restorePlaylist()
	{
		UpdatePlaylist();
	}

	private void updateItemOnlineStatus()
	{
		onlineStatus[0] = Localizer.Instance.GetString(UI.STR_ONLINE);
		onlineStatus[1] = Localizer.Instance.GetString(UI.STR_OFFLINE);
	}

	private MediaItem GetSelectedItem()
	{
		if (lastFocused == CategoryTree && CategoryTree.SelectedNode != null)
		{
			return CategoryTree.SelectedNode.Tag as MediaItem;
		}
		return PlaylistListView.SelectedItems.Count > 0 ? PlaylistListView.SelectedItems[0].Tag as MediaItem : null;
	}

	/// <summary>Brings the enabled and checked state of every action up to date.</summary>
	public override void Idle()
	{
		base.Idle();
		if (player == null)
		{
			return;
		}
		MediaItem selected = GetSelectedItem();
		bool isItem = selected != null && selected != MediaItem.Root;
		bool isStation = isItem && selected.Flag == Flag.Element;
		actionAudioPlay.Enabled = player.AllowPlay || player.AllowPause || isStation;
		actionAudioStop.Enabled = player.AllowStop;
		actionAudioMute.Enabled = player.AllowMute;
		actionAudioMute.Checked = player.Mute;
		actionAudioAdd.Enabled = Favorites;
		actionAudioAddGroup.Enabled = Favorites;
		actionAudioEdit.Enabled = Favorites && isItem;
		actionAudioRemove.Enabled = Favorites && isItem;
		actionAudioAddToFavorites.Enabled = !Favorites && isStation;
		actionAudioMove.Enabled = Favorites && isStation;
		actionAudioSiteChannel.Enabled = isStation && selected.AllowWeb();
		actionAudioBrokenChannel.Enabled = !Favorites && isStation;
		actionAudioClose.Enabled = PlaylistVisible;
	}

	#region Handlers

	/// <summary>Pauses or resumes the station playing, or plays the selected one.</summary>
	private void actionAudioPlay_Click(object sender, EventArgs e)
	{
		if (player.AllowPause || player.AllowPlay)
		{
			player.Play();
		}
		else if (PlaylistListView.SelectedItems.Count > 0)
		{
			player.Play(PlaylistListView.SelectedItems[0].Tag);
		}
	}

	private void actionAudioStop_Click(object sender, EventArgs e)
	{
		player.Stop();
	}

	private void actionAudioMute_Click(object sender, EventArgs e)
	{
		player.ToggleMute();
	}

	private void trackBarAudioVolume_ValueChanged(object sender, EventArgs e)
	{
		if (player != null)
		{
			player.Volume = trackBarAudioVolume.Value;
		}
	}

	/// <summary>Switches between the channel list and the favorites, each keeping its selection.</summary>
	private void actionAudioFavorites_Click(object sender, EventArgs e)
	{
		playlist.SaveSelected();
		Favorites = !Favorites;
		UpdatePlaylist();
	}

	private void actionAudioAddToFavorites_Click(object sender, EventArgs e)
	{
		playlist.AddFavorite(SelectGroupDialog.SelectGroup);
	}

	#endregion
}

/// <summary>
/// The audio page of the preferences: group filter and where it stands, groups in the playlist,
/// grouping, and where the player controls stand.
/// </summary>
internal sealed partial class PlaylistOptionsControl
{
	public PlaylistOptionsControl(Module module) : this()
	{
		this.module = module;
	}

	private void InitializeComponent()
	{
		components = new Container();
		groupBoxOptionsAudio = new KryptonGroupBox();
		checkBoxOptionsAudioFilterGroups = new KryptonCheckBox();
		groupBoxOptionsAudioAudio = new KryptonGroupBox();
		tableLayoutPanelOptionsAudioAudio = new TableLayoutPanel();
		radioButtonOptionsAudioAudioCategoriesTree = new KryptonRadioButton();
		radioButtonOptionsAudioAudioPlaylist = new KryptonRadioButton();
		checkBoxOptionsAudioAudioShowGroupsInPlaylist = new KryptonCheckBox();
		groupBoxOptionsAudioGrouping = new KryptonGroupBox();
		checkBoxOptionsAudioGroupingEnable = new KryptonCheckBox();
		tableLayoutPanelOptionsAudioPlaylist = new TableLayoutPanel();
		comboBoxOptionsAudioAudioPlayerControls = new KryptonComboBox();
		groupBoxOptionsAudioControls = new KryptonGroupBox();
		tableLayoutPanelOptionsAudioControls = new TableLayoutPanel();
		comboBoxOptionsAudioAudioControlsDisplay = new KryptonComboBox();
		labelOptionsAudioAudioControlsDisplay = new KryptonLabel();
		SuspendLayout();

		tableLayoutPanelOptionsAudioAudio.Dock = DockStyle.Fill;
		tableLayoutPanelOptionsAudioAudio.ColumnCount = 2;
		tableLayoutPanelOptionsAudioAudio.Controls.Add(radioButtonOptionsAudioAudioCategoriesTree, 0, 0);
		tableLayoutPanelOptionsAudioAudio.Controls.Add(radioButtonOptionsAudioAudioPlaylist, 1, 0);
		radioButtonOptionsAudioAudioCategoriesTree.AutoSize = true;
		radioButtonOptionsAudioAudioPlaylist.AutoSize = true;
		groupBoxOptionsAudioAudio.Dock = DockStyle.Top;
		groupBoxOptionsAudioAudio.Height = 56;
		groupBoxOptionsAudioAudio.Panel.Controls.Add(tableLayoutPanelOptionsAudioAudio);

		checkBoxOptionsAudioFilterGroups.Dock = DockStyle.Top;
		checkBoxOptionsAudioAudioShowGroupsInPlaylist.Dock = DockStyle.Top;

		tableLayoutPanelOptionsAudioPlaylist.Dock = DockStyle.Fill;
		tableLayoutPanelOptionsAudioPlaylist.Controls.Add(comboBoxOptionsAudioAudioPlayerControls, 0, 0);
		comboBoxOptionsAudioAudioPlayerControls.DropDownStyle = ComboBoxStyle.DropDownList;
		comboBoxOptionsAudioAudioPlayerControls.Width = 200;
		checkBoxOptionsAudioGroupingEnable.Dock = DockStyle.Top;
		checkBoxOptionsAudioGroupingEnable.CheckedChanged += delegate { comboBoxOptionsAudioAudioPlayerControls.Enabled = checkBoxOptionsAudioGroupingEnable.Checked; };
		groupBoxOptionsAudioGrouping.Dock = DockStyle.Top;
		groupBoxOptionsAudioGrouping.Height = 80;
		groupBoxOptionsAudioGrouping.Panel.Controls.Add(tableLayoutPanelOptionsAudioPlaylist);
		groupBoxOptionsAudioGrouping.Panel.Controls.Add(checkBoxOptionsAudioGroupingEnable);

		tableLayoutPanelOptionsAudioControls.Dock = DockStyle.Fill;
		tableLayoutPanelOptionsAudioControls.ColumnCount = 2;
		tableLayoutPanelOptionsAudioControls.Controls.Add(labelOptionsAudioAudioControlsDisplay, 0, 0);
		tableLayoutPanelOptionsAudioControls.Controls.Add(comboBoxOptionsAudioAudioControlsDisplay, 1, 0);
		comboBoxOptionsAudioAudioControlsDisplay.DropDownStyle = ComboBoxStyle.DropDownList;
		comboBoxOptionsAudioAudioControlsDisplay.Items.AddRange(new object[] { DockStyle.Top, DockStyle.Bottom });
		groupBoxOptionsAudioControls.Dock = DockStyle.Top;
		groupBoxOptionsAudioControls.Height = 56;
		groupBoxOptionsAudioControls.Panel.Controls.Add(tableLayoutPanelOptionsAudioControls);

		groupBoxOptionsAudio.Dock = DockStyle.Fill;
		groupBoxOptionsAudio.Panel.Controls.Add(groupBoxOptionsAudioControls);
		groupBoxOptionsAudio.Panel.Controls.Add(groupBoxOptionsAudioGrouping);
		groupBoxOptionsAudio.Panel.Controls.Add(checkBoxOptionsAudioAudioShowGroupsInPlaylist);
		groupBoxOptionsAudio.Panel.Controls.Add(groupBoxOptionsAudioAudio);
		groupBoxOptionsAudio.Panel.Controls.Add(checkBoxOptionsAudioFilterGroups);
		mainPanel.Controls.Add(groupBoxOptionsAudio);
		Name = "PlaylistOptionsControl";
		Size = new Size(412, 346);
		ResumeLayout(false);
	}

	/// <summary>Names the player control positions in the current language.</summary>
	private void setBackColor(GetStringDelegate del)
	{
		int index = comboBoxOptionsAudioAudioControlsDisplay.SelectedIndex;
		comboBoxOptionsAudioAudioControlsDisplay.Items.Clear();
		comboBoxOptionsAudioAudioControlsDisplay.Items.AddRange(new object[] { del(UI.STR_TOP), del(UI.STR_BOTTOM) });
		comboBoxOptionsAudioAudioControlsDisplay.SelectedIndex = index;
	}

	/// <summary>Fills the grouping list with the grouping names in the current language.</summary>
	private void setGroupingEnable(GetStringDelegate del)
	{
		object selected = comboBoxOptionsAudioAudioPlayerControls.SelectedItem;
		Preferences.BuildGrouping(comboBoxOptionsAudioAudioPlayerControls.Items);
		if (selected is IEnumWrapper)
		{
			comboBoxOptionsAudioAudioPlayerControls.SelectedIndex = Preferences.FindIndex(comboBoxOptionsAudioAudioPlayerControls.Items, ((IEnumWrapper)selected).Value);
		}
	}

	private void Show(bool showGroupFilter, DockStyle filterLocation, bool showGroups, Grouping grouping, DockStyle controls)
	{
		checkBoxOptionsAudioFilterGroups.Checked = showGroupFilter;
		radioButtonOptionsAudioAudioCategoriesTree.Checked = filterLocation == DockStyle.Left;
		radioButtonOptionsAudioAudioPlaylist.Checked = filterLocation != DockStyle.Left;
		checkBoxOptionsAudioAudioShowGroupsInPlaylist.Checked = showGroups;
		checkBoxOptionsAudioGroupingEnable.Checked = grouping != Grouping.None;
		comboBoxOptionsAudioAudioPlayerControls.Enabled = grouping != Grouping.None;
		int index = Preferences.FindIndex(comboBoxOptionsAudioAudioPlayerControls.Items, grouping);
		comboBoxOptionsAudioAudioPlayerControls.SelectedIndex = index < 0 ? 0 : index;
		comboBoxOptionsAudioAudioControlsDisplay.SelectedIndex = controls == DockStyle.Bottom ? 1 : 0;
	}

	public void Activate()
	{
		if (altered)
		{
			return;
		}
		OptionsView view = module.Preferences.OptionsView;
		Show(view.ShowGroupFilterAudio, view.GroupFilterAudio, view.ShowGroupsAudio, view.GroupingAudio, view.ControlsAudio);
		altered = true;
	}

	public void Reset()
	{
		OptionsView view = module.Preferences.OptionsView;
		Show(view.GetDefaultValue<bool>(StringResources.GetString(-853251703)), view.GetDefaultValue<DockStyle>(StringResources.GetString(-853251770)), view.GetDefaultValue<bool>(StringResources.GetString(-853251726)), view.GetDefaultValue<Grouping>(StringResources.GetString(-853251793)), view.GetDefaultValue<DockStyle>(StringResources.GetString(-853251833)));
	}

	public void Save()
	{
		if (!altered)
		{
			return;
		}
		OptionsView view = module.Preferences.OptionsView;
		view.ShowGroupFilterAudio = checkBoxOptionsAudioFilterGroups.Checked;
		view.GroupFilterAudio = radioButtonOptionsAudioAudioCategoriesTree.Checked ? DockStyle.Left : DockStyle.Top;
		view.ShowGroupsAudio = checkBoxOptionsAudioAudioShowGroupsInPlaylist.Checked;
		IEnumWrapper grouping = comboBoxOptionsAudioAudioPlayerControls.SelectedItem as IEnumWrapper;
		view.GroupingAudio = checkBoxOptionsAudioGroupingEnable.Checked && grouping != null ? (Grouping)grouping.Value : Grouping.None;
		view.ControlsAudio = comboBoxOptionsAudioAudioControlsDisplay.SelectedIndex == 1 ? DockStyle.Bottom : DockStyle.Top;
	}
}

/// <summary>
/// The display page of the preferences: taskbar or notification area, and minimising to it. The
/// skin list stays empty: there is no skin setting.
/// </summary>
internal sealed partial class DisplayOptionsControl
{
	public DisplayOptionsControl(Module module) : this()
	{
		this.module = module;
	}

	private void InitializeComponent()
	{
		components = new Container();
		groupBoxOptionsPreferences = new KryptonGroupBox();
		labelOptionsPreferencesSkin = new KryptonLabel();
		comboBoxOptionsPreferencesSkinChosen = new KryptonComboBox();
		groupBoxOptionsPreferencesDisplaying = new KryptonGroupBox();
		tableLayoutPanelOptionsPreferencesDisplaying = new TableLayoutPanel();
		radioButtonOptionsPreferencesDisplayingTaskbar = new KryptonRadioButton();
		radioButtonOptionsPreferencesDisplayingNotificationArea = new KryptonRadioButton();
		checkBoxOptionsPreferencesMinimizeTo = new KryptonCheckBox();
		SuspendLayout();

		labelOptionsPreferencesSkin.Location = new Point(8, 8);
		comboBoxOptionsPreferencesSkinChosen.DropDownStyle = ComboBoxStyle.DropDownList;
		comboBoxOptionsPreferencesSkinChosen.Location = new Point(120, 6);
		comboBoxOptionsPreferencesSkinChosen.Width = 200;
		groupBoxOptionsPreferences.Dock = DockStyle.Top;
		groupBoxOptionsPreferences.Height = 64;
		groupBoxOptionsPreferences.Panel.Controls.Add(comboBoxOptionsPreferencesSkinChosen);
		groupBoxOptionsPreferences.Panel.Controls.Add(labelOptionsPreferencesSkin);

		tableLayoutPanelOptionsPreferencesDisplaying.Dock = DockStyle.Fill;
		tableLayoutPanelOptionsPreferencesDisplaying.RowCount = 3;
		tableLayoutPanelOptionsPreferencesDisplaying.Controls.Add(radioButtonOptionsPreferencesDisplayingTaskbar, 0, 0);
		tableLayoutPanelOptionsPreferencesDisplaying.Controls.Add(radioButtonOptionsPreferencesDisplayingNotificationArea, 0, 1);
		tableLayoutPanelOptionsPreferencesDisplaying.Controls.Add(checkBoxOptionsPreferencesMinimizeTo, 0, 2);
		radioButtonOptionsPreferencesDisplayingTaskbar.AutoSize = true;
		radioButtonOptionsPreferencesDisplayingNotificationArea.AutoSize = true;
		checkBoxOptionsPreferencesMinimizeTo.AutoSize = true;
		groupBoxOptionsPreferencesDisplaying.Dock = DockStyle.Top;
		groupBoxOptionsPreferencesDisplaying.Height = 110;
		groupBoxOptionsPreferencesDisplaying.Panel.Controls.Add(tableLayoutPanelOptionsPreferencesDisplaying);

		mainPanel.Controls.Add(groupBoxOptionsPreferencesDisplaying);
		mainPanel.Controls.Add(groupBoxOptionsPreferences);
		Name = "DisplayOptionsControl";
		Size = new Size(412, 346);
		ResumeLayout(false);
	}

	private void Show(Displaying displaying, bool minimize)
	{
		radioButtonOptionsPreferencesDisplayingTaskbar.Checked = displaying == Displaying.Taskbar;
		radioButtonOptionsPreferencesDisplayingNotificationArea.Checked = displaying == Displaying.NotificationArea;
		checkBoxOptionsPreferencesMinimizeTo.Checked = minimize;
	}

	public void Activate()
	{
		if (altered)
		{
			return;
		}
		Show(module.Preferences.OptionsView.Displaying, module.Preferences.OptionsView.Minimize);
		altered = true;
	}

	public void Reset()
	{
		OptionsView view = module.Preferences.OptionsView;
		Show(view.GetDefaultValue<Displaying>(StringResources.GetString(-853250337)), view.GetDefaultValue<bool>(StringResources.GetString(-853250354)));
	}

	public void Save()
	{
		if (!altered)
		{
			return;
		}
		module.Preferences.OptionsView.Displaying = radioButtonOptionsPreferencesDisplayingNotificationArea.Checked ? Displaying.NotificationArea : Displaying.Taskbar;
		module.Preferences.OptionsView.Minimize = checkBoxOptionsPreferencesMinimizeTo.Checked;
	}
}
