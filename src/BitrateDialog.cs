/*
 * Asks for a bitrate condition and hands back the operator with one or two values. ChangeUI
 * refills the condition list in the current language, and a new selection enables only the boxes
 * that operator uses. OK parses the enabled boxes and keeps the dialog open when a value is
 * negative or the caller's delegate refuses the set. ShowDialog then parses the boxes again into
 * its out values, with a disabled box giving 0.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using RALRATRO.Core;
using RALRATRO.Core.Localize;
using RALRATRO.Core.Options;
using Action = RALRATRO.Core.Action;

/// <summary>
/// Asks for a bitrate condition: less than, greater than or between values.
/// </summary>
internal sealed class BitrateDialog : BaseForm, IBitrateDialog
{
	private IContainer components;
	private KryptonLabel conditionLabel;
	private KryptonComboBox conditionBox;
	private KryptonTextBox firstBox;
	private KryptonTextBox secondBox;
	private KryptonButton okButton;
	private KryptonButton cancelButton;
	private Action okAction;
	private Action cancelAction;
	/// <summary>
	/// Set by each ShowDialog call; when null, only the negative check applies.
	/// </summary>
	private CustomDelegate isValid;

	public BitrateDialog()
	{
		InitializeComponent();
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
		components = new Container();
		conditionLabel = new KryptonLabel();
		conditionBox = new KryptonComboBox();
		firstBox = new KryptonTextBox();
		secondBox = new KryptonTextBox();
		okButton = new KryptonButton();
		cancelButton = new KryptonButton();
		okAction = new Action(components);
		cancelAction = new Action(components);
		SuspendLayout();
		conditionLabel.Location = new Point(6, 9);
		conditionBox.DropDownStyle = ComboBoxStyle.DropDownList;
		conditionBox.Location = new Point(110, 6);
		conditionBox.Size = new Size(200, 21);
		conditionBox.Name = "conditionBox";
		conditionBox.SelectedIndexChanged += delegate { UpdateBoxes(); };
		firstBox.Location = new Point(110, 36);
		firstBox.Size = new Size(95, 20);
		firstBox.Name = "firstBox";
		secondBox.Location = new Point(215, 36);
		secondBox.Size = new Size(95, 20);
		secondBox.Name = "secondBox";
		okButton.Location = new Point(124, 68);
		okButton.Size = new Size(90, 25);
		cancelButton.Location = new Point(220, 68);
		cancelButton.Size = new Size(90, 25);
		okAction.Key = "Enter";
		okAction.Click += okAction_Click;
		cancelAction.Key = "Escape";
		cancelAction.Click += delegate { DialogResult = DialogResult.Cancel; };
		SetAction(okButton, okAction);
		SetAction(cancelButton, cancelAction);
		GetActions().Add(okAction);
		GetActions().Add(cancelAction);
		mainPanel.Controls.Add(conditionLabel);
		mainPanel.Controls.Add(conditionBox);
		mainPanel.Controls.Add(firstBox);
		mainPanel.Controls.Add(secondBox);
		mainPanel.Controls.Add(okButton);
		mainPanel.Controls.Add(cancelButton);
		ClientSize = new Size(318, 100);
		Name = "BitrateDialog";
		SetDialogStyle(true);
		ResumeLayout(false);
	}

	public override void ChangeUI(GetStringDelegate sge)
	{
		Text = sge(UI.STR_SHOW_CHANNELS_WITH_BITRATE);
		conditionLabel.Text = sge(UI.STR_CONDITION);
		int index = conditionBox.SelectedIndex;
		conditionBox.Items.Clear();
		conditionBox.Items.AddRange(new object[] { sge(UI.STR_LESS), sge(UI.STR_GREATER), sge(UI.STR_BETWEEN) });
		// Index -1, before any selection, falls back to Less; the list's order must match the
		// cases in GetOperator.
		conditionBox.SelectedIndex = index < 0 ? 0 : index;
		okAction.Caption = sge(UI.STR_OK);
		cancelAction.Caption = sge(UI.STR_CANCEL);
	}

	/// <summary>The operator in ConditionEnum's numbering, from the list's order.</summary>
	private ConditionEnum GetOperator()
	{
		switch (conditionBox.SelectedIndex)
		{
			case 1:
				return ConditionEnum.Greater;
			case 2:
				return ConditionEnum.Between;
			default:
				return ConditionEnum.Less;
		}
	}

	/// <summary>A less-than condition takes its value as the upper bound, a greater-than one as the lower.</summary>
	private void UpdateBoxes()
	{
		ConditionEnum op = GetOperator();
		firstBox.Enabled = op != ConditionEnum.Less;
		secondBox.Enabled = op != ConditionEnum.Greater;
	}

	private void okAction_Click(object sender, EventArgs e)
	{
		// A disabled box counts as 0, so it always passes the negative check; for Less, first is 0
		// and second holds the bound.
		int first = firstBox.Enabled ? Utils.Parse(firstBox.Text, -1) : 0;
		int second = secondBox.Enabled ? Utils.Parse(secondBox.Text, -1) : 0;
		if (first < 0 || second < 0 || (isValid != null && !isValid((int)GetOperator(), first, second)))
		{
			MessageBox.Show(this, Localizer.Instance.GetString(UI.STR_INVALID_PARAMS), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return;
		}
		DialogResult = DialogResult.OK;
	}

	/// <summary>
	/// True on OK, with the operator and the two values; custom refuses values that make no
	/// condition, and the dialog then stays open.
	/// </summary>
	public bool ShowDialog(IWin32Window owner, CustomDelegate custom, out int op, out int first, out int second)
	{
		// Set before the dialog opens, because okAction_Click reads it while the dialog is shown.
		isValid = custom;
		op = first = second = 0;
		if (ShowDialog(owner) != DialogResult.OK)
		{
			return false;
		}
		// The selection still holds after closing, so this matches the operator that OK checked.
		op = (int)GetOperator();
		first = firstBox.Enabled ? Utils.Parse(firstBox.Text, 0) : 0;
		second = secondBox.Enabled ? Utils.Parse(secondBox.Text, 0) : 0;
		return true;
	}
}
