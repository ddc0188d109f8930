using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using RALRATRO.Core;
using Action = RALRATRO.Core.Action;

/// <summary>
/// The designer half of ModuleControl: its panel, the ControlAction extender property, shortcut
/// keys, the idle pass and the shared image list.
/// </summary>
internal partial class ModuleControl {
	private void InitializeComponent() {
		components = new Container();
		mainPanel = new KryptonPanel();
		((ISupportInitialize)mainPanel).BeginInit();
		SuspendLayout();
		mainPanel.Dock = DockStyle.Fill;
		mainPanel.Name = "mainPanel";
		mainPanel.TabIndex = 0;
		Controls.Add(mainPanel);
		Name = "ModuleControl";
		((ISupportInitialize)mainPanel).EndInit();
		ResumeLayout(false);
	}

	private void HandleKeyDown(object sender, KeyEventArgs e) {
		ActionLinks.RunShortcut(actions, this, e);
	}

	/// <summary>
	/// A key pressed while a child control has the focus runs the action it is the shortcut of;
	/// any other key goes on to the focused control.
	/// </summary>
	protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
		KeyEventArgs e = new KeyEventArgs(keyData);
		HandleKeyDown(this, e);
		return e.Handled || base.ProcessCmdKey(ref msg, keyData);
	}

	public bool CanExtend(object extendee) {
		return ActionLinks.CanExtend(this, extendee);
	}

	[DefaultValue(null)]
	public Action GetControlAction(Component component) {
		return ActionLinks.Get(extended, component);
	}

	/// <summary>
	/// Links the component to the action; the action's shortcut then works in this control.
	/// </summary>
	public void SetControlAction(Component component, Action action) {
		ActionLinks.Set(extended, component, action);
		if (action != null && !actions.Contains(action)) {
			actions.Add(action);
		}
	}

	/// <summary>
	/// The host's idle pass: brings the enabled and checked states up to date.
	/// </summary>
	public virtual void Idle() {
		UpdateControlStates();
	}

	/// <summary>
	/// Enables or disables controls that depend on other controls' values.
	/// </summary>
	public virtual void UpdateControlStates() {
	}

	/// <summary>An action with its shortcut and handler, kept with the control's components.</summary>
	protected static Action NewAction(IContainer container, string key, EventHandler click) {
		Action action = new Action(container);
		action.Key = key;
		action.Click += click;
		return action;
	}

	/// <summary>A tool bar button that shows its caption.</summary>
	protected static ToolStripButton NewButton(string text) {
		ToolStripButton button = new ToolStripButton(text);
		button.DisplayStyle = ToolStripItemDisplayStyle.Text;
		return button;
	}

	/// <summary>An option page's open drop-down list stands out from the page while it is open.</summary>
	protected void setBackColor(object sender, EventArgs e) {
		((Control)sender).BackColor = System.Drawing.SystemColors.Info;
	}

	protected void restoreBackColor(object sender, EventArgs e) {
		((Control)sender).BackColor = System.Drawing.SystemColors.Window;
	}

	/// <summary>
	/// The 16x16 images shared by the playlists: 0 audio, 1 group, 3 favorites, 4 video.
	/// </summary>
	public ImageList GetImageList() {
		return SystemImages.Images16x16;
	}
}
