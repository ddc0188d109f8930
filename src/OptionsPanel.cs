/*
 * Shows an options page with two checkboxes for the playlist display preferences in
 * `module.Preferences.OptionsView`. `Activate` copies the stored values into the boxes once and
 * sets `firstUpdate`. `Reset` and `Save` do nothing until that has happened, so boxes that were
 * never loaded cannot overwrite stored preferences. `ChangeUI` relabels the controls through a
 * localization delegate.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using RALRATRO.Core;
using RALRATRO.Core.Localize;

internal sealed class OptionsPanel : ModuleControl, IOptionsControl
{
	/// <summary>
	/// Set by the first `Activate` and never cleared; it gates `Reset` and `Save`.
	/// </summary>
	private bool firstUpdate;

	private IContainer components;

	private KryptonGroupBox kryptonGroupPlaylist;

	private KryptonCheckBox boxBitrate;

	private KryptonCheckBox boxElementsCount;

	public OptionsPanel()
	{
		InitializeComponent();
	}

	public OptionsPanel(Module module) : this()
	{
		this.module = module;
	}

	void IOptionsControl.Activate()
	{
		// Later activations keep any edits the user has not saved yet instead of reloading them.
		if (firstUpdate)
			return;

		boxBitrate.Checked = module.Preferences.OptionsView.ShowBitrate;
		boxElementsCount.Checked = module.Preferences.OptionsView.ShowElementsCount;
		firstUpdate = true;
	}

	void IOptionsControl.Reset()
	{
		if (!firstUpdate)
			return;

		// Only the checkboxes change here; the stored preferences stay as they are until `Save`
		// runs.
		boxBitrate.Checked = module.Preferences.OptionsView.GetDefaultValue<bool>(StringResources.LoadString(-1215406568));
		boxElementsCount.Checked = module.Preferences.OptionsView.GetDefaultValue<bool>(StringResources.LoadString(-1215406578));
	}

	void IOptionsControl.Save()
	{
		if (!firstUpdate)
			return;

		module.Preferences.OptionsView.ShowBitrate = boxBitrate.Checked;
		module.Preferences.OptionsView.ShowElementsCount = boxElementsCount.Checked;
	}

	public override void ChangeUI(GetStringDelegate getLocalizedString)
	{
		kryptonGroupPlaylist.Text = getLocalizedString(UI.STR_PLAYLIST);

		boxBitrate.Text = getLocalizedString(UI.STR_SHOW_BITRATE);
		boxElementsCount.Text = getLocalizedString(UI.STR_SHOW_COUNT);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		kryptonGroupPlaylist = new KryptonGroupBox();
		boxElementsCount = new KryptonCheckBox();
		boxBitrate = new KryptonCheckBox();
		((ISupportInitialize)mainPanel).BeginInit();
		mainPanel.SuspendLayout();
		((ISupportInitialize)kryptonGroupPlaylist).BeginInit();
		((ISupportInitialize)kryptonGroupPlaylist.Panel).BeginInit();
		kryptonGroupPlaylist.Panel.SuspendLayout();
		kryptonGroupPlaylist.SuspendLayout();
		base.SuspendLayout();
		mainPanel.Controls.Add(kryptonGroupPlaylist);
		mainPanel.Size = new Size(412, 346);
		kryptonGroupPlaylist.Dock = DockStyle.Fill;
		kryptonGroupPlaylist.Location = new Point(0, 0);
		kryptonGroupPlaylist.Name = StringResources.LoadString(-1215408180);
		kryptonGroupPlaylist.Panel.Controls.Add(boxElementsCount);
		kryptonGroupPlaylist.Panel.Controls.Add(boxBitrate);
		kryptonGroupPlaylist.Size = new Size(412, 346);
		kryptonGroupPlaylist.TabIndex = 0;
		kryptonGroupPlaylist.Text = StringResources.LoadString(-1215409137);
		kryptonGroupPlaylist.Values.Heading = StringResources.LoadString(-1215409137);
		boxElementsCount.LabelStyle = LabelStyle.ItalicControl;
		boxElementsCount.Location = new Point(12, 29);
		boxElementsCount.Name = StringResources.LoadString(-1215410798);
		boxElementsCount.Size = new Size(236, 20);
		boxElementsCount.TabIndex = 2;
		boxElementsCount.Text = StringResources.LoadString(-1215410808);
		boxElementsCount.Values.Text = StringResources.LoadString(-1215410808);
		boxBitrate.LabelStyle = LabelStyle.ItalicControl;
		boxBitrate.Location = new Point(12, 3);
		boxBitrate.Name = StringResources.LoadString(-1215410859);
		boxBitrate.Size = new Size(92, 20);
		boxBitrate.TabIndex = 1;
		boxBitrate.Text = StringResources.LoadString(-1215410871);
		boxBitrate.Values.Text = StringResources.LoadString(-1215410871);
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		Name = StringResources.LoadString(-1215410882);
		Size = new Size(412, 346);
		((ISupportInitialize)mainPanel).EndInit();
		mainPanel.ResumeLayout(false);
		((ISupportInitialize)kryptonGroupPlaylist.Panel).EndInit();
		kryptonGroupPlaylist.Panel.ResumeLayout(false);
		kryptonGroupPlaylist.Panel.PerformLayout();
		((ISupportInitialize)kryptonGroupPlaylist).EndInit();
		kryptonGroupPlaylist.ResumeLayout(false);
		ResumeLayout(false);
	}
}
