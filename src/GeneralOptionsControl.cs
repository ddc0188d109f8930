/*
 * An options page for the general preference checkboxes and for where settings are stored. It is
 * backed by module.Preferences.OptionsGeneral and module.Settings.Application. Activate copies the
 * stored values into the controls once, and Reset and Save do nothing until that has happened.
 * Without that guard, a page that was never shown could overwrite preferences with blank controls.
 * ChangeUI relabels every control through the lookup it is given.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RALRATRO.Core;
using RALRATRO.Core.Localize;
using ComponentFactory.Krypton.Toolkit;
using RALRATRO.Core.Controls;

sealed class GeneralOptionsControl : ModuleControl, IOptionsControl
{
  private IContainer components;
  private KryptonGroupBox generalGroupBox;
  private KryptonCheckBox allowMultipleInstancesCheckBox;
  private KryptonCheckBox checkNewVersionsCheckBox;
  private KryptonCheckBox allowReportCheckBox;
  private KryptonCheckBox showErrorsCheckBox;
  private KryptonGroupBox configLocationGroupBox;
  private KryptonRadioButton userProfileRadioButton;
  private KryptonButton openUserFolderButton;
  private KryptonButton openApplicationFolderButton;
  private KryptonRadioButton applicationFolderRadioButton;
  private KryptonWrapLabel settingInfoLabel;
  private KryptonWrapLabel applicationFolderLabel;
  private KryptonCheckBox checkNewPlaylistCheckBox;
  private KryptonCheckBox autoLoadPlaylistCheckBox;
  /// <summary>
  /// The first Activate call sets this flag, and nothing here clears it. Later Activate calls skip
  /// reloading, so edits survive switching pages.
  /// </summary>
  private bool initialized;

  public GeneralOptionsControl()
  {
    InitializeComponent();
    // The radio button is only 16 pixels wide. The wrapped applicationFolderLabel next to it
    // carries the wording instead.
    applicationFolderRadioButton.Text = string.Empty;
  }

  public GeneralOptionsControl(Module module) : this()
  {
    // module comes from ModuleControl, and Activate, Reset and Save all read preferences and
    // settings through it.
    this.module = module;
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && (this.components != null))
      this.components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    this.generalGroupBox = new KryptonGroupBox();
    this.checkNewPlaylistCheckBox = new KryptonCheckBox();
    this.configLocationGroupBox = new KryptonGroupBox();
    this.applicationFolderLabel = new KryptonWrapLabel();
    this.settingInfoLabel = new KryptonWrapLabel();
    this.openApplicationFolderButton = new KryptonButton();
    this.applicationFolderRadioButton = new KryptonRadioButton();
    this.openUserFolderButton = new KryptonButton();
    this.userProfileRadioButton = new KryptonRadioButton();
    this.showErrorsCheckBox = new KryptonCheckBox();
    this.allowReportCheckBox = new KryptonCheckBox();
    this.checkNewVersionsCheckBox = new KryptonCheckBox();
    this.allowMultipleInstancesCheckBox = new KryptonCheckBox();
    this.autoLoadPlaylistCheckBox = new KryptonCheckBox();

    ((ISupportInitialize)this.mainPanel).BeginInit();
    this.mainPanel.SuspendLayout();

    ((ISupportInitialize)this.generalGroupBox).BeginInit();
    ((ISupportInitialize)this.generalGroupBox.Panel).BeginInit();
    this.generalGroupBox.Panel.SuspendLayout();
    this.generalGroupBox.SuspendLayout();

    ((ISupportInitialize)this.configLocationGroupBox).BeginInit();
    ((ISupportInitialize)this.configLocationGroupBox.Panel).BeginInit();
    this.configLocationGroupBox.Panel.SuspendLayout();
    this.configLocationGroupBox.SuspendLayout();

    this.SuspendLayout();

    this.mainPanel.Controls.Add(this.generalGroupBox);

    this.mainPanel.Size = new System.Drawing.Size(463, 336);

    this.generalGroupBox.Dock = DockStyle.Fill;
    this.generalGroupBox.Location = new System.Drawing.Point(0, 0);
    this.generalGroupBox.Name = StringResources.LoadString(-1215408180);

    this.generalGroupBox.Panel.Controls.Add(this.autoLoadPlaylistCheckBox);
    this.generalGroupBox.Panel.Controls.Add(this.checkNewPlaylistCheckBox);
    this.generalGroupBox.Panel.Controls.Add(this.configLocationGroupBox);
    this.generalGroupBox.Panel.Controls.Add(this.showErrorsCheckBox);
    this.generalGroupBox.Panel.Controls.Add(this.allowReportCheckBox);
    this.generalGroupBox.Panel.Controls.Add(this.checkNewVersionsCheckBox);
    this.generalGroupBox.Panel.Controls.Add(this.allowMultipleInstancesCheckBox);
    this.generalGroupBox.Size = new System.Drawing.Size(463, 336);
    this.generalGroupBox.TabIndex = 0;
    this.generalGroupBox.Text = StringResources.LoadString(-1215411203);
    this.generalGroupBox.Values.Heading = StringResources.LoadString(-1215411203);

    this.checkNewPlaylistCheckBox.LabelStyle = LabelStyle.ItalicControl;
    this.checkNewPlaylistCheckBox.Location = new System.Drawing.Point(12, 81);
    this.checkNewPlaylistCheckBox.Name = StringResources.LoadString(-1215411217);
    this.checkNewPlaylistCheckBox.Size = new System.Drawing.Size(198, 20);
    this.checkNewPlaylistCheckBox.TabIndex = 3;
    this.checkNewPlaylistCheckBox.Text = StringResources.LoadString(-1215411263);
    this.checkNewPlaylistCheckBox.Values.Text = StringResources.LoadString(-1215411263);

    this.configLocationGroupBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
    this.configLocationGroupBox.Location = new System.Drawing.Point(3, 154);
    this.configLocationGroupBox.Name = StringResources.LoadString(-1215411287);
    this.configLocationGroupBox.Panel.Controls.Add(this.applicationFolderLabel);
    this.configLocationGroupBox.Panel.Controls.Add(this.settingInfoLabel);
    this.configLocationGroupBox.Panel.Controls.Add(this.openApplicationFolderButton);
    this.configLocationGroupBox.Panel.Controls.Add(this.applicationFolderRadioButton);
    this.configLocationGroupBox.Panel.Controls.Add(this.openUserFolderButton);
    this.configLocationGroupBox.Panel.Controls.Add(this.userProfileRadioButton);
    this.configLocationGroupBox.Size = new System.Drawing.Size(453, 130);
    this.configLocationGroupBox.TabIndex = 6;
    this.configLocationGroupBox.Text = StringResources.LoadString(-1215411299);
    this.configLocationGroupBox.Values.Heading = StringResources.LoadString(-1215411299);

    this.applicationFolderLabel.AutoSize = false;
    this.applicationFolderLabel.Font = new System.Drawing.Font(StringResources.LoadString(-1215407071), 9f);
    this.applicationFolderLabel.ForeColor = System.Drawing.Color.FromArgb(30, 57, 91);
    this.applicationFolderLabel.LabelStyle = LabelStyle.ItalicControl;
    this.applicationFolderLabel.Location = new System.Drawing.Point(18, 29);
    this.applicationFolderLabel.Name = StringResources.LoadString(-1215411353);
    this.applicationFolderLabel.Size = new System.Drawing.Size(342, 36);
    this.applicationFolderLabel.Text = StringResources.LoadString(-1215411361);
    this.applicationFolderLabel.Click += new EventHandler(this.OnApplicationFolderLabelClick);

    this.settingInfoLabel.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
    this.settingInfoLabel.AutoSize = false;
    this.settingInfoLabel.Font = new System.Drawing.Font(StringResources.LoadString(-1215407071), 9f);
    this.settingInfoLabel.ForeColor = System.Drawing.Color.FromArgb(30, 57, 91);
    this.settingInfoLabel.LabelStyle = LabelStyle.ItalicControl;
    this.settingInfoLabel.Location = new System.Drawing.Point(7, 68);
    this.settingInfoLabel.Name = StringResources.LoadString(-1215412014);
    this.settingInfoLabel.Size = new System.Drawing.Size(439, 33);
    this.settingInfoLabel.Text = StringResources.LoadString(-1215412022);

    this.openApplicationFolderButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
    this.openApplicationFolderButton.Location = new System.Drawing.Point(366, 34);
    this.openApplicationFolderButton.Name = StringResources.LoadString(-1215412162);
    this.openApplicationFolderButton.Size = new System.Drawing.Size(80, 25);
    this.openApplicationFolderButton.TabIndex = 3;
    this.openApplicationFolderButton.Values.Text = StringResources.LoadString(-1215412207);
    this.openApplicationFolderButton.Click += new EventHandler(this.OnOpenApplicationFolderClick);

    this.applicationFolderRadioButton.AutoSize = false;
    this.applicationFolderRadioButton.LabelStyle = LabelStyle.ItalicControl;
    this.applicationFolderRadioButton.Location = new System.Drawing.Point(3, 29);
    this.applicationFolderRadioButton.Name = StringResources.LoadString(-1215409135);
    this.applicationFolderRadioButton.Size = new System.Drawing.Size(16, 36);
    this.applicationFolderRadioButton.TabIndex = 2;
    this.applicationFolderRadioButton.Values.Text = StringResources.LoadString(-1215412217);

    this.openUserFolderButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
    this.openUserFolderButton.Location = new System.Drawing.Point(366, 3);
    this.openUserFolderButton.Name = StringResources.LoadString(-1215411738);
    this.openUserFolderButton.Size = new System.Drawing.Size(80, 25);
    this.openUserFolderButton.TabIndex = 1;
    this.openUserFolderButton.Values.Text = StringResources.LoadString(-1215412207);
    this.openUserFolderButton.Click += new EventHandler(this.OnOpenUserFolderClick);

    this.userProfileRadioButton.LabelStyle = LabelStyle.ItalicControl;
    this.userProfileRadioButton.Location = new System.Drawing.Point(3, 3);
    this.userProfileRadioButton.Name = StringResources.LoadString(-1215409081);
    this.userProfileRadioButton.Size = new System.Drawing.Size(374, 20);
    this.userProfileRadioButton.TabIndex = 0;
    this.userProfileRadioButton.Values.Text = StringResources.LoadString(-1215411751);

    this.showErrorsCheckBox.LabelStyle = LabelStyle.ItalicControl;
    this.showErrorsCheckBox.Location = new System.Drawing.Point(12, 3);
    this.showErrorsCheckBox.Name = StringResources.LoadString(-1215411833);
    this.showErrorsCheckBox.Size = new System.Drawing.Size(126, 20);
    this.showErrorsCheckBox.TabIndex = 0;
    this.showErrorsCheckBox.Text = StringResources.LoadString(-1215411852);
    this.showErrorsCheckBox.Values.Text = StringResources.LoadString(-1215411852);

    this.allowReportCheckBox.LabelStyle = LabelStyle.ItalicControl;
    this.allowReportCheckBox.Location = new System.Drawing.Point(12, 133);
    this.allowReportCheckBox.Name = StringResources.LoadString(-1215411860);
    this.allowReportCheckBox.Size = new System.Drawing.Size(243, 20);
    this.allowReportCheckBox.TabIndex = 5;
    this.allowReportCheckBox.Text = StringResources.LoadString(-1215411904);
    this.allowReportCheckBox.Values.Text = StringResources.LoadString(-1215411904);

    this.checkNewVersionsCheckBox.LabelStyle = LabelStyle.ItalicControl;
    this.checkNewVersionsCheckBox.Location = new System.Drawing.Point(12, 55);
    this.checkNewVersionsCheckBox.Name = StringResources.LoadString(-1215411950);
    this.checkNewVersionsCheckBox.Size = new System.Drawing.Size(205, 20);
    this.checkNewVersionsCheckBox.TabIndex = 2;
    this.checkNewVersionsCheckBox.Text = StringResources.LoadString(-1215411964);
    this.checkNewVersionsCheckBox.Values.Text = StringResources.LoadString(-1215411964);

    this.allowMultipleInstancesCheckBox.LabelStyle = LabelStyle.ItalicControl;
    this.allowMultipleInstancesCheckBox.Location = new System.Drawing.Point(12, 29);
    this.allowMultipleInstancesCheckBox.Name = StringResources.LoadString(-1215412500);
    this.allowMultipleInstancesCheckBox.Size = new System.Drawing.Size(155, 20);
    this.allowMultipleInstancesCheckBox.TabIndex = 1;
    this.allowMultipleInstancesCheckBox.Text = StringResources.LoadString(-1215412539);
    this.allowMultipleInstancesCheckBox.Values.Text = StringResources.LoadString(-1215412539);

    this.autoLoadPlaylistCheckBox.LabelStyle = LabelStyle.ItalicControl;
    this.autoLoadPlaylistCheckBox.Location = new System.Drawing.Point(12, 107);
    this.autoLoadPlaylistCheckBox.Name = StringResources.LoadString(-1215412570);
    this.autoLoadPlaylistCheckBox.Size = new System.Drawing.Size(248, 20);
    this.autoLoadPlaylistCheckBox.TabIndex = 4;
    this.autoLoadPlaylistCheckBox.Text = StringResources.LoadString(-1215412583);
    this.autoLoadPlaylistCheckBox.Values.Text = StringResources.LoadString(-1215412583);

    base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
    base.AutoScaleMode = AutoScaleMode.Font;
    base.Name = StringResources.LoadString(-1215412632);
    base.Size = new System.Drawing.Size(463, 336);

    ((ISupportInitialize)this.mainPanel).EndInit();
    this.mainPanel.ResumeLayout(false);

    ((ISupportInitialize)this.generalGroupBox.Panel).EndInit();
    this.generalGroupBox.Panel.ResumeLayout(false);
    this.generalGroupBox.Panel.PerformLayout();

    ((ISupportInitialize)this.generalGroupBox).EndInit();
    this.generalGroupBox.ResumeLayout(false);

    ((ISupportInitialize)this.configLocationGroupBox.Panel).EndInit();
    this.configLocationGroupBox.Panel.ResumeLayout(false);
    this.configLocationGroupBox.Panel.PerformLayout();

    ((ISupportInitialize)this.configLocationGroupBox).EndInit();
    this.configLocationGroupBox.ResumeLayout(false);

    base.ResumeLayout(false);
  }

  public override void UpdateControlStates()
  {
    // The auto-load box is greyed out unless the check-new-playlist box is ticked. Its Checked
    // value is kept and is still written by Save.
    autoLoadPlaylistCheckBox.Enabled = checkNewPlaylistCheckBox.Checked;
  }

  private void OnOpenUserFolderClick(object sender, EventArgs e)
  {
    Utils.OpenFolderInExplorer(Paths.PathLocal);
  }

  private void OnOpenApplicationFolderClick(object sender, EventArgs e)
  {
    Utils.OpenFolderInExplorer(Paths.PathApplication);
  }

  private void OnApplicationFolderLabelClick(object sender, EventArgs e)
  {
    // The radio button has no caption of its own, so clicking the label beside it selects that
    // button.
    applicationFolderRadioButton.Checked = true;
  }

  void IOptionsControl.Activate()
  {
    if (initialized)
      return;

    allowMultipleInstancesCheckBox.Checked = module.Preferences.OptionsGeneral.AllowMultipleInstances;
    checkNewVersionsCheckBox.Checked = module.Preferences.OptionsGeneral.CheckNewVersions;
    checkNewPlaylistCheckBox.Checked = module.Preferences.OptionsGeneral.CheckNewPlaylist;
    autoLoadPlaylistCheckBox.Checked = module.Preferences.OptionsGeneral.AutoLoadPlaylist;
    allowReportCheckBox.Checked = module.Preferences.OptionsGeneral.AllowReport;
    showErrorsCheckBox.Checked = module.Preferences.OptionsGeneral.ShowErrors;

    // Exactly one of the two radios is checked here. Save derives the stored flag back from
    // userProfileRadioButton.
    if (module.Settings.Application)
      applicationFolderRadioButton.Checked = true;
    else
      userProfileRadioButton.Checked = true;

    initialized = true;
  }

  void IOptionsControl.Reset()
  {
    if (!initialized)
      return;

    allowMultipleInstancesCheckBox.Checked = module.Preferences.OptionsGeneral.GetDefaultValue<bool>(StringResources.LoadString(-1215412669));
    checkNewVersionsCheckBox.Checked = module.Preferences.OptionsGeneral.GetDefaultValue<bool>(StringResources.LoadString(-1215412674));
    checkNewPlaylistCheckBox.Checked = module.Preferences.OptionsGeneral.GetDefaultValue<bool>(StringResources.LoadString(-1215412713));
    autoLoadPlaylistCheckBox.Checked = module.Preferences.OptionsGeneral.GetDefaultValue<bool>(StringResources.LoadString(-1215412728));
    allowReportCheckBox.Checked = module.Preferences.OptionsGeneral.GetDefaultValue<bool>(StringResources.LoadString(-1215412255));
    showErrorsCheckBox.Checked = module.Preferences.OptionsGeneral.GetDefaultValue<bool>(StringResources.LoadString(-1215412265));
    // The location always resets to the user profile; no stored default is looked up for it.
    userProfileRadioButton.Checked = true;
  }

  void IOptionsControl.Save()
  {
    if (!initialized)
      return;

    RALRATRO.Core.Options.OptionsGeneral options;

    options = module.Preferences.OptionsGeneral;
    options.AllowMultipleInstances = allowMultipleInstancesCheckBox.Checked;
    module.Preferences.OptionsGeneral.CheckNewVersions = checkNewVersionsCheckBox.Checked;
    module.Preferences.OptionsGeneral.CheckNewPlaylist = checkNewPlaylistCheckBox.Checked;
    module.Preferences.OptionsGeneral.AutoLoadPlaylist = autoLoadPlaylistCheckBox.Checked;
    module.Preferences.OptionsGeneral.AllowReport = allowReportCheckBox.Checked;
    module.Preferences.OptionsGeneral.ShowErrors = showErrorsCheckBox.Checked;
    // Application becomes true whenever the user-profile radio is unchecked, which means the
    // application-folder radio is selected.
    module.Settings.Application = (userProfileRadioButton.Checked ? false : true);
  }

  public override void ChangeUI(GetStringDelegate gs)
  {
    generalGroupBox.Text = gs(StringResources.LoadString(-1215412282));
    allowMultipleInstancesCheckBox.Text = gs(UI.STR_ALLOW_MULTIPLE_INSTANCES);
    checkNewVersionsCheckBox.Text = gs(UI.STR_CHECK_NEW_VERSIONS);
    checkNewPlaylistCheckBox.Text = gs(UI.STR_CHECK_NEW_PLAYLIST);
    autoLoadPlaylistCheckBox.Text = gs(UI.STR_LOAD_NEW_PLAYLIST);
    allowReportCheckBox.Text = gs(UI.STR_ALLOW_REPORT);
    showErrorsCheckBox.Text = gs(UI.STR_SHOW_ERRORS);
    configLocationGroupBox.Text = gs(UI.STR_CONFIG_LOCATION);
    userProfileRadioButton.Text = gs(UI.STR_USER_PROFILE_FOLDER);
    // These two labels are formatted with Localizer.Instance and the program name instead of the
    // gs delegate.
    applicationFolderLabel.Text = Localizer.Instance.Format(UI.STR_APPLICATION_INSTALL_FOLDER, Info.Program);
    settingInfoLabel.Text = Localizer.Instance.Format(UI.STR_SETTING_INFO, Info.Program);
    openUserFolderButton.Text = openApplicationFolderButton.Text = gs(UI.STR_OPEN_FOLDER);
  }
}
