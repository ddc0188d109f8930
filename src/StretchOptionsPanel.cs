/*
 * Shows one checkbox for the video stretch-to-fit preference and keeps it in step with
 * module.Preferences.OptionsVideo. Activate copies the stored value into the checkbox once. After
 * that, Reset can restore the default and Save writes the checkbox back, but until Activate has
 * run both do nothing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using RALRATRO.Core;
using RALRATRO.Core.Localize;

internal sealed class StretchOptionsPanel : ModuleControl, IOptionsControl
{
    private IContainer components;
    private KryptonGroupBox groupBox;
    private KryptonCheckBox chkStretchToFit;
    /// <summary>
    /// Set by the first Activate. It stops later Activate calls from overwriting unsaved edits and
    /// lets Reset and Save run.
    /// </summary>
    private bool loaded;

    public StretchOptionsPanel()
    {
        InitializeComponent();
    }

    public StretchOptionsPanel(Module module) : this()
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
        chkStretchToFit = new KryptonCheckBox();
        ((ISupportInitialize)mainPanel).BeginInit();
        mainPanel.SuspendLayout();
        ((ISupportInitialize)groupBox).BeginInit();
        ((ISupportInitialize)groupBox.Panel).BeginInit();
        groupBox.Panel.SuspendLayout();
        groupBox.SuspendLayout();
        this.SuspendLayout();
        //
        // mainPanel
        //
        mainPanel.Controls.Add(groupBox);
        mainPanel.Size = new Size(391, 341);
        //
        // groupBox
        //
        groupBox.Dock = DockStyle.Fill;
        groupBox.Location = new Point(0, 0);
        groupBox.Name = StringResources.LoadString(-1215408180);
        //
        // groupBox.Panel
        //
        groupBox.Panel.Controls.Add(chkStretchToFit);
        groupBox.Size = new Size(391, 341);
        groupBox.TabIndex = 0;
        groupBox.Text = StringResources.LoadString(-1215408219);
        //
        // chkStretchToFit
        //
        chkStretchToFit.LabelStyle = LabelStyle.NormalPanel;
        chkStretchToFit.Location = new Point(12, 3);
        chkStretchToFit.Name = StringResources.LoadString(-1215410185);
        chkStretchToFit.Size = new Size(91, 20);
        chkStretchToFit.TabIndex = 1;
        chkStretchToFit.Text = StringResources.LoadString(-1215407673);
        chkStretchToFit.Values.Text = StringResources.LoadString(-1215407673);
        //
        // StretchOptionsPanel
        //
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Name = StringResources.LoadString(-1215410198);
        this.Size = new Size(391, 341);
        ((ISupportInitialize)mainPanel).EndInit();
        mainPanel.ResumeLayout(false);
        ((ISupportInitialize)groupBox.Panel).EndInit();
        groupBox.Panel.ResumeLayout(false);
        groupBox.Panel.PerformLayout();
        ((ISupportInitialize)groupBox).EndInit();
        groupBox.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    void IOptionsControl.Activate()
    {
        if (loaded)
        {
            return;
        }
        chkStretchToFit.Checked = module.Preferences.OptionsVideo.StretchToFit;
        loaded = true;
    }

    void IOptionsControl.Reset()
    {
        if (!loaded)
        {
            return;
        }
        // Only the checkbox changes here; the stored preference changes on the next Save.
        chkStretchToFit.Checked = module.Preferences.OptionsVideo.GetDefaultValue<bool>(StringResources.LoadString(-1215406267));
    }

    void IOptionsControl.Save()
    {
        if (!loaded)
        {
            return;
        }
        module.Preferences.OptionsVideo.StretchToFit = chkStretchToFit.Checked;
    }

    public override void ChangeUI(GetStringDelegate getString)
    {
        groupBox.Text = getString(UI.STR_VIDEO);
        chkStretchToFit.Text = getString(UI.STR_STRETCH_TO_FIT);
    }
}
