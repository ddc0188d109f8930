/*
 * Shows a modal tree of groups that the caller's delegate fills, and returns the Guid tag of the
 * node the user confirms. The OK action can be reached by its button, its key or a double-click on
 * a node. It copies the selected node's tag into chosen and closes with OK, while Cancel closes
 * without setting it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using RALRATRO.Core;
using RALRATRO.Core.Localize;
using Action = RALRATRO.Core.Action;

/// <summary>
/// Asks for a group of the favorites: the tree the playlist builds, with OK and Cancel.
/// </summary>
internal sealed class SelectGroupDialog : BaseForm
{
	private IContainer components;
	private KryptonWrapLabel promptLabel;
	private TreeView groupTree;
	private KryptonButton okButton;
	private KryptonButton cancelButton;
	private Action okAction;
	private Action cancelAction;
	/// <summary>
	/// Set only when OK fires while a node is selected; otherwise it stays null.
	/// </summary>
	private object chosen;

	public SelectGroupDialog()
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
		promptLabel = new KryptonWrapLabel();
		groupTree = new TreeView();
		okButton = new KryptonButton();
		cancelButton = new KryptonButton();
		okAction = new Action(components);
		cancelAction = new Action(components);
		SuspendLayout();
		mainPanel.Size = new Size(312, 290);
		promptLabel.Location = new Point(6, 6);
		promptLabel.Size = new Size(300, 20);
		groupTree.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		groupTree.HideSelection = false;
		groupTree.ImageList = SystemImages.Images16x16;
		groupTree.Location = new Point(6, 30);
		groupTree.Name = "groupTree";
		groupTree.Size = new Size(300, 220);
		groupTree.TabIndex = 0;
		groupTree.NodeMouseDoubleClick += delegate { okAction.OnClick(this, EventArgs.Empty); };
		okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		okButton.Location = new Point(120, 258);
		okButton.Size = new Size(90, 25);
		okButton.TabIndex = 1;
		cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		cancelButton.Location = new Point(216, 258);
		cancelButton.Size = new Size(90, 25);
		cancelButton.TabIndex = 2;
		okAction.Key = "Enter";
		okAction.Click += delegate
		{
			if (groupTree.SelectedNode != null)
			{
				chosen = groupTree.SelectedNode.Tag;
				DialogResult = DialogResult.OK;
			}
		};
		cancelAction.Key = "Escape";
		cancelAction.Click += delegate { DialogResult = DialogResult.Cancel; };
		SetAction(okButton, okAction);
		SetAction(cancelButton, cancelAction);
		GetActions().Add(okAction);
		GetActions().Add(cancelAction);
		mainPanel.Controls.Add(groupTree);
		mainPanel.Controls.Add(okButton);
		mainPanel.Controls.Add(cancelButton);
		mainPanel.Controls.Add(promptLabel);
		ClientSize = new Size(312, 290);
		Name = "SelectGroupDialog";
		SetDialogStyle(true);
		ResumeLayout(false);
	}

	protected override void Idle()
	{
		okAction.Enabled = groupTree.SelectedNode != null;
	}

	public override void ChangeUI(GetStringDelegate sge)
	{
		promptLabel.Text = sge(UI.STR_SELECT_GROUP);
		okAction.Caption = sge(UI.STR_OK);
		cancelAction.Caption = sge(UI.STR_CANCEL);
	}

	/// <summary>
	/// Shows the groups that buildTree puts in the tree; on OK the chosen node's tag is the group.
	/// </summary>
	internal static bool SelectGroup(string caption, BuildTreeDelegate buildTree, IEnumerable list, out Guid group)
	{
		using (SelectGroupDialog dialog = new SelectGroupDialog())
		{
			dialog.Text = caption;
			buildTree(dialog.groupTree, list);
			// A confirmed node whose tag is not a Guid, such as a null tag, counts as no choice
			// and gives Guid.Empty.
			if (dialog.ShowDialog() == DialogResult.OK && dialog.chosen is Guid)
			{
				group = (Guid)dialog.chosen;
				return true;
			}
		}
		group = Guid.Empty;
		return false;
	}
}
