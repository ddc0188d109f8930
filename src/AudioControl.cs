/*
 * Hosts an audio playlist panel and two options pages, all built on ModuleControl and localized
 * through a GetStringDelegate passed to ChangeUI. PlaylistPanel pairs an AudioPlayerManager with a
 * PlaylistAudioWrapper that drives the category tree and list view, and most of its IMediaControl
 * members forward straight to that wrapper. OnLoad reads volume, playlist state and column widths
 * back from the hosting BaseForm and sets init last; OnClosed saves the same keys and then
 * disposes the player. The two options controls set their captions in ChangeUI and hook their
 * combo boxes' DropDown and DropDownClosed events to swap back colors.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using RALRATRO.Core;
using RALRATRO.Core.Controls;
using RALRATRO.Core.Localize;
using RALRATRO.Core.Options;
using RALRATRO.Core.Player;
using RALRATRO.Core.Playlist;
using Action = RALRATRO.Core.Action;

internal sealed partial class PlaylistPanel : ModuleControl, IMediaControl
{
	private IContainer components;
	public	ToolStrip		ToolBar;
	private	ToolStripButton buttonAudioPlay;
	private	ToolStripButton buttonAudioStop;
	private	ToolStripSeparator separatorAudioVolume;
	private ToolStripButton buttonAudioMute;
	private ToolStripTransparentTrackBar trackBarAudioVolume;
	private Action	actionAudioPlay;
	private Action	actionAudioStop;
	private Action	actionAudioMute;
	private ToolStripButton		buttonAudioFavorites;
	private Action				actionAudioFavorites;
	private ToolStripLabel		labelAudio;
	private ContextMenuStrip	contextMenuStripAudio;
	private ToolStripMenuItem	toolStripMenuItemAudioTreeViewPlaylist;
	private ToolStripSeparator	toolStripSeparatorAudioFavorites;
	private ToolStripMenuItem	toolStripMenuItemAudioSetFavorite;
	private ToolStripMenuItem	toolStripMenuItemAudioAddToFavorites;
	private Action				actionAudioAddToFavorites;
	private	Action				actionAudioAdd;
	private Action				actionAudioAddGroup;
	private Action				actionAudioEdit;
	private	Action				actionAudioRemove;
	public	KryptonSplitContainer	PlaylistSplitContainer;
	public	VistaListView			PlaylistListView;
	private ColumnHeader			columnHeaderAudioTitle;
	public	TreeView			CategoryTree;
	private KryptonHeader		kryptonHeaderPlaylist;
	private ButtonSpecAny		playlistCloseSpec;
	private	Action				actionAudioClose;
	private ContextMenuStrip	contextMenuStripPlaylist;
	private ToolStripMenuItem	toolStripMenuItemPlaylistPlay;
	private ToolStripMenuItem	toolStripMenuItemPlaylistStop;
	private ToolStripMenuItem	toolStripMenuItemPlaylistMute;
	private ToolStripMenuItem	toolStripMenuItemPlaylistClosePlaylist;
	private KryptonComboBox		comboBoxPlaylist;
	public	ToolStripComboBox	ToolBarComboBox;
	private	ToolStripSeparator	separatorAudioGrouping;
	private ToolStripMenuItem	toolStripMenuItemAudioGrouping;
	private ColumnHeader		columnHeaderAudioBitrate;
	private Action				actionAudioMove;
	private ToolStripMenuItem	toolStripMenuItemAudioMove;
	private ToolStripMenuItem	toolStripMenuItemAudioSiteChannel;
	private	Action				actionAudioSiteChannel;
	private	Action				actionAudioBrokenChannel;
	/// <summary>
	/// Created only by the Module constructor; the parameterless constructor leaves this and player
	/// null, so any member that touches them needs the Module constructor.
	/// </summary>
	private PlaylistAudioWrapper	playlist;
	private	AudioPlayerManager			player;
	/// <summary>
	/// Stays false until OnLoad has finished, so PlaylistVisible can skip the wrapper refresh while
	/// the panel is still being set up.
	/// </summary>
	private	bool				init = false;
	/// <summary>
	/// GetOnline returns index 0 while the player is online and index 1 otherwise; either slot
	/// being null makes it call updateItemOnlineStatus first.
	/// </summary>
	private	string[]			onlineStatus = new string[2];

	/// <exclude />
	public PlaylistPanel()
	{
		// Builds the designer controls only; no player or wrapper is created here.
		InitializeComponent ();
	}

	/// <summary>
	/// Конструктор класса PlaylistPanel
	/// </summary>
	public PlaylistPanel(Module parent) : base (parent)
	{
		InitializeComponent ();
		// The player must exist before the next line, because the wrapper receives it.
		// InitializeComponent has to run first for the same reason: the tree and list view passed
		// to the wrapper are created there.
		this.player = new AudioPlayerManager ();      
		// Four methods of this class are passed to the wrapper as callbacks, so it can query this
		// panel when it needs them.
		playlist = new PlaylistAudioWrapper (module, player, CategoryTree, PlaylistListView, getComboBoxGrouping, getGroupingEnable, getGroupingNoGrouping, getBrokenChannel);
		// GetImageList is called once per control, so the tree and the list view each get the
		// result of a separate call.
		CategoryTree.ImageList = GetImageList ();
		PlaylistListView.SmallImageList = GetImageList ();
	}

	#region IMediaControl Members
	/// <summary>
	/// Освобождает управляемые ресурсы
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			// components is only set when the designer created components that need disposal,
			// hence the null check.
			if (this.components != null)
			{
				this.components.Dispose ();
			}
		}
		base.Dispose (disposing);
	}

	/// <summary>
	/// Ок
	/// </summary>
	public bool IsAddGroupEnabled
	{
		get
		{
			// These Is…Enabled properties report the Enabled state of the matching Action, so
			// callers see exactly what the toolbar and menu commands allow.
			return actionAudioAddGroup.Enabled;
		}
	}

	/// <summary>
	/// Ок
	/// </summary>
	public bool IsAddElementEnabled
	{
		get
		{
			return actionAudioAdd.Enabled;
		}
	}
	
	/// <summary>
	/// Ок
	/// </summary>
	public bool IsEditEnabled
	{
		get
		{
			return actionAudioEdit.Enabled;
		}
	}

	/// <summary>
	/// Ок
	/// </summary>
	public bool IsRemoveEnabled
	{
		get
		{
			return actionAudioRemove.Enabled;
		}
	}

	/// <summary>
	/// Ок
	/// </summary>
	[ Browsable ( false ),
	  DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
	public bool PlaylistVisible
	{
		get 
		{
			// Inverted mapping: a collapsed Panel1 means the playlist is hidden.
			return !this.PlaylistSplitContainer.Panel1Collapsed;
		}
		set 
		{
			this.PlaylistSplitContainer.Panel1Collapsed = !value;
			// Before OnLoad sets init, only the collapsed state changes and the wrapper view is
			// not refreshed.
			if (init)
			{
				this.playlist.UpdateView ();
			}
		}
	}

	/// <summary>
	/// Ок
	/// </summary>
	[ Browsable ( false ),
	  DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
	public bool Favorites
	{
		get
		{
			return actionAudioFavorites.Checked;
		}
		set
		{
			// Backed by the action's Checked flag, so the toolbar button and this property cannot
			// disagree.
			actionAudioFavorites.Checked = value;
		}
	}
	#endregion
	/// <summary>
	/// Ок
	/// </summary>
	public void AddGroup()
	{
		// The dialog method is handed over as a delegate, so the wrapper decides when and whether
		// to show it.
		this.playlist.AddGroup (new AddGroupDelegate (RALRATRO.InputDialog.ShowInputDialog));
	}
    
	/// <summary>
	/// Ок
	/// </summary>
	public void AddElement()
	{
		this.playlist.AddElement (new AddElementDelegate (StreamSettingsDialog.TryEdit));
	}
    
	/// <summary>
	/// Ок
	/// </summary>
	public void Edit ()
	{
		// Edit receives both the element dialog and the group dialog, so the wrapper can choose
		// which one to show.
		this.playlist.Edit (new AddElementDelegate (StreamSettingsDialog.TryEdit), new AddGroupDelegate (RALRATRO.InputDialog.ShowInputDialog));
	}

	/// <summary>
	/// Обновляет плейлист
	/// </summary>
	public void UpdatePlaylist ()
	{
		// The panel's own updatePlaylist runs before the wrapper rebuilds its view.
		this.updatePlaylist ();
		this.playlist.UpdatePlaylist ();
	}

	/// <summary>
	/// Ок
	/// </summary>
	public void Remove ()
	{
		this.playlist.Remove ();
	}

	/// <summary>
	/// Закрытие формы
	/// </summary>
	public void OnClosed ()
	{
		// The playlist is saved before any values are handed to the form. Keys are prefixed with
		// Name, so panels with different names store separate volume, Guids and Stores entries;
		// the two column widths use fixed keys.
		this.savePlaylist ();
		BaseForm form = this.FindForm () as BaseForm;

		if (form != null)
		{
			form.AddValue (Name + "Volume", player.Volume, false);
			form.AddValue (Name + "Guids", playlist.Guids, false);
			form.AddValue (Name + "Stores", playlist.Stores, false);
			form.AddValue ("ListViewAudioTitle", columnHeaderAudioTitle, "Width", false);
			form.AddValue ("ColumnHeaderAudioBitrate", columnHeaderAudioBitrate, "Width", false);
		}

		if (player != null)
		{
			// Dispose comes last, after player.Volume has already been read for saving.
			player.Dispose ();
		}
	}

	/// <summary>
	/// Ок
	/// </summary>
	public void Find ()
	{
		this.playlist.Find (new FindDialogDelegate (SearchDialog.ShowSearchDialog));
	}

	/// <summary>
	/// Ок
	/// </summary>
	public void OnLoad ()
	{
		// Only Bottom is applied here; any other preference leaves the toolbar docked as the
		// designer set it.
		if ( this.module.Preferences.OptionsView.ControlsAudio == DockStyle.Bottom )
		{
			this.ToolBar.Dock = DockStyle.Bottom;
		}
		// The player's controls are created before ChangeUI, so the localized strings land on
		// existing controls.
		player.CreateControls ();
		player.ChangeUI (new GetStringDelegate (Localizer.Instance.GetString));
		BaseForm form = this.FindForm () as BaseForm;

		if (form != null)
		{
			object obj;
				
			// A null result means no volume was stored, and the player keeps its current volume.
			if ((obj = form.GetValue (Name + "Volume")) != null)
			{
				player.Volume = (int) obj;
			}
			obj = form.GetValue (Name + "Guids");
		
			// Saved Guids are taken only when their count matches the wrapper's current array. For
			// example, a stored array of 3 against a current length of 4 is ignored and the
			// current values stay.
			if ( ( obj is Guid [] ) && ( ( ( Guid [] )obj ).Length == playlist.Guids.Length ) )
			{
				playlist.Guids = ( Guid[] )obj;
			}
			obj = form.GetValue (Name + "Stores");
		
			// Same rule as for Guids: a Stores array of the wrong type or length is discarded.
			if ( ( obj is StoreElement [] ) && ( ( ( StoreElement [] )obj ).Length == playlist.Stores.Length ) )
			{
				playlist.Stores = ( StoreElement[] )obj;
			}
			form.GetValue ("ListViewAudioTitle", columnHeaderAudioTitle, "Width");
			form.GetValue ("ColumnHeaderAudioBitrate", columnHeaderAudioBitrate, "Width");
		}
		// Runs after the saved Guids and Stores are applied; the track bar is then synced from the
		// player's volume, which may just have been restored.
		this.restorePlaylist ();
		trackBarAudioVolume.Value = player.Volume;
		player.SetActive (TypePlayer.NONE);
		// Set last, so PlaylistVisible refreshes the view only once loading is complete.
		init = true;
	}

	/// <summary>
	/// Ок
	/// </summary>
	public void ReloadPlaylist ()
	{
		// Saves the current playlist before rebuilding, so the reload starts from what was just
		// saved.
		this.savePlaylist ();
		this.UpdatePlaylist ();
	}

	/// <summary>
	/// Ок
	/// </summary>
	public Grouping Grouping
	{
		get 
		{
			// Stored in module preferences rather than in a field, so the value is shared through
			// Preferences.OptionsView.
			return module.Preferences.OptionsView.GroupingAudio;
		}
		set 
		{
			module.Preferences.OptionsView.GroupingAudio = value;
		}
	}

	/// <summary>
	/// Ок
	/// </summary>
	public void SetFocus ()
	{
		this.Focus ();
		// Moves keyboard focus to the playlist list view rather than leaving it on the panel
		// itself.
		this.ActiveControl = this.PlaylistListView;
	}

	/// <summary>
	/// Ок
	/// </summary>
	public string GetOnline ()
	{
		// The status strings are filled lazily on first request; ChangeUI refills them when the
		// language changes.
		if ((this.onlineStatus [0] == null) || (this.onlineStatus [1] == null))
		{
			this.updateItemOnlineStatus ();
		}

		if (player.IsOnline)
		{
			return this.onlineStatus [0];
		}
		else
		{
			return this.onlineStatus [1];
		}
	}	

	/// <summary>
	/// Ок
	/// </summary>
	public string GetStatus ()
	{
		return player.Status;
	}
	#region Localize

	/// <summary>
	/// Ок
	/// </summary>
	public override void ChangeUI (GetStringDelegate del)
	{
		// Every caption is fetched through the supplied delegate, so calling this again with
		// another delegate relabels the whole panel.
		this.kryptonHeaderPlaylist.Values.Heading = del (UI.STR_CATEGORIES);
		actionAudioClose.Hint = del (UI.STR_CLOSE);

		this.labelAudio.Text = del (UI.STR_PLAYLIST);

		this.columnHeaderAudioTitle.Text = del (UI.STR_TITLE);
		this.columnHeaderAudioBitrate.Text = del (UI.STR_BITRATE);

		// The favorites action uses one string for both its caption and its hint.
		this.actionAudioFavorites.Caption = this.actionAudioFavorites.Hint = del (UI.STR_FAVORITES);

		this.actionAudioAddToFavorites.Caption = del (UI.STR_ADD_FAVORITES);
		this.actionAudioAddGroup.Caption = del (UI.STR_ADD_GROUP);
		this.actionAudioAdd.Caption = del (UI.STR_ADD_AUDIO);
		this.actionAudioEdit.Caption = del (UI.STR_EDIT);
		this.actionAudioRemove.Caption = del (UI.STR_REMOVE);
		this.actionAudioMove.Caption = del (UI.STR_MOVE);
		this.actionAudioSiteChannel.Caption = del (UI.STR_CHANNEL_SITE);
		this.actionAudioBrokenChannel.Caption = del (UI.STR_BROKEN_CHANNEL);

		this.actionAudioPlay.Hint = del (UI.STR_PLAY);
		this.actionAudioStop.Hint = del (UI.STR_STOP);
		this.actionAudioMute.Hint = del (UI.STR_MUTE);
		this.trackBarAudioVolume.ToolTipText = del (UI.STR_VOLUME);

		// The cached online texts are rebuilt for the new language before the player relabels its
		// own controls.
		this.updateItemOnlineStatus ();
		this.player.ChangeUI (del);
	}
	#endregion
}

#region Options
internal sealed partial class PlaylistOptionsControl : ModuleControl, IOptionsControl
{
	private IContainer components;
	private KryptonGroupBox groupBoxOptionsAudio;
	private KryptonCheckBox checkBoxOptionsAudioFilterGroups;
	private KryptonGroupBox groupBoxOptionsAudioAudio;
	private TableLayoutPanel tableLayoutPanelOptionsAudioAudio;
	private KryptonRadioButton radioButtonOptionsAudioAudioCategoriesTree;
	private KryptonRadioButton radioButtonOptionsAudioAudioPlaylist;
	private KryptonCheckBox checkBoxOptionsAudioAudioShowGroupsInPlaylist;
	private KryptonGroupBox groupBoxOptionsAudioGrouping;
	private KryptonCheckBox checkBoxOptionsAudioGroupingEnable;
	private TableLayoutPanel tableLayoutPanelOptionsAudioPlaylist;
	private KryptonComboBox comboBoxOptionsAudioAudioPlayerControls;
	private KryptonGroupBox groupBoxOptionsAudioControls;
	private TableLayoutPanel tableLayoutPanelOptionsAudioControls;
	private KryptonComboBox comboBoxOptionsAudioAudioControlsDisplay;
	private KryptonLabel labelOptionsAudioAudioControlsDisplay;
	private bool altered;

	/// <exclude />
	public PlaylistOptionsControl()
	{
		this.InitializeComponent ();
		// Both combo boxes share the same pair of handlers: setBackColor on DropDown and
		// restoreBackColor on DropDownClosed.
		this.comboBoxOptionsAudioAudioPlayerControls.DropDown += new EventHandler (setBackColor);
		this.comboBoxOptionsAudioAudioPlayerControls.DropDownClosed += new EventHandler (restoreBackColor);
		this.comboBoxOptionsAudioAudioControlsDisplay.DropDown += new EventHandler (setBackColor);
		this.comboBoxOptionsAudioAudioControlsDisplay.DropDownClosed += new EventHandler (restoreBackColor);
	}

	/// <summary>
	/// Освобождает управляемые ресурсы
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (this.components != null)
			{
				this.components.Dispose ();
			}
		}
		base.Dispose (disposing);
	}
	#region Localize

	/// <summary>
	/// Ок
	/// </summary>
	public override void ChangeUI (GetStringDelegate del)
	{
		this.groupBoxOptionsAudio.Text = del (UI.STR_AUDIO);
		this.checkBoxOptionsAudioFilterGroups.Text = del (UI.STR_GROUP_FILTER);
		this.groupBoxOptionsAudioAudio.Text = del (UI.STR_LOCATION);
		this.radioButtonOptionsAudioAudioCategoriesTree.Text = del (UI.STR_CATEGORY_TREE);
		this.radioButtonOptionsAudioAudioPlaylist.Text = del (UI.STR_PLAYLIST);
		this.checkBoxOptionsAudioAudioShowGroupsInPlaylist.Text = del (UI.STR_SHOW_GROUPS_IN_PLAYLIST);
		this.groupBoxOptionsAudioGrouping.Text = del (UI.STR_GROUPING);
		this.checkBoxOptionsAudioGroupingEnable.Text = del (UI.STR_ENABLE_GROUPING);
		this.groupBoxOptionsAudioControls.Text = del (UI.STR_PLAYER_CONTROLS);
		this.labelOptionsAudioAudioControlsDisplay.Text = del (UI.STR_LOCATION);
		// The setBackColor and setGroupingEnable overloads that take the delegate are called after
		// the fixed captions are set.
		this.setBackColor (del);
		this.setGroupingEnable (del);
	}
	#endregion
}
#endregion

#region Options skin
/// <exclude />
internal sealed partial class DisplayOptionsControl : ModuleControl, IOptionsControl
{
	private		bool				altered = false;
	private		IContainer			components;
	private		KryptonGroupBox		groupBoxOptionsPreferences;
	private		KryptonLabel		labelOptionsPreferencesSkin;
	private		KryptonComboBox		comboBoxOptionsPreferencesSkinChosen;
	private		KryptonGroupBox		groupBoxOptionsPreferencesDisplaying;
	private		TableLayoutPanel	tableLayoutPanelOptionsPreferencesDisplaying;
	private		KryptonRadioButton	radioButtonOptionsPreferencesDisplayingTaskbar;
	private		KryptonRadioButton	radioButtonOptionsPreferencesDisplayingNotificationArea;
	private		KryptonCheckBox		checkBoxOptionsPreferencesMinimizeTo;

	/// <exclude />
	public DisplayOptionsControl()
	{
		InitializeComponent ();
		// Same DropDown and DropDownClosed back-color pairing as in PlaylistOptionsControl, here
		// on the skin combo box.
		this.comboBoxOptionsPreferencesSkinChosen.DropDown += new EventHandler (setBackColor);
		this.comboBoxOptionsPreferencesSkinChosen.DropDownClosed += new EventHandler (restoreBackColor);
	}
    
	/// <summary>
	/// Освобождает управляемые ресурсы
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (this.components != null)
			{
				this.components.Dispose ();
			}
		}
		base.Dispose (disposing);
	}
	#region Localize
	/// <summary>
	/// Ок
	/// </summary>
	public override void ChangeUI (GetStringDelegate del)
	{
		// Only captions change here; the selected skin and the displaying choice are left as they
		// are.
		this.groupBoxOptionsPreferences.Text = del (UI.STR_DISPLAY);
		this.labelOptionsPreferencesSkin.Text = del (UI.STR_SKIN);
		this.groupBoxOptionsPreferencesDisplaying.Text = del (UI.STR_DISPLAYING);
		this.radioButtonOptionsPreferencesDisplayingTaskbar.Text = del (UI.STR_TASKBAR);
		this.radioButtonOptionsPreferencesDisplayingNotificationArea.Text = del (UI.STR_NOTIFICATION_AREA);
		this.checkBoxOptionsPreferencesMinimizeTo.Text = del (UI.STR_MINIMIZE);
	}
	#endregion
}
#endregion
