/*
 * A fixed-size, centered dialog that shows a ControlAbout panel above an OK button. Its OK action
 * sets DialogResult.OK and closes the form. ChangeUI builds the title from the localized string
 * plus Info.Program and refreshes the panel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using RALRATRO.Core;
using RALRATRO.Core.Controls;
using RALRATRO.Core.Localize;

sealed class AboutDialog : BaseForm
{
  private IContainer components;
  private RALRATRO.Core.Action okAction;
  private KryptonButton okButton;
  private ControlAbout aboutControl;

  public AboutDialog()
  {
    InitializeComponent();
  }

  public AboutDialog(Module mod) : this()
  {
    // The constructor chains to this() first, so the designer-built aboutControl exists before the
    // module is attached.
    aboutControl.Attach(mod);
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && (this.components != null))
      this.components.Dispose();
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    this.components = new Container();
    this.okAction = new RALRATRO.Core.Action(this.components);
    this.okButton = new KryptonButton();
    this.aboutControl = new ControlAbout();

    ((ISupportInitialize)this.mainPanel).BeginInit();
    this.mainPanel.SuspendLayout();
    base.SuspendLayout();

    this.mainPanel.Controls.Add(this.aboutControl);
    this.mainPanel.Controls.Add(this.okButton);

    this.mainPanel.Size = new System.Drawing.Size(354, 289);

    this.okAction.Caption = StringResources.LoadString(-1215410228);
    this.okAction.Key = StringResources.LoadString(-1215410282);
    this.okAction.Click += new EventHandler(this.OnOkClick);

    this.SetAction(this.okButton, this.okAction);

    this.okButton.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
    this.okButton.Location = new System.Drawing.Point(267, 259);
    this.okButton.Name = StringResources.LoadString(-1215410240);
    this.okButton.Size = new System.Drawing.Size(75, 25);
    this.okButton.TabIndex = 0;
    this.okButton.Values.Text = StringResources.LoadString(-1215410228);

    this.aboutControl.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
    this.aboutControl.BackColor = System.Drawing.Color.White;
    this.aboutControl.Location = new System.Drawing.Point(12, 12);
    this.aboutControl.Name = StringResources.LoadString(-1215412300);
    this.aboutControl.Size = new System.Drawing.Size(330, 241);
    this.aboutControl.TabIndex = 1;

    this.GetActions().Add(this.okAction);
    base.AcceptButton = this.okButton;
    base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
    base.AutoScaleMode = AutoScaleMode.Font;
    base.ClientSize = new System.Drawing.Size(354, 289);
    base.FormBorderStyle = FormBorderStyle.FixedSingle;
    base.MaximizeBox = false;
    base.MinimizeBox = false;
    base.Name = StringResources.LoadString(-1215412312);
    base.ShowInTaskbar = false;
    base.StartPosition = FormStartPosition.CenterScreen;
    this.Text = StringResources.LoadString(-1215412312);

    ((ISupportInitialize)this.mainPanel).EndInit();
    this.mainPanel.ResumeLayout(false);

    base.ResumeLayout(false);
  }

  private void OnOkClick(object sender, EventArgs e)
  {
    base.DialogResult = DialogResult.OK;
    base.Close();
  }

  public override void ChangeUI(GetStringDelegate gs)
  {
    this.Text = gs(UI.STR_ABOUT) + StringResources.LoadString(-1215412328) + Info.Program;

    this.aboutControl.UpdateValues(gs);
  }
}
