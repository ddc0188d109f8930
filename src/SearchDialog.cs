/*
 * Runs a modal picker that the caller fills with search results. `ShowSearchDialog` appends this
 * dialog's `ClearMatches`, `FinishAdding` and `AddMatch` to the caller's delegates and hooks the
 * caller's handler to every `SearchBox` text change, so the caller rebuilds the list as the user
 * types. `matches` maps each list index to the caller's object, and the object for the selected
 * row is returned on OK. `updateLock` is raised by `ClearMatches` and lowered by `FinishAdding`,
 * so arrow navigation is ignored while the list is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using RALRATRO.Core;
using RALRATRO.Core.Localize;

internal sealed class SearchDialog : BaseForm
{
	/// <summary>
	/// A nonzero value blocks `MoveSelection`; each `ClearMatches` needs a matching `FinishAdding`,
	/// or arrows stay disabled.
	/// </summary>
	private int updateLock;

	/// <summary>
	/// Keys are the indexes returned by `Items.Add`, so rows 0, 1 and 2 map to the first, second
	/// and third objects added.
	/// </summary>
	private readonly Dictionary<int, object> matches = new Dictionary<int, object>();

	private IContainer components;

	public KryptonTextBox SearchBox;

	public KryptonButton OkButton;

	public KryptonButton CancelButton;

	public KryptonWrapLabel PromptLabel;

	private KryptonListBox listMatches;

	private RALRATRO.Core.Action actionCancel;

	private RALRATRO.Core.Action actionOk;

	public SearchDialog()
	{
		InitializeComponent();
		SearchBox.Text = string.Empty;
		listMatches.ListBox.DoubleClick += ListMatches_DoubleClick;
	}

	protected override void Idle()
	{
		// OK stays disabled while no row is selected.
		actionOk.Enabled = (listMatches.SelectedIndex != -1);
	}

	private void SearchDialog_Load(object sender, EventArgs e)
	{
		SetActiveControl(SearchBox, StringResources.LoadString(-1215411071));
		base.ActiveControl = SearchBox;
	}

	private void SearchDialog_FormClosed(object sender, FormClosedEventArgs e)
	{
		if (base.DialogResult == DialogResult.OK)
		{
			SetActiveControl(SearchBox, StringResources.LoadString(-1215411071), true);
		}
	}

	private void ActionCancel_Click(object sender, EventArgs e)
	{
		base.DialogResult = DialogResult.Cancel;
	}

	private void ActionOk_Click(object sender, EventArgs e)
	{
		if (listMatches.SelectedIndex != -1)
		{
			base.DialogResult = DialogResult.OK;
		}
	}

	private void ListMatches_DoubleClick(object sender, EventArgs e)
	{
		if (listMatches.SelectedIndex != -1)
		{
			base.DialogResult = DialogResult.OK;
		}
	}

	private void SearchBox_KeyDown(object sender, KeyEventArgs e)
	{
		// Up and Down in the text box move the list selection, so the user can keep typing and
		// still pick a row.
		if (e.KeyCode == Keys.Up)
		{
			MoveSelection(e, -1);
		}
		else if (e.KeyCode == Keys.Down)
		{
			MoveSelection(e, 1);
		}
	}

	private void AddMatch(string text, object obj)
	{
		int key = listMatches.Items.Add(text);
		matches[key] = obj;
	}

	private void ClearMatches()
	{
		updateLock++;
		matches.Clear();
		listMatches.Items.Clear();
	}

	private void FinishAdding()
	{
		updateLock--;
		if (listMatches.Items.Count > 0)
		{
			// Preselecting row 0 lets OK work at once; an empty list leaves no selection.
			listMatches.SelectedIndex = 0;
		}
	}

	private void MoveSelection(KeyEventArgs e, int direction)
	{
		if (updateLock != 0)
			return;

		// With no selection, either arrow selects row 0 and leaves `e.Handled` unset.
		if (listMatches.SelectedIndex < 0)
		{
			if (listMatches.Items.Count > 0)
			{
				listMatches.SelectedIndex = 0;
			}
			return;
		}

		// Selection stops at the ends: with 5 rows, Down at index 4 stays at 4. Marking the key
		// handled keeps it from reaching the text box.
		if (direction < 0)
		{
			if (listMatches.SelectedIndex > 0)
			{
				listMatches.SelectedIndex--;
			}
			e.Handled = true;
		}
		else if (direction > 0)
		{
			if (listMatches.SelectedIndex >= 0 && listMatches.SelectedIndex < listMatches.Items.Count - 1)
			{
				listMatches.SelectedIndex++;
			}
			e.Handled = true;
		}
	}

	/// <summary>
	/// Returns true with the object only when the dialog closes with OK and the selected index is
	/// in `matches`; otherwise `obj` is null and the result is false.
	/// </summary>
	internal static bool ShowSearchDialog(PlayerMode mode, EventHandler delegateSearchItem, ref MethodInvoker delegateClearMatches, ref MethodInvoker delegatePrepareForAdding, ref AddDelegate delegateAddMatch, out object obj)
	{
		using (SearchDialog search = new SearchDialog())
		{
			search.Name += mode;
			delegateClearMatches = (MethodInvoker)Delegate.Combine(delegateClearMatches, new MethodInvoker(search.ClearMatches));
			delegatePrepareForAdding = (MethodInvoker)Delegate.Combine(delegatePrepareForAdding, new MethodInvoker(search.FinishAdding));
			delegateAddMatch = (AddDelegate)Delegate.Combine(delegateAddMatch, new AddDelegate(search.AddMatch));
			search.SearchBox.TextChanged += delegateSearchItem;
			if (search.ShowDialog() == DialogResult.OK)
			{
				int selectedIndex = search.listMatches.SelectedIndex;
				// False if the selected index has no entry in `matches`.
				return search.matches.TryGetValue(selectedIndex, out obj);
			}
		}
		obj = null;
		return false;
	}

	public override void ChangeUI(GetStringDelegate getLocalizedString)
	{
		base.Text = getLocalizedString(UI.STR_FIND);

		PromptLabel.Text = getLocalizedString(UI.STR_SEARCH_FOR_TEXT);

		actionOk.Caption = getLocalizedString(UI.STR_OK);
		actionCancel.Caption = getLocalizedString(UI.STR_CANCEL);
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
		components = new Container();
		SearchBox = new KryptonTextBox();
		OkButton = new KryptonButton();
		CancelButton = new KryptonButton();
		PromptLabel = new KryptonWrapLabel();
		listMatches = new KryptonListBox();
		actionCancel = new RALRATRO.Core.Action(components);
		actionOk = new RALRATRO.Core.Action(components);
		((ISupportInitialize)mainPanel).BeginInit();
		mainPanel.SuspendLayout();
		base.SuspendLayout();
		mainPanel.Controls.Add(listMatches);
		mainPanel.Controls.Add(SearchBox);
		mainPanel.Controls.Add(OkButton);
		mainPanel.Controls.Add(CancelButton);
		mainPanel.Controls.Add(PromptLabel);
		mainPanel.Size = new Size(394, 374);
		SearchBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		SearchBox.Location = new Point(6, 32);
		SearchBox.Name = StringResources.LoadString(-1215411074);
		SearchBox.Size = new Size(380, 20);
		SearchBox.TabIndex = 4;
		SearchBox.Text = StringResources.LoadString(-1215411089);
		SearchBox.KeyDown += SearchBox_KeyDown;
		SetAction(OkButton, actionOk);
		OkButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		OkButton.Location = new Point(200, 344);
		OkButton.Name = StringResources.LoadString(-1215410240);
		OkButton.Size = new Size(90, 25);
		OkButton.TabIndex = 5;
		OkButton.Values.Text = StringResources.LoadString(-1215410228);
		SetAction(CancelButton, actionCancel);
		CancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
		CancelButton.Location = new Point(296, 344);
		CancelButton.Name = StringResources.LoadString(-1215410245);
		CancelButton.Size = new Size(90, 25);
		CancelButton.TabIndex = 6;
		CancelButton.Values.Text = StringResources.LoadString(-1215410261);
		PromptLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
		PromptLabel.AutoSize = false;
		PromptLabel.Font = new Font(StringResources.LoadString(-1215407071), 9f);
		PromptLabel.ForeColor = Color.FromArgb(30, 57, 91);
		PromptLabel.LabelStyle = LabelStyle.ItalicControl;
		PromptLabel.Location = new Point(6, 9);
		PromptLabel.Name = StringResources.LoadString(-1215411058);
		PromptLabel.Size = new Size(380, 20);
		PromptLabel.Text = StringResources.LoadString(-1215411071);
		listMatches.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
		listMatches.Location = new Point(6, 58);
		listMatches.Name = StringResources.LoadString(-1215410928);
		listMatches.Size = new Size(380, 280);
		listMatches.TabIndex = 8;
		actionCancel.Caption = StringResources.LoadString(-1215410261);
		actionCancel.Key = StringResources.LoadString(-1215410282);
		actionCancel.Click += ActionCancel_Click;
		actionOk.Caption = StringResources.LoadString(-1215410228);
		actionOk.Key = StringResources.LoadString(-1215410303);
		actionOk.Click += ActionOk_Click;
		GetActions().Add(actionCancel);
		GetActions().Add(actionOk);
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(394, 374);
		base.FormBorderStyle = FormBorderStyle.FixedDialog;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = StringResources.LoadString(-1215410943);
		SetDialogStyle(true);
		base.ShowInTaskbar = false;
		Text = StringResources.LoadString(-1215410943);
		Load += SearchDialog_Load;
		FormClosed += SearchDialog_FormClosed;
		((ISupportInitialize)mainPanel).EndInit();
		mainPanel.ResumeLayout(false);
		mainPanel.PerformLayout();
		base.ResumeLayout(false);
	}
}
