/*
 * MainForm is the player's main window, built on BaseForm and implementing IPlayer. It holds two
 * panels: audioControl for audio mode and mediaControl for every other mode. The MediaControl
 * property picks one of them from module.Mode. The Idle override uses that choice to update which
 * actions are enabled or visible and to set the status bar text. ChangeUI relabels menus and
 * actions with the lookup delegate it is given, then passes the same delegate to both panels and
 * the optional notify icon. Idle and MediaControl both read module.Mode, so they expect the form
 * to have been built with a Module.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RALRATRO.Core;
using RALRATRO.Core.Localize;
using Action = RALRATRO.Core.Action;

internal sealed partial class MainForm : BaseForm, IPlayer {
	/// <summary>
	/// Set only by the Module constructor. It stays null when the parameterless constructor is used
	/// alone.
	/// </summary>
	private Module module;
	private PlaylistPanel2 mediaControl;
	private PlaylistPanel audioControl;
	private NotifyIconEx notifyIcon;
	/// <summary>
	/// This container belongs to MainForm and is disposed in its own Dispose. BaseForm keeps and
	/// disposes a separate private container.
	/// </summary>
	private IContainer components;
	private ToolStripContainer toolStripContainer;
	private ToolStrip toolStrip;
	private StatusStrip statusStrip;
	private ToolStripDropDownButton fileMenuItem;
	private ToolStripMenuItem toolStripMenuItem1;
	private Action exitAction;
	private ToolStripDropDownButton editMenuItem;
	private ToolStripDropDownButton viewMenuItem;
	private Action audioAction;
	private Action videoAction;
	private ToolStripButton toolStripButton1;
	private ToolStripButton toolStripButton2;
	private ToolStripMenuItem toolStripMenuItem2;
	private ToolStripMenuItem toolStripMenuItem3;
	private ToolStripSeparator toolStripSeparator1;
	private ToolStripDropDownButton helpMenuItem;
	private ToolStripMenuItem aboutMenuItem;
	private Action prefsAction;
	private ToolStripMenuItem toolStripMenuItem4;
	private ToolStripSeparator toolStripSeparator2;
	private ToolStripMenuItem skinsMenuItem;
	private ToolStripMenuItem toolStripMenuItem5;
	private Action playlistAction;
	private Action editAction;
	private ToolStripMenuItem toolStripMenuItem6;
	private ToolStripMenuItem toolStripMenuItem7;
	private Action removeAction;
	private ToolStripSeparator toolStripSeparator3;
	private ToolStripMenuItem toolStripMenuItem8;
	private ToolStripMenuItem toolStripMenuItem9;
	private ToolStripSeparator toolStripSeparator4;
	private ToolStripStatusLabel statusLabel;
	private ToolStripStatusLabel infoLabel;
	private ToolStripStatusLabel onlineLabel;
	private Action stretchAction;
	private ToolStripMenuItem toolStripMenuItem10;
	private Action groupFilterAction;
	private ToolStripMenuItem toolStripMenuItem11;
	private ToolStripMenuItem toolStripMenuItem12;
	private ToolStripMenuItem toolStripMenuItem13;
	private ToolStripSeparator toolStripSeparator5;
	private Action addGroupAction;
	private Action addVideoAction;
	private Action showGroupsAction;
	private ToolStripMenuItem toolStripMenuItem14;
	private Action categoryTreeAction;
	private ToolStripMenuItem toolStripMenuItem15;
	private ToolStripMenuItem groupingMenuItem;
	private ToolStripMenuItem serversMenuItem;
	private ToolStripMenuItem searchMenuItem;
	private ToolStripMenuItem bootstrapMenuItem;
	private ToolStripMenuItem languagesMenuItem;
	private ToolStripMenuItem moreMenuItem;
	private NotifyIcon trayIcon;
	private ToolStripMenuItem toolStripMenuItem16;
	private ToolStripSeparator toolStripSeparator6;
	private Action checkUpdatesAction;
	private ToolStripMenuItem supportMenuItem;
	private ToolStripMenuItem channelsMenuItem;
	private ToolStripSeparator toolStripSeparator7;
	private ToolStripMenuItem toolStripMenuItem17;
	private Action alwaysTopAction;
	private ToolStripMenuItem bitrateMenuItem;
	private ToolStripMenuItem toolStripMenuItem18;
	private Action findAction;
	private ToolStripSeparator toolStripSeparator8;
	private ToolStripMenuItem toolStripMenuItem19;
	/// <summary>
	/// Passed to the FlashTimer created in the Module constructor, together with IsFlashing,
	/// CanFlash and SetFlashing.
	/// </summary>
	private Timer timerFlashing;
	private bool flashing;

	/// <summary>
	/// Init
	/// </summary>
	public MainForm() {
		InitializeComponent();
		// Start the status bar blank. Idle later refills statusLabel and onlineLabel, but nothing
		// in Idle writes infoLabel.
		statusLabel.Text = String.Empty;
		infoLabel.Text = String.Empty;
		onlineLabel.Text = String.Empty;
	}

	/// <summary>
	/// Init
	/// </summary>
	public MainForm(Module module) : this() {
		// Store the module before anything can call Idle or MediaControl, because both read
		// module.Mode.
		this.module = module;
		supportMenuItem.Image = GetResources().Images[SystemImages.Image_Help];
		// No reference to the FlashTimer is kept here. It only receives timerFlashing and the
		// three delegates.
		new FlashTimer(timerFlashing, IsFlashing, CanFlash, SetFlashing);
	}

	/// <summary>
	/// Handles idle events
	/// </summary>
	protected override void Idle() {
		// These enabled states follow the active panel. In audio mode they reflect audioControl,
		// otherwise mediaControl.
		addVideoAction.Enabled = MediaControl.IsAddElementEnabled;
		addGroupAction.Enabled = MediaControl.IsAddGroupEnabled;
		editAction.Enabled = MediaControl.IsEditEnabled;
		removeAction.Enabled = MediaControl.IsRemoveEnabled;
		// Playlist and stretch are shown only in video mode, and the category tree only in audio
		// mode.
		playlistAction.Visible = module.Mode == PlayerMode.Video;
		stretchAction.Visible = module.Mode == PlayerMode.Video;
		categoryTreeAction.Visible = module.Mode == PlayerMode.Audio;
		// In audio mode this action is always shown. In video mode it is shown only while
		// mediaControl.Favorites is true, so video with Favorites false hides it.
		showGroupsAction.Visible = (module.Mode == PlayerMode.Video && mediaControl.Favorites) || module.Mode == PlayerMode.Audio;
		// Both panels get their idle pass on every call whatever the mode, while the labels below
		// read only the active panel.
		mediaControl.Idle();
		audioControl.Idle();
		statusLabel.Text = MediaControl.GetStatus();
		onlineLabel.Text = MediaControl.GetOnline();
	}

	/// <summary>
	/// Gets a reference to the IMediaControl instance.
	/// </summary>
	public IMediaControl MediaControl {
		get {
			// Only Audio selects audioControl; Video and any other mode fall through to
			// mediaControl.
			if (module.Mode == PlayerMode.Audio) {
				return audioControl;
			}
			else {
				return mediaControl;
			}				
		}
	}

	/// <summary>
	/// Gets the type to use for the Preferences dialog.
	/// </summary>
	public Type GetPreferences() {
		// This returns the form type. GetTypePreferences returns a different type, the options
		// class.
		return typeof(PreferencesForm);
	}

	/// <summary>
	/// Gets the short name.
	/// </summary>
	public string GetShortName() {
		return StringResources.LoadString(-1215406501);
	}

	/// <summary>
	/// Gets the type to use for the About box.
	/// </summary>
	public Type GetTypeAbout() {
		return typeof(AboutDialog);
	}

	/// <summary>
	/// Gets the type to use for the Bitrate dialog.
	/// </summary>
	public Type GetTypeBitrate() {
		return typeof(BitrateDialog);
	}

	/// <summary>
	/// Gets the type to use for the Preferences dialog.
	/// </summary>
	public Type GetTypePreferences() {
		return typeof(RALRATRO.Core.Options.Preferences);
	}
	
	/// <summary>
	/// Changes this UI to the specified language.
	/// </summary>
	/// <param name="sge">The get string event.</param>
	public override void ChangeUI(GetStringDelegate sge) {
		// The caption format comes from StringResources and does not go through sge, so the title
		// is the same whatever delegate is passed.
		Text = String.Format(StringResources.LoadString(-1215406905), Info.Program, Info.Version.Major, Info.Version.Minor);
		fileMenuItem.Text = sge(UI.STR_FILE);
		editMenuItem.Text = sge(UI.STR_EDIT2);
		viewMenuItem.Text = sge(UI.STR_VIEW);
		skinsMenuItem.Text = sge(UI.STR_SKINS);
		helpMenuItem.Text = sge(UI.STR_HELP);
		aboutMenuItem.Text = sge(UI.STR_ABOUT);
		groupingMenuItem.Text = sge(UI.STR_GROUPING);
		// These keys are first loaded from StringResources and then translated through sge, unlike
		// the UI constants used for the other items.
		serversMenuItem.Text = sge(StringResources.LoadString(-1215406924));
		searchMenuItem.Text = sge(StringResources.LoadString(-1215406939));
		bootstrapMenuItem.Text = sge(StringResources.LoadString(-1215406949));
		languagesMenuItem.Text = sge(StringResources.LoadString(-1215406968));
		moreMenuItem.Text = sge(StringResources.LoadString(-1215407003));
		supportMenuItem.Text = sge(UI.STR_SUPPORT_FORUM);
		channelsMenuItem.Text = sge(UI.STR_CHANNELS);
		bitrateMenuItem.Text = sge(UI.STR_BITRATE);
		prefsAction.Caption = sge(UI.STR_PREFERENCES);
		exitAction.Caption = sge(UI.STR_EXIT);
		audioAction.Caption = sge(UI.STR_AUDIO);
		videoAction.Caption = sge(UI.STR_VIDEO);
		playlistAction.Caption = sge(UI.STR_PLAYLIST);
		stretchAction.Caption = sge(UI.STR_STRETCH_TO_FIT);
		editAction.Caption = sge(UI.STR_EDIT);
		removeAction.Caption = sge(UI.STR_REMOVE);
		groupFilterAction.Caption = sge(UI.STR_GROUP_FILTER);
		showGroupsAction.Caption = sge(UI.STR_SHOW_GROUPS);
		addGroupAction.Caption = sge(UI.STR_ADD_GROUP);
		addVideoAction.Caption = sge(UI.STR_ADD_VIDEO);
		categoryTreeAction.Caption = sge(UI.STR_CATEGORY_TREE);
		checkUpdatesAction.Caption = sge(UI.STR_CHECK_UPDATES);
		alwaysTopAction.Caption = sge(UI.STR_ALWAYS_ON_TOP);
		findAction.Caption = sge(UI.STR_FIND);
		// The panels relabel themselves with the same delegate. notifyIcon may be null, so it is
		// checked before use.
		audioControl.ChangeUI(sge);
		mediaControl.ChangeUI(sge);
		if (notifyIcon != null) {
			notifyIcon.ChangeUI(sge);
		}
	}

	/// <summary>
	/// Cleanup resources 
	/// </summary>
	protected override void Dispose(bool disposing) {
		// Only MainForm's own container is disposed here. base.Dispose then handles BaseForm's
		// container.
		if (disposing) {
			if (components != null) {
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}
}
