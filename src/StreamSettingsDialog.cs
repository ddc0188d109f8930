/*
 * Shows a resizable modal editor for a stream entry: a title in the inherited InputTextBox, plus
 * name, URL, bitrate, description and, in web mode, a type picked from a drop-down list. Callers
 * go through the static TryEdit, which builds the dialog, calls SetMode to either fill the type
 * list or pull the lower rows up, copies its ref arguments into the fields and shows it. When the
 * base class calls RaiseValueInput, registered handlers receive the entered values and can keep
 * the dialog open by setting Handled. After OK, TryEdit writes the fields back into the ref
 * arguments. ChangeUI swaps the label captions for localized strings.
 */
using System;
using System.Runtime.CompilerServices;
using RALRATRO;
using Localize = RALRATRO.Core.Localize;
using RALRATRO.Core;
using Keys = System.Windows.Forms.Keys;
using DialogResult = System.Windows.Forms.DialogResult;

internal sealed class StreamSettingsDialog : InputDialog
{
    /// <summary>
    /// Runs the designer layout first, then adjusts it. The OK and Cancel buttons follow the
    /// bottom-right corner when the form is resized. The form cannot shrink below its designed
    /// size. It can widen without limit but grow at most 200 pixels taller.
    /// </summary>
    public StreamSettingsDialog ()
    {
        InitializeComponent();

        // Multiline is set before the height, so that the 20-pixel height and the Top|Bottom
        // anchor from InitializeComponent can take effect on the description box.
        tbDescription.Multiline = true;
        tbDescription.Size = new System.Drawing.Size(tbDescription.Size.Width, 20);

        OkButton.Anchor = CancelButton.Anchor =
            System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        MinimumSize = Size;
        // tbDescription is the only control anchored both Top and Bottom, so it is the only field
        // that takes up the extra height.
        MaximumSize = new System.Drawing.Size(int.MaxValue, Size.Height + 100 * 2);
    }

