/*
 * Edits the video view preferences in module.Preferences.OptionsView: the group filter and
 * show-groups flags, the grouping kind, and where the player controls dock. Activate fills the
 * controls from the stored values once and sets loaded, which Reset and Save need before they act.
 * ChangeUI sets the localized captions and rebuilds both combo lists while keeping each selected
 * index, and it is where the location list gets its Top and Bottom items. Save maps the controls
 * back, storing Grouping.None when grouping is unchecked and DockStyle.Bottom only for location
 * index 1.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using RALRATRO.Core;
using RALRATRO.Core.Localize;
using RALRATRO.Core.Options;

internal sealed class VideoOptionsPanel : ModuleControl, IOptionsControl
{
    private IContainer components;
    private KryptonGroupBox groupBox;
    private KryptonCheckBox chkGroupFilter;
    private KryptonCheckBox chkShowGroups;
    private KryptonGroupBox grpGrouping;
    private TableLayoutPanel tblGrouping;
    private KryptonCheckBox chkEnableGrouping;
    private KryptonComboBox cmbGrouping;
    private KryptonGroupBox grpPlayerControls;
    private TableLayoutPanel tblPlayerControls;
    private KryptonComboBox cmbControlsLocation;
    private KryptonLabel lblControlsLocation;
    /// <summary>
    /// True after the first Activate; Reset and Save return early while it is false.
    /// </summary>
    private bool loaded;

    public VideoOptionsPanel()
    {
        InitializeComponent();
        // Both combo boxes share these handlers, so GetActions() is inactive while either list is open.
        cmbGrouping.DropDown += new EventHandler(ComboBox_DropDown);
        cmbGrouping.DropDownClosed += new EventHandler(ComboBox_DropDownClosed);
        cmbControlsLocation.DropDown += new EventHandler(ComboBox_DropDown);
        cmbControlsLocation.DropDownClosed += new EventHandler(ComboBox_DropDownClosed);
    }

    /// <summary>
    /// Chains to the parameterless constructor to build the controls, then stores the inherited
    /// module that Activate, Reset and Save read from.
    /// </summary>
    public VideoOptionsPanel(Module module) : this()
    {
        this.module = module;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        groupBox = new KryptonGroupBox();
        grpGrouping = new KryptonGroupBox();
        tblGrouping = new TableLayoutPanel();
        chkEnableGrouping = new KryptonCheckBox();
        cmbGrouping = new KryptonComboBox();
        chkShowGroups = new KryptonCheckBox();
        chkGroupFilter = new KryptonCheckBox();
        grpPlayerControls = new KryptonGroupBox();
        tblPlayerControls = new TableLayoutPanel();
        cmbControlsLocation = new KryptonComboBox();
        lblControlsLocation = new KryptonLabel();
        ((ISupportInitialize)mainPanel).BeginInit();
        mainPanel.SuspendLayout();
        ((ISupportInitialize)groupBox).BeginInit();
        ((ISupportInitialize)groupBox.Panel).BeginInit();
        groupBox.Panel.SuspendLayout();
        groupBox.SuspendLayout();
        ((ISupportInitialize)grpGrouping).BeginInit();
        ((ISupportInitialize)grpGrouping.Panel).BeginInit();
        grpGrouping.Panel.SuspendLayout();
        grpGrouping.SuspendLayout();
        tblGrouping.SuspendLayout();
        ((ISupportInitialize)cmbGrouping).BeginInit();
        ((ISupportInitialize)grpPlayerControls).BeginInit();
        ((ISupportInitialize)grpPlayerControls.Panel).BeginInit();
        grpPlayerControls.Panel.SuspendLayout();
        grpPlayerControls.SuspendLayout();
        tblPlayerControls.SuspendLayout();
        ((ISupportInitialize)cmbControlsLocation).BeginInit();
        this.SuspendLayout();
        //
        // mainPanel
        //
        mainPanel.Controls.Add(groupBox);
        mainPanel.Size = new Size(400, 338);
        //
        // groupBox
        //
        groupBox.Dock = DockStyle.Fill;
        groupBox.Location = new Point(0, 0);
        groupBox.Name = StringResources.LoadString(-1215408180);
        //
        // groupBox.Panel
        //
        groupBox.Panel.Controls.Add(grpPlayerControls);
        groupBox.Panel.Controls.Add(grpGrouping);
        groupBox.Panel.Controls.Add(chkShowGroups);
        groupBox.Panel.Controls.Add(chkGroupFilter);
        groupBox.Size = new Size(400, 338);
        groupBox.TabIndex = 0;
        groupBox.Text = StringResources.LoadString(-1215407296);
        groupBox.Values.Heading = StringResources.LoadString(-1215407296);
        //
        // grpGrouping
        //
        grpGrouping.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        grpGrouping.Location = new Point(3, 46);
        grpGrouping.Name = StringResources.LoadString(-1215408358);
        //
        // grpGrouping.Panel
        //
        grpGrouping.Panel.Controls.Add(tblGrouping);
        grpGrouping.Size = new Size(390, 51);
        grpGrouping.TabIndex = 5;
        grpGrouping.Text = StringResources.LoadString(-1215408002);
        grpGrouping.Values.Heading = StringResources.LoadString(-1215408002);
        //
        // tblGrouping
        //
        tblGrouping.BackColor = Color.Transparent;
        tblGrouping.ColumnCount = 2;
        tblGrouping.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tblGrouping.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tblGrouping.Controls.Add(chkEnableGrouping, 0, 0);
        tblGrouping.Controls.Add(cmbGrouping, 1, 0);
        tblGrouping.Dock = DockStyle.Fill;
        tblGrouping.Location = new Point(0, 0);
        tblGrouping.Name = StringResources.LoadString(-1215408909);
        tblGrouping.RowCount = 1;
        tblGrouping.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tblGrouping.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
        tblGrouping.Size = new Size(386, 27);
        tblGrouping.TabIndex = 3;
        //
        // chkEnableGrouping
        //
        chkEnableGrouping.Dock = DockStyle.Fill;
        chkEnableGrouping.LabelStyle = LabelStyle.NormalPanel;
        chkEnableGrouping.Location = new Point(3, 3);
        chkEnableGrouping.Name = StringResources.LoadString(-1215408917);
        chkEnableGrouping.Size = new Size(187, 21);
        chkEnableGrouping.TabIndex = 2;
        chkEnableGrouping.Text = StringResources.LoadString(-1215408934);
        chkEnableGrouping.Values.Text = StringResources.LoadString(-1215408934);
        //
        // cmbGrouping
        //
        cmbGrouping.Dock = DockStyle.Fill;
        cmbGrouping.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbGrouping.DropDownWidth = 192;
        cmbGrouping.Location = new Point(196, 3);
        cmbGrouping.Name = StringResources.LoadString(-1215408948);
        cmbGrouping.Size = new Size(187, 21);
        cmbGrouping.TabIndex = 3;
        //
        // chkShowGroups
        //
        chkShowGroups.LabelStyle = LabelStyle.NormalPanel;
        chkShowGroups.Location = new Point(12, 29);
        chkShowGroups.Name = StringResources.LoadString(-1215408985);
        chkShowGroups.Size = new Size(158, 20);
        chkShowGroups.TabIndex = 1;
        chkShowGroups.Text = StringResources.LoadString(-1215410631);
        chkShowGroups.Values.Text = StringResources.LoadString(-1215410631);
        //
        // chkGroupFilter
        //
        chkGroupFilter.LabelStyle = LabelStyle.NormalPanel;
        chkGroupFilter.Location = new Point(12, 3);
        chkGroupFilter.Name = StringResources.LoadString(-1215408648);
        chkGroupFilter.Size = new Size(86, 20);
        chkGroupFilter.TabIndex = 0;
        chkGroupFilter.Text = StringResources.LoadString(-1215407974);
        chkGroupFilter.Values.Text = StringResources.LoadString(-1215407974);
        //
        // grpPlayerControls
        //
        grpPlayerControls.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        grpPlayerControls.Location = new Point(3, 98);
        grpPlayerControls.Name = StringResources.LoadString(-1215408233);
        //
        // grpPlayerControls.Panel
        //
        grpPlayerControls.Panel.Controls.Add(tblPlayerControls);
        grpPlayerControls.Size = new Size(390, 51);
        grpPlayerControls.TabIndex = 6;
        grpPlayerControls.Text = StringResources.LoadString(-1215408248);
        grpPlayerControls.Values.Heading = StringResources.LoadString(-1215408248);
        //
        // tblPlayerControls
        //
        tblPlayerControls.BackColor = Color.Transparent;
        tblPlayerControls.ColumnCount = 2;
        tblPlayerControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tblPlayerControls.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
        tblPlayerControls.Controls.Add(cmbControlsLocation, 1, 0);
        tblPlayerControls.Controls.Add(lblControlsLocation, 0, 0);
        tblPlayerControls.Dock = DockStyle.Fill;
        tblPlayerControls.Location = new Point(0, 0);
        tblPlayerControls.Name = StringResources.LoadString(-1215408286);
        tblPlayerControls.RowCount = 1;
        tblPlayerControls.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tblPlayerControls.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
        tblPlayerControls.Size = new Size(386, 27);
        tblPlayerControls.TabIndex = 3;
        //
        // cmbControlsLocation
        //
        cmbControlsLocation.Dock = DockStyle.Fill;
        cmbControlsLocation.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbControlsLocation.DropDownWidth = 192;
        cmbControlsLocation.Location = new Point(196, 3);
        cmbControlsLocation.Name = StringResources.LoadString(-1215408294);
        cmbControlsLocation.Size = new Size(187, 21);
        cmbControlsLocation.TabIndex = 3;
        //
        // lblControlsLocation
        //
        lblControlsLocation.Dock = DockStyle.Fill;
        lblControlsLocation.LabelStyle = LabelStyle.NormalPanel;
        lblControlsLocation.Location = new Point(3, 3);
        lblControlsLocation.Name = StringResources.LoadString(-1215408333);
        lblControlsLocation.Size = new Size(187, 21);
        lblControlsLocation.TabIndex = 4;
        lblControlsLocation.Values.Text = StringResources.LoadString(-1215408343);
        //
        // VideoOptionsPanel
        //
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Name = StringResources.LoadString(-1215410662);
        this.Size = new Size(400, 338);
        ((ISupportInitialize)mainPanel).EndInit();
        mainPanel.ResumeLayout(false);
        ((ISupportInitialize)groupBox.Panel).EndInit();
        groupBox.Panel.ResumeLayout(false);
        groupBox.Panel.PerformLayout();
        ((ISupportInitialize)groupBox).EndInit();
        groupBox.ResumeLayout(false);
        ((ISupportInitialize)grpGrouping.Panel).EndInit();
        grpGrouping.Panel.ResumeLayout(false);
        ((ISupportInitialize)grpGrouping).EndInit();
        grpGrouping.ResumeLayout(false);
        tblGrouping.ResumeLayout(false);
        tblGrouping.PerformLayout();
        ((ISupportInitialize)cmbGrouping).EndInit();
        ((ISupportInitialize)grpPlayerControls.Panel).EndInit();
        grpPlayerControls.Panel.ResumeLayout(false);
        ((ISupportInitialize)grpPlayerControls).EndInit();
        grpPlayerControls.ResumeLayout(false);
        tblPlayerControls.ResumeLayout(false);
        tblPlayerControls.PerformLayout();
        ((ISupportInitialize)cmbControlsLocation).EndInit();
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Casts FindForm() to BaseForm, so the panel must sit on a BaseForm whenever a list opens.
    /// </summary>
    private void ComboBox_DropDown(object sender, EventArgs e)
    {
        ((BaseForm)this.FindForm()).GetActions().Active = false;
    }

    private void ComboBox_DropDownClosed(object sender, EventArgs e)
    {
        ((BaseForm)this.FindForm()).GetActions().Active = true;
    }

    public override void UpdateControlStates()
    {
        // The grouping list is usable only while grouping is enabled. When disabled it keeps its
        // selection, but Save ignores that selection.
        cmbGrouping.Enabled = chkEnableGrouping.Checked;
    }

    void IOptionsControl.Activate()
    {
        if (loaded)
        {
            return;
        }
        chkGroupFilter.Checked = module.Preferences.OptionsView.ShowGroupFilterVideo;
        chkShowGroups.Checked = module.Preferences.OptionsView.ShowGroupsVideo;
        RALRATRO.Core.Options.Preferences.BuildGrouping(cmbGrouping.Items);
        // A stored grouping that is not in the list gives a negative index and falls back to the
        // first item. If the list is empty, no selection is made.
        int index = RALRATRO.Core.Options.Preferences.FindIndex(cmbGrouping.Items, module.Preferences.OptionsView.GroupingVideo);
        if (index < 0)
        {
            index = 0;
        }
        if (index < cmbGrouping.Items.Count)
        {
            cmbGrouping.SelectedIndex = index;
        }
        chkEnableGrouping.Checked = module.Preferences.OptionsView.GroupingVideo != Grouping.None;
        // Bottom maps to index 1 and any other dock style to 0 (Top). The list is empty unless
        // ChangeUI has already filled it, and then no selection is made.
        index = module.Preferences.OptionsView.ControlsVideo == DockStyle.Bottom ? 1 : 0;
        if (index < cmbControlsLocation.Items.Count)
        {
            cmbControlsLocation.SelectedIndex = index;
        }
        loaded = true;
    }

    void IOptionsControl.Reset()
    {
        if (!loaded)
        {
            return;
        }
        chkGroupFilter.Checked = module.Preferences.OptionsView.GetDefaultValue<bool>(StringResources.LoadString(-1215406141));
        chkShowGroups.Checked = module.Preferences.OptionsView.GetDefaultValue<bool>(StringResources.LoadString(-1215406190));
        cmbGrouping.SelectedIndex = RALRATRO.Core.Options.Preferences.FindIndex(cmbGrouping.Items, module.Preferences.OptionsView.GetDefaultValue<Grouping>(StringResources.LoadString(-1215406255)));
        chkEnableGrouping.Checked = true;
        cmbControlsLocation.SelectedIndex = 0;
    }

    void IOptionsControl.Save()
    {
        if (!loaded)
        {
            return;
        }
        module.Preferences.OptionsView.ShowGroupFilterVideo = chkGroupFilter.Checked;
        module.Preferences.OptionsView.ShowGroupsVideo = chkShowGroups.Checked;
        if (chkEnableGrouping.Checked && cmbGrouping.SelectedItem != null)
        {
            // The cast expects each grouping item to be an IEnumWrapper whose Value holds the
            // Grouping.
            module.Preferences.OptionsView.GroupingVideo = (Grouping)((IEnumWrapper)cmbGrouping.SelectedItem).Value;
        }
        else
        {
            module.Preferences.OptionsView.GroupingVideo = Grouping.None;
        }
        // Any index other than 1, including -1 for no selection, stores DockStyle.Top.
        module.Preferences.OptionsView.ControlsVideo = cmbControlsLocation.SelectedIndex == 1 ? DockStyle.Bottom : DockStyle.Top;
    }

    private void UpdateLocationItems(GetStringDelegate getString)
    {
        // The index is read before Clear so a language change keeps the choice. For example,
        // Bottom at index 1 is still selected after the items are replaced, and a previous -1
        // restores no selection.
        int selectedIndex = cmbControlsLocation.SelectedIndex;
        cmbControlsLocation.Items.Clear();
        cmbControlsLocation.Items.AddRange(new object[]
        {
            getString(UI.STR_TOP),
            getString(UI.STR_BOTTOM)
        });
        cmbControlsLocation.SelectedIndex = selectedIndex;
    }

    private void UpdateGroupingItems(GetStringDelegate getString)
    {
        int selectedIndex = cmbGrouping.SelectedIndex;
        RALRATRO.Core.Options.Preferences.BuildGrouping(cmbGrouping.Items);
        cmbGrouping.SelectedIndex = selectedIndex;
    }

    public override void ChangeUI(GetStringDelegate getString)
    {
        groupBox.Text = getString(UI.STR_VIDEO);
        chkGroupFilter.Text = getString(UI.STR_GROUP_FILTER);
        chkShowGroups.Text = getString(UI.STR_SHOW_GROUPS_IN_FAVORITES);
        grpGrouping.Text = getString(UI.STR_GROUPING);
        chkEnableGrouping.Text = getString(UI.STR_ENABLE_GROUPING);
        grpPlayerControls.Text = getString(UI.STR_PLAYER_CONTROLS);
        lblControlsLocation.Text = getString(UI.STR_LOCATION);
        UpdateGroupingItems(getString);
        UpdateLocationItems(getString);
    }
}
