using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using RALRATRO.Core;
using Action = RALRATRO.Core.Action;

/// <summary>
/// The designer half of BaseForm: its panel, the Action extender property, shortcut keys, and
/// the per-form values kept in the form's own Props file.
/// </summary>
internal partial class BaseForm {
	private void InitializeComponent() {
		components = new Container();
		kryptonManager = new KryptonManager(components);
		mainPanel = new KryptonPanel();
		((ISupportInitialize)mainPanel).BeginInit();
		SuspendLayout();
		mainPanel.Dock = DockStyle.Fill;
		mainPanel.Name = "mainPanel";
		mainPanel.TabIndex = 0;
		Controls.Add(mainPanel);
		AutoScaleMode = AutoScaleMode.Font;
		KeyPreview = true;
		Name = "BaseForm";
		((ISupportInitialize)mainPanel).EndInit();
		ResumeLayout(false);
	}

	private void OnIdle(object sender, EventArgs e) {
		Idle();
	}

	private void HandleKeyDown(object sender, KeyEventArgs e) {
		ActionLinks.RunShortcut(actions, this, e);
	}

	public bool CanExtend(object extendee) {
		return ActionLinks.CanExtend(this, extendee);
	}

	[DefaultValue(null)]
	public Action GetAction(Component component) {
		return ActionLinks.Get(extended, component);
	}

	public void SetAction(Component component, Action action) {
		ActionLinks.Set(extended, component, action);
	}

	public ActionCollection GetActions() {
		return actions;
	}

	/// <summary>
	/// Makes the form keep its position and size between runs; as a dialog it also gets a fixed
	/// border and no taskbar button.
	/// </summary>
	public void SetDialogStyle(bool dialog) {
		saveBounds = true;
		if (dialog) {
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
		}
	}

	private Props GetProps() {
		if (props == null) {
			props = new Props(this);
		}
		return props;
	}

	/// <summary>
	/// Restores the control's text kept under the name, or keeps its text under the name.
	/// </summary>
	public void SetActiveControl(Control control, string name) {
		SetActiveControl(control, name, false);
	}

	public void SetActiveControl(Control control, string name, bool save) {
		if (save) {
			AddValue(name, control, "Text", true);
		}
		else {
			GetValue(name, control, "Text");
		}
	}

	/// <summary>
	/// Keeps a value for the next run; it is written when the form closes, or now when asked.
	/// </summary>
	public void AddValue(string name, object value, bool save) {
		GetProps().Write(name, value);
		if (save) {
			props.Save();
		}
	}

	public void AddValue(string name, Component component, string property, bool save) {
		GetProps().Write(name, component, property);
		if (save) {
			props.Save();
		}
	}

	public object GetValue(string name) {
		return GetProps().Read(name);
	}

	public void GetValue(string name, Component component, string property) {
		GetProps().Read(name, component, property);
	}

	protected override void OnFormClosed(FormClosedEventArgs e) {
		base.OnFormClosed(e);
		if (props != null) {
			props.Save();
		}
	}
}