    protected override void Dispose (bool disposing)
    {
        // components is never assigned in the shown code, so it stays null and this branch is
        // skipped. Only the base disposal runs.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer-style layout. It repositions the OK and Cancel buttons, InputTextBox and
    /// PromptLabel inherited from InputDialog, and adds ten Krypton labels and boxes to mainPanel.
    /// Tab indices 1 to 12 run row by row. The BeginInit and SuspendLayout calls must be matched by
    /// the EndInit and ResumeLayout calls at the end.
    /// </summary>
    private void InitializeComponent ()
    {
        this.lbUrl = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
        this.tbName = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
        this.tbDescription = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
        this.lbDescription = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
        this.lbType = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
        this.cbType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
        this.lbWebChannel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
        this.tbUrl = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
        this.lbBitrate = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
        this.tbWebUrl = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
        ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
        this.mainPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.cbType)).BeginInit();
        this.SuspendLayout();
        //
        // OkButton
        //
        this.OkButton.Location = new System.Drawing.Point(146, 209);
        this.OkButton.Size = new System.Drawing.Size(90, 25);
        this.OkButton.TabIndex = 11;
        this.OkButton.Values.Text = "OK";
        //
        // CancelButton
        //
        this.CancelButton.Location = new System.Drawing.Point(242, 209);
        this.CancelButton.Size = new System.Drawing.Size(90, 25);
        this.CancelButton.TabIndex = 12;
        this.CancelButton.Values.Text = "Cancel";
        //
        // InputTextBox
        //
        this.InputTextBox.Size = new System.Drawing.Size(330, 20);
        //
        // PromptLabel
        //
        this.PromptLabel.Size = new System.Drawing.Size(330, 20);
        //
        // mainPanel
        //
        this.mainPanel.Controls.Add(this.tbWebUrl);
        this.mainPanel.Controls.Add(this.lbBitrate);
        this.mainPanel.Controls.Add(this.lbWebChannel);
        this.mainPanel.Controls.Add(this.tbUrl);
        this.mainPanel.Controls.Add(this.cbType);
        this.mainPanel.Controls.Add(this.lbType);
        this.mainPanel.Controls.Add(this.tbDescription);
        this.mainPanel.Controls.Add(this.lbDescription);
        this.mainPanel.Controls.Add(this.tbName);
        this.mainPanel.Controls.Add(this.lbUrl);
        this.mainPanel.Size = new System.Drawing.Size(344, 238);
        // Each call moves a control to index 0, the front of the z-order, so the last one set
        // (tbWebUrl) ends up frontmost and lbUrl nearly rearmost. SetMode relies on this when it
        // moves controls on top of others.
        this.mainPanel.Controls.SetChildIndex(this.lbUrl, 0);
        this.mainPanel.Controls.SetChildIndex(this.CancelButton, 0);
        this.mainPanel.Controls.SetChildIndex(this.OkButton, 0);
        this.mainPanel.Controls.SetChildIndex(this.PromptLabel, 0);
        this.mainPanel.Controls.SetChildIndex(this.InputTextBox, 0);
        this.mainPanel.Controls.SetChildIndex(this.tbName, 0);
        this.mainPanel.Controls.SetChildIndex(this.lbDescription, 0);
        this.mainPanel.Controls.SetChildIndex(this.tbDescription, 0);
        this.mainPanel.Controls.SetChildIndex(this.lbType, 0);
        this.mainPanel.Controls.SetChildIndex(this.cbType, 0);
        this.mainPanel.Controls.SetChildIndex(this.tbUrl, 0);
        this.mainPanel.Controls.SetChildIndex(this.lbWebChannel, 0);
        this.mainPanel.Controls.SetChildIndex(this.lbBitrate, 0);
        this.mainPanel.Controls.SetChildIndex(this.tbWebUrl, 0);
        //
        // lbUrl
        //
        this.lbUrl.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
        this.lbUrl.Location = new System.Drawing.Point(6, 58);
        this.lbUrl.Name = "lbUrl";
        this.lbUrl.Size = new System.Drawing.Size(32, 20);
        this.lbUrl.TabIndex = 1;
        this.lbUrl.Values.Text = "URL";
        //
        // tbName
        //
        this.tbName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.tbName.Location = new System.Drawing.Point(6, 81);
        this.tbName.Name = "tbName";
        this.tbName.Size = new System.Drawing.Size(236, 20);
        this.tbName.TabIndex = 2;
        this.tbName.Text = "";
        //
        // tbDescription
        //
        this.tbDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.tbDescription.Location = new System.Drawing.Point(6, 179);
        this.tbDescription.Name = "tbDescription";
        this.tbDescription.Size = new System.Drawing.Size(330, 20);
        this.tbDescription.TabIndex = 10;
        this.tbDescription.Text = "";
        //
        // lbDescription
        //
        this.lbDescription.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
        this.lbDescription.Location = new System.Drawing.Point(6, 156);
        this.lbDescription.Name = "lbDescription";
        this.lbDescription.Size = new System.Drawing.Size(73, 20);
        this.lbDescription.TabIndex = 9;
        this.lbDescription.Values.Text = "Description";
        //
        // lbType
        //
        this.lbType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.lbType.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
        this.lbType.Location = new System.Drawing.Point(242, 58);
        this.lbType.Name = "lbType";
        this.lbType.Size = new System.Drawing.Size(37, 20);
        this.lbType.TabIndex = 3;
        this.lbType.Values.Text = "TYPE";
        //
        // cbType
        //
        this.cbType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        // DropDownList allows only the listed items. The list is filled only by SetMode in web
        // mode, so otherwise the combo stays empty.
        this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbType.DropDownWidth = 88;
        this.cbType.Location = new System.Drawing.Point(248, 81);
        this.cbType.Name = "cbType";
        this.cbType.Size = new System.Drawing.Size(88, 21);
        this.cbType.TabIndex = 4;
        //
        // lbWebChannel
        //
        this.lbWebChannel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
        this.lbWebChannel.Location = new System.Drawing.Point(6, 107);
        this.lbWebChannel.Name = "lbWebChannel";
        this.lbWebChannel.Size = new System.Drawing.Size(55, 20);
        this.lbWebChannel.TabIndex = 5;
        this.lbWebChannel.Values.Text = "Web URL";
        //
        // tbUrl
        //
        this.tbUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.tbUrl.Location = new System.Drawing.Point(6, 130);
        this.tbUrl.Name = "tbUrl";
        this.tbUrl.Size = new System.Drawing.Size(236, 20);
        this.tbUrl.TabIndex = 6;
        this.tbUrl.Text = "";
        //
        // lbBitrate
        //
        this.lbBitrate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.lbBitrate.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
        this.lbBitrate.Location = new System.Drawing.Point(242, 107);
        this.lbBitrate.Name = "lbBitrate";
        this.lbBitrate.Size = new System.Drawing.Size(46, 20);
        this.lbBitrate.TabIndex = 7;
        this.lbBitrate.Values.Text = "Bitrate";
        //
        // tbWebUrl
        //
        this.tbWebUrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.tbWebUrl.Location = new System.Drawing.Point(248, 130);
        this.tbWebUrl.Name = "tbWebUrl";
        this.tbWebUrl.Size = new System.Drawing.Size(88, 20);
        this.tbWebUrl.TabIndex = 8;
        this.tbWebUrl.Text = "";
        //
        // StreamSettingsDialog
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(344, 238);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
        this.Name = "FormStreamUrl";
        this.ShowIcon = false;
        this.Text = "FormStreamUrl";
        ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
        this.mainPanel.ResumeLayout(false);
        this.mainPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.cbType)).EndInit();
        this.ResumeLayout(false);
    }

    /// <summary>
    /// A plain private delegate rather than an event, so outside code subscribes through the two
    /// methods below. TryEdit, being inside the class, adds its validator directly.
    /// </summary>
    private ValueInputEventHandler2 OnInput;

    /// <summary>
    /// Synchronized locks on the dialog instance, because += reads, combines and writes the
    /// delegate field. Concurrent adds or removes could otherwise lose a handler.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddValueInputHandler(ValueInputEventHandler2 handler)
    {
        OnInput += handler;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveValueInputHandler(ValueInputEventHandler2 handler)
    {
        OnInput -= handler;
    }

    private System.ComponentModel.IContainer components;
    private ComponentFactory.Krypton.Toolkit.KryptonLabel lbUrl;
    private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbName;
    private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbDescription;
    private ComponentFactory.Krypton.Toolkit.KryptonLabel lbDescription;
    private ComponentFactory.Krypton.Toolkit.KryptonLabel lbType;
    private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbType;
    private ComponentFactory.Krypton.Toolkit.KryptonLabel lbWebChannel;
    private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbUrl;
    private ComponentFactory.Krypton.Toolkit.KryptonLabel lbBitrate;
    private ComponentFactory.Krypton.Toolkit.KryptonTextBox tbWebUrl;

    /// <summary>
    /// In web mode it loads three localized type names and selects index only if it is within
    /// 0..Count-1. Otherwise nothing is selected and SelectedIndex stays -1. In the other mode the
    /// combo is left empty and the lower rows shift up one row.
    /// </summary>
    private void SetMode(int index, bool onlyWeb)
    {
        if (onlyWeb)
        {
            cbType.Items.AddRange(new object[]{
                Localize.UI.STR_C3_10_SPOTIFY, Localize.UI.STR_C3_10_TWITCH, Localize.UI.STR_C3_10_YOUTUBE
            });
            if (index >= 0 && index < cbType.Items.Count)
                cbType.SelectedIndex = index;
        }
        else
        {
            // Each move reads the old location of a control that is moved later in this block, so
            // the order of these lines matters. lbUrl, tbName, lbType and cbType stay where they
            // are. The controls moved onto them sit in front of them in the z-order.
            lbDescription.Location = lbWebChannel.Location;
            // The height is grown by the distance moved up, so the bottom edge stays put. Designed
            // values: 179 - 130 = 49. The box moves from y 179 to 130 and its height goes from 20
            // to 69, so the bottom stays at 199.
            int deltaHeight = (int)tbDescription.Location.Y - (int)tbUrl.Location.Y;
            tbDescription.Location = tbUrl.Location;
            tbDescription.Height += deltaHeight;
            lbWebChannel.Location = lbUrl.Location;
            tbUrl.Location = tbName.Location;
            lbBitrate.Location = lbType.Location;
            tbWebUrl.Location = cbType.Location;
        }
    }

    /// <summary>
    /// With no handler, the dialog closes with OK at once. Each handler gets the title text, the
    /// name text and an argument object whose ValueName repeats the title, with Description and
    /// WebSite filled from tbDescription and tbUrl. Bitrate and the selected type are not passed. A
    /// handler that sets Handled leaves DialogResult unset, so the dialog stays open for
    /// correction.
    /// </summary>
    protected override void RaiseValueInput()
    {
        if (OnInput != null)
        {
            ValueInputEventArgs e = new ValueInputEventArgs();
            e.ValueName = InputTextBox.Text;
            e.Description = tbDescription.Text;
            e.WebSite = tbUrl.Text;
            OnInput(InputTextBox.Text, tbName.Text, e);
            if (e.Handled)
                return;
        }

        DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Returns true only when the dialog closes with OK, and only then changes the ref arguments.
    /// name and index are written back only in web mode, because in the other mode the type combo
    /// is empty. The dialog is disposed on every path by the using block.
    /// </summary>
    internal static bool TryEdit(
        string title, string subTitle,
        ref string title_str, ref string name,
        ref string desc, ref int index,
        bool onlyWeb, ref string webUrl, ref string bitrate,
        ValueInputEventHandler2 validator)
    {
        using (StreamSettingsDialog fStreamUrl = new StreamSettingsDialog())
        {
            fStreamUrl.SetTitleAndPrompt(title, subTitle);
            fStreamUrl.SetMode(index, onlyWeb);
            // tbWebUrl is the box labelled Bitrate, and tbUrl is the one labelled as the web
            // channel, so webUrl and bitrate go to the boxes shown here.
            fStreamUrl.InputTextBox.Text = title_str;
            fStreamUrl.tbName.Text = name;
            fStreamUrl.tbUrl.Text = webUrl;
            fStreamUrl.tbWebUrl.Text = bitrate;
            fStreamUrl.tbDescription.Text = desc;
            // If validator is null the delegate stays null and RaiseValueInput accepts without
            // checking.
            fStreamUrl.OnInput += validator;
            if (fStreamUrl.ShowDialog() == DialogResult.OK)
            {
                title_str = fStreamUrl.InputTextBox.Text;
                webUrl = fStreamUrl.tbUrl.Text;
                bitrate = fStreamUrl.tbWebUrl.Text;
                desc = fStreamUrl.tbDescription.Text;
                if (onlyWeb)
                {
                    name = fStreamUrl.tbName.Text;
                    // SelectedIndex is -1 when nothing was selected, for example when the incoming
                    // index was out of range and the user picked nothing. In that case the
                    // caller's index is left unchanged.
                    if (fStreamUrl.cbType.SelectedIndex >= 0)
                        index = fStreamUrl.cbType.SelectedIndex;
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Calls the base class first, then replaces the five label captions of this dialog using the
    /// strings returned by helper.
    /// </summary>
    public override void ChangeUI(GetStringDelegate helper)
    {
        base.ChangeUI(helper);
        this.lbUrl.Text = helper(Localize.UI.STR_URL);
        this.lbType.Text = helper(Localize.UI.STR_TYPE);
        this.lbWebChannel.Text = helper(Localize.UI.STR_CHANNEL_WEB);
        this.lbBitrate.Text = helper(Localize.UI.STR_BITRATE);
        this.lbDescription.Text = helper(Localize.UI.STR_DESCRIPTION);
    }
}
