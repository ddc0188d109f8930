using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RALRATRO.Core;
using RALRATRO.Core.Localize;
using RALRATRO.Core.Options;
using Action = RALRATRO.Core.Action;

/// <summary>
/// The designer half of the main window: menus, tool bar, status bar, tray icon and the timer,
/// the two panels, and a handler for every action and menu item.
/// </summary>
internal sealed partial class MainForm {
	private IPreferences preferencesForm;

	private Action NewAction(string key, EventHandler click) {
		Action action = new Action(components);
		action.Key = key;
		action.Click += click;
		GetActions().Add(action);
		return action;
	}

	private ToolStripMenuItem Item(ToolStripMenuItem item, Action action) {
		SetAction(item, action);
		return item;
	}

	private void InitializeComponent() {
		components = new Container();
		exitAction = NewAction("Alt+F4", delegate { Close(); });
		audioAction = NewAction("Ctrl+1", delegate { SetMode(PlayerMode.Audio); });
		videoAction = NewAction("Ctrl+2", delegate { SetMode(PlayerMode.Video); });
		prefsAction = NewAction("Ctrl+P", delegate { ShowPreferences(); });
		playlistAction = NewAction("F9", delegate { mediaControl.PlaylistVisible = !mediaControl.PlaylistVisible; });
		categoryTreeAction = NewAction("F8", delegate { audioControl.PlaylistVisible = !audioControl.PlaylistVisible; });
		stretchAction = NewAction(string.Empty, stretchAction_Click);
		groupFilterAction = NewAction(string.Empty, groupFilterAction_Click);
		showGroupsAction = NewAction(string.Empty, showGroupsAction_Click);
		addGroupAction = NewAction(string.Empty, delegate { MediaControl.AddGroup(); });
		addVideoAction = NewAction(string.Empty, delegate { MediaControl.AddElement(); });
		editAction = NewAction(string.Empty, delegate { MediaControl.Edit(); });
		removeAction = NewAction(string.Empty, delegate { MediaControl.Remove(); });
		findAction = NewAction("Ctrl+F3", delegate { MediaControl.Find(); });
		checkUpdatesAction = NewAction(string.Empty, delegate { CheckForUpdates(true); });
		alwaysTopAction = NewAction(string.Empty, alwaysTopAction_Click);

		toolStripContainer = new ToolStripContainer();
		toolStrip = new ToolStrip();
		statusStrip = new StatusStrip();
		statusLabel = new ToolStripStatusLabel();
		infoLabel = new ToolStripStatusLabel();
		onlineLabel = new ToolStripStatusLabel();
		fileMenuItem = new ToolStripDropDownButton();
		editMenuItem = new ToolStripDropDownButton();
		viewMenuItem = new ToolStripDropDownButton();
		helpMenuItem = new ToolStripDropDownButton();
		toolStripButton1 = new ToolStripButton();
		toolStripButton2 = new ToolStripButton();
		toolStripMenuItem1 = new ToolStripMenuItem();
		toolStripMenuItem2 = new ToolStripMenuItem();
		toolStripMenuItem3 = new ToolStripMenuItem();
		toolStripMenuItem4 = new ToolStripMenuItem();
		toolStripMenuItem5 = new ToolStripMenuItem();
		toolStripMenuItem6 = new ToolStripMenuItem();
		toolStripMenuItem7 = new ToolStripMenuItem();
		toolStripMenuItem8 = new ToolStripMenuItem();
		toolStripMenuItem9 = new ToolStripMenuItem();
		toolStripMenuItem10 = new ToolStripMenuItem();
		toolStripMenuItem11 = new ToolStripMenuItem();
		toolStripMenuItem12 = new ToolStripMenuItem();
		toolStripMenuItem13 = new ToolStripMenuItem();
		toolStripMenuItem14 = new ToolStripMenuItem();
		toolStripMenuItem15 = new ToolStripMenuItem();
		toolStripMenuItem16 = new ToolStripMenuItem();
		toolStripMenuItem17 = new ToolStripMenuItem();
		toolStripMenuItem18 = new ToolStripMenuItem();
		toolStripMenuItem19 = new ToolStripMenuItem();
		toolStripSeparator1 = new ToolStripSeparator();
		toolStripSeparator2 = new ToolStripSeparator();
		toolStripSeparator3 = new ToolStripSeparator();
		toolStripSeparator4 = new ToolStripSeparator();
		toolStripSeparator5 = new ToolStripSeparator();
		toolStripSeparator6 = new ToolStripSeparator();
		toolStripSeparator7 = new ToolStripSeparator();
		toolStripSeparator8 = new ToolStripSeparator();
		aboutMenuItem = new ToolStripMenuItem();
		skinsMenuItem = new ToolStripMenuItem();
		groupingMenuItem = new ToolStripMenuItem();
		serversMenuItem = new ToolStripMenuItem();
		searchMenuItem = new ToolStripMenuItem();
		bootstrapMenuItem = new ToolStripMenuItem();
		languagesMenuItem = new ToolStripMenuItem();
		moreMenuItem = new ToolStripMenuItem();
		supportMenuItem = new ToolStripMenuItem();
		channelsMenuItem = new ToolStripMenuItem();
		bitrateMenuItem = new ToolStripMenuItem();
		trayIcon = new NotifyIcon(components);
		timerFlashing = new Timer(components);
		toolStripContainer.SuspendLayout();
		SuspendLayout();

		fileMenuItem.DropDownItems.AddRange(new ToolStripItem[] { Item(toolStripMenuItem4, prefsAction), toolStripSeparator2, Item(toolStripMenuItem1, exitAction) });
		editMenuItem.DropDownItems.AddRange(new ToolStripItem[] { Item(toolStripMenuItem8, addGroupAction), Item(toolStripMenuItem9, addVideoAction), Item(toolStripMenuItem6, editAction), Item(toolStripMenuItem7, removeAction), toolStripSeparator3, Item(toolStripMenuItem19, findAction) });
		viewMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			Item(toolStripMenuItem2, audioAction), Item(toolStripMenuItem3, videoAction), toolStripSeparator1,
			Item(toolStripMenuItem5, playlistAction), Item(toolStripMenuItem15, categoryTreeAction), Item(toolStripMenuItem10, stretchAction), toolStripSeparator4,
			Item(toolStripMenuItem13, groupFilterAction), Item(toolStripMenuItem12, showGroupsAction), groupingMenuItem, bitrateMenuItem, toolStripSeparator5,
			languagesMenuItem, skinsMenuItem, serversMenuItem, searchMenuItem, bootstrapMenuItem, moreMenuItem, toolStripSeparator6, Item(toolStripMenuItem17, alwaysTopAction) });
		helpMenuItem.DropDownItems.AddRange(new ToolStripItem[] { aboutMenuItem, supportMenuItem, channelsMenuItem, toolStripSeparator7, Item(toolStripMenuItem16, checkUpdatesAction) });
		aboutMenuItem.Click += delegate { ShowAbout(); };
		supportMenuItem.Click += delegate { UrlHelper.OpenUrl(Info.SITE); };
		groupingMenuItem.DropDownOpening += groupingMenuItem_DropDownOpening;
		groupingMenuItem.DropDownItems.Add(toolStripMenuItem11);
		languagesMenuItem.DropDownOpening += languagesMenuItem_DropDownOpening;
		languagesMenuItem.DropDownItems.Add(toolStripMenuItem14);
		bitrateMenuItem.DropDownOpening += bitrateMenuItem_DropDownOpening;
		bitrateMenuItem.DropDownItems.Add(toolStripMenuItem18);

		toolStripButton1.DisplayStyle = ToolStripItemDisplayStyle.Text;
		toolStripButton2.DisplayStyle = ToolStripItemDisplayStyle.Text;
		SetAction(toolStripButton1, audioAction);
		SetAction(toolStripButton2, videoAction);
		toolStrip.GripStyle = ToolStripGripStyle.Hidden;
		toolStrip.Dock = DockStyle.None;
		toolStrip.Stretch = true;
		toolStrip.Items.AddRange(new ToolStripItem[] { fileMenuItem, editMenuItem, viewMenuItem, helpMenuItem, toolStripButton1, toolStripButton2 });
		toolStripContainer.TopToolStripPanel.Controls.Add(toolStrip);
		toolStripContainer.Dock = DockStyle.Fill;
		toolStripContainer.Name = "toolStripContainer";

		statusLabel.Spring = true;
		statusLabel.TextAlign = ContentAlignment.MiddleLeft;
		statusStrip.Items.AddRange(new ToolStripItem[] { statusLabel, infoLabel, onlineLabel });
		statusStrip.Name = "statusStrip";

		trayIcon.Visible = false;
		mainPanel.Controls.Add(toolStripContainer);
		mainPanel.Controls.Add(statusStrip);
		ClientSize = new Size(720, 480);
		Name = "MainForm";
		SetDialogStyle(false);
		toolStripContainer.ResumeLayout(false);
		ResumeLayout(false);
	}

	/// <summary>
	/// The images of the shared image list.
	/// </summary>
	private ImageList GetResources() {
		return SystemImages.Images16x16;
	}

	/// <summary>Whether the user wants the window on top.</summary>
	private bool IsFlashing() {
		return flashing;
	}

	private bool CanFlash() {
		return TopMost;
	}

	private void SetFlashing(bool value) {
		TopMost = value;
	}

	public void Initialize() {
		mediaControl = new PlaylistPanel2(module);
		audioControl = new PlaylistPanel(module);
		mediaControl.Dock = DockStyle.Fill;
		audioControl.Dock = DockStyle.Fill;
		toolStripContainer.ContentPanel.Controls.Add(mediaControl);
		toolStripContainer.ContentPanel.Controls.Add(audioControl);
		notifyIcon = new NotifyIconEx(this, trayIcon, module.Preferences.OptionsView);
		trayIcon.Visible = module.Preferences.OptionsView.Displaying == Displaying.NotificationArea;
		object mode = GetValue(Name + "Mode");
		if (mode is PlayerMode) {
			module.Mode = (PlayerMode)mode;
		}
		object top = GetValue(Name + "AlwaysOnTop");
		if (top is bool) {
			flashing = (bool)top;
		}
	}

	/// <summary>Shows the panel of the mode and checks its action.</summary>
	public void SetMode(PlayerMode mode) {
		module.Mode = mode == PlayerMode.Video ? PlayerMode.Video : PlayerMode.Audio;
		// A hidden panel does not follow the window's size, so it takes the size before it shows.
		audioControl.Bounds = mediaControl.Bounds = toolStripContainer.ContentPanel.ClientRectangle;
		audioControl.Visible = module.Mode == PlayerMode.Audio;
		mediaControl.Visible = module.Mode == PlayerMode.Video;
		audioAction.Checked = module.Mode == PlayerMode.Audio;
		videoAction.Checked = module.Mode == PlayerMode.Video;
		MediaControl.SetFocus();
	}

	public void ReloadPlaylists() {
		audioControl.ReloadPlaylist();
		mediaControl.ReloadPlaylist();
	}

	protected override void OnLoad(EventArgs e) {
		base.OnLoad(e);
		audioControl.OnLoad();
		mediaControl.OnLoad();
		mediaControl.UpdatePlaylist();
		alwaysTopAction.Checked = flashing;
		timerFlashing.Enabled = flashing;
		if (module.Preferences.OptionsGeneral.CheckNewVersions || module.Preferences.OptionsGeneral.CheckNewPlaylist) {
			CheckForUpdates(false);
		}
	}

	protected override void OnFormClosed(FormClosedEventArgs e) {
		timerFlashing.Enabled = false;
		AddValue(Name + "Mode", module.Mode, false);
		AddValue(Name + "AlwaysOnTop", flashing, false);
		audioControl.OnClosed();
		mediaControl.OnClosed();
		trayIcon.Visible = false;
		base.OnFormClosed(e);
	}

	#region Handlers

	private void ShowPreferences() {
		if (preferencesForm == null || !preferencesForm.IsHandleCreated) {
			preferencesForm = (IPreferences)Activator.CreateInstance(GetPreferences(), new object[] { module });
			((Form)preferencesForm).FormClosed += delegate { ApplyPreferences(); };
			preferencesForm.Show(this);
		}
		else {
			((Form)preferencesForm).Activate();
		}
	}

	/// <summary>Shows what the saved preferences changed.</summary>
	private void ApplyPreferences() {
		trayIcon.Visible = module.Preferences.OptionsView.Displaying == Displaying.NotificationArea;
		audioControl.UpdatePlaylist();
		mediaControl.UpdatePlaylist();
	}

	private void ShowAbout() {
		using (Form about = (Form)Activator.CreateInstance(GetTypeAbout(), new object[] { module })) {
			about.ShowDialog(this);
		}
	}

	private void stretchAction_Click(object sender, EventArgs e) {
		module.Preferences.OptionsVideo.StretchToFit = !module.Preferences.OptionsVideo.StretchToFit;
		mediaControl.StretchToFit = module.Preferences.OptionsVideo.StretchToFit;
	}

	private void groupFilterAction_Click(object sender, EventArgs e) {
		OptionsView view = module.Preferences.OptionsView;
		if (module.Mode == PlayerMode.Audio) {
			view.ShowGroupFilterAudio = !view.ShowGroupFilterAudio;
		}
		else {
			view.ShowGroupFilterVideo = !view.ShowGroupFilterVideo;
		}
		MediaControl.UpdatePlaylist();
	}

	private void showGroupsAction_Click(object sender, EventArgs e) {
		OptionsView view = module.Preferences.OptionsView;
		if (module.Mode == PlayerMode.Audio) {
			view.ShowGroupsAudio = !view.ShowGroupsAudio;
		}
		else {
			view.ShowGroupsVideo = !view.ShowGroupsVideo;
		}
		MediaControl.UpdatePlaylist();
	}

	private void alwaysTopAction_Click(object sender, EventArgs e) {
		flashing = !flashing;
		alwaysTopAction.Checked = flashing;
		timerFlashing.Enabled = flashing;
		if (!flashing) {
			TopMost = false;
		}
	}

	/// <summary>The grouping values, the one in use checked.</summary>
	private void groupingMenuItem_DropDownOpening(object sender, EventArgs e) {
		groupingMenuItem.DropDownItems.Clear();
		foreach (Grouping grouping in Enum.GetValues(typeof(Grouping))) {
			ToolStripMenuItem item = new ToolStripMenuItem(new EnumDescriptionWrapper(grouping).GetDescription());
			item.Checked = MediaControl.Grouping == grouping;
			Grouping chosen = grouping;
			item.Click += delegate {
				MediaControl.Grouping = chosen;
				MediaControl.UpdatePlaylist();
			};
			groupingMenuItem.DropDownItems.Add(item);
		}
	}

	/// <summary>The loaded languages; choosing one relabels every open window.</summary>
	private void languagesMenuItem_DropDownOpening(object sender, EventArgs e) {
		languagesMenuItem.DropDownItems.Clear();
		foreach (string name in Localizer.Instance.Languages.Keys) {
			ToolStripMenuItem item = new ToolStripMenuItem(name);
			item.Checked = name == Localizer.Instance.Language;
			string chosen = name;
			item.Click += delegate {
				module.Preferences.OptionsView.Language = chosen;
				Localizer.Instance.Language = chosen;
			};
			languagesMenuItem.DropDownItems.Add(item);
		}
	}

	/// <summary>The saved bitrate conditions of the mode, all channels, and a custom one.</summary>
	private void bitrateMenuItem_DropDownOpening(object sender, EventArgs e) {
		BitrateConditions conditions = module.Extensions.GetConditions(module.Mode);
		bitrateMenuItem.DropDownItems.Clear();
		ToolStripMenuItem all = new ToolStripMenuItem(Localizer.Instance.GetString(UI.STR_ALL));
		all.Checked = !conditions.Enabled;
		all.Click += delegate {
			conditions.DisableConditions();
			MediaControl.UpdatePlaylist();
		};
		bitrateMenuItem.DropDownItems.Add(all);
		foreach (BitrateCondition condition in conditions.Conditions) {
			ToolStripMenuItem item = new ToolStripMenuItem(condition.ToString());
			item.Checked = conditions.Enabled && conditions.Index == condition.Id;
			Guid id = condition.Id;
			item.Click += delegate {
				conditions.SelectCondition(id);
				MediaControl.UpdatePlaylist();
			};
			bitrateMenuItem.DropDownItems.Add(item);
		}
		ToolStripMenuItem custom = new ToolStripMenuItem(Localizer.Instance.GetString(UI.STR_CUSTOM));
		custom.Click += delegate { ShowBitrateDialog(); };
		bitrateMenuItem.DropDownItems.Add(custom);
	}

	/// <summary>Asks for a bitrate condition and filters the channel lists by it.</summary>
	internal void ShowBitrateDialog() {
		IBitrateDialog dialog = (IBitrateDialog)Activator.CreateInstance(GetTypeBitrate());
		int condition, first, second;
		CustomDelegate valid = delegate(int op, int b1, int b2) { return new BitrateCondition((ConditionEnum)op, b1, b2).IsValid(); };
		try {
			if (dialog.ShowDialog(this, valid, out condition, out first, out second)) {
				module.Extensions.GetConditions(module.Mode).ApplyCondition(new BitrateCondition((ConditionEnum)condition, first, second));
				MediaControl.UpdatePlaylist();
			}
		}
		finally {
			((IDisposable)dialog).Dispose();
		}
	}

	/// <summary>
	/// Asks the update address for the newest version and channel list; says when none is newer
	/// only when the user asked.
	/// </summary>
	private void CheckForUpdates(bool asked) {
		string address = module.Settings.UrlUpdate;
		string version;
		bool found = false;
		if (string.IsNullOrEmpty(address) || !WebHelper.TryDownload(address.TrimEnd('/') + "/version", out version)) {
			if (asked) {
				MessageBox.Show(this, Localizer.Instance.GetString(UI.STR_NO_UPDATES), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			return;
		}
		string[] lines = version.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
		Version program, channels;
		if (module.Preferences.OptionsGeneral.CheckNewVersions && lines.Length > 0 && Version.TryParse(lines[0].Trim(), out program) && program > Info.Version) {
			found = true;
			if (MessageBox.Show(this, Localizer.Instance.GetString(UI.STR_NEW_VERSION_AVAILABLE), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				UrlHelper.OpenUrl(Info.SITE);
			}
		}
		PlaylistManager library = module.GetLibrary();
		if (module.Preferences.OptionsGeneral.CheckNewPlaylist && lines.Length > 1 && Version.TryParse(lines[1].Trim(), out channels) && (library.GetVersion() == null || channels > library.GetVersion())) {
			found = true;
			if (module.Preferences.OptionsGeneral.AutoLoadPlaylist || MessageBox.Show(this, Localizer.Instance.GetString(UI.STR_NEW_PLAYLIST_AVAILABLE), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				if (FileDownloader.DownloadToFile(address.TrimEnd('/') + "/channels", library.GetName())) {
					module.ReloadLibrary();
					ReloadPlaylists();
				}
			}
		}
		if (!found && asked) {
			MessageBox.Show(this, Localizer.Instance.GetString(UI.STR_NO_UPDATES), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}

	#endregion
}
