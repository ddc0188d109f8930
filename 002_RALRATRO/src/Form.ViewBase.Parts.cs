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

	/// <summary>
	/// Runs the click of the first active action whose shortcut is the pressed key.
	/// </summary>
	private void HandleKeyDown(object sender, KeyEventArgs e) {
		if (!actions.Active) {
			return;
		}
		foreach (Action action in actions) {
			if (action.Active && action.KeyData() != Keys.None && action.KeyData() == e.KeyData) {
				action.OnClick(this, EventArgs.Empty);
				e.Handled = true;
				return;
			}
		}
	}

	public bool CanExtend(object extendee) {
		return extendee is Component && !(extendee is Action) && extendee != this;
	}

	[DefaultValue(null)]
	public Action GetControlAction(Component component) {
		Action action;
		return extended.TryGetValue(component, out action) ? action : null;
	}

	/// <summary>
	/// Links the component to the action, unlinking it from the action it had.
	/// </summary>
	public void SetControlAction(Component component, Action action) {
		Action old = GetControlAction(component);
		if (old == action) {
			return;
		}
		if (old != null) {
			old.RemoveTarget(component);
			extended.Remove(component);
		}
		if (action != null) {
			extended[component] = action;
			action.AddTarget(component);
		}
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
