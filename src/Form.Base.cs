using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ComponentFactory.Krypton.Toolkit;
using RALRATRO.Core;
using RALRATRO.Core.Localize;
using Action = RALRATRO.Core.Action;

[ProvideProperty("Action", typeof(Component))]
internal partial class BaseForm : KryptonForm, IExtenderProvider, ILocalizable {
	private IContainer components;
	public KryptonManager kryptonManager;
	public KryptonPanel mainPanel;
	private Props props;
	private bool saveBounds;
	private readonly ActionCollection actions = new ActionCollection();
	private readonly System.Collections.Generic.Dictionary<Component, Action> extended = new System.Collections.Generic.Dictionary<Component, Action>();

	/// <summary>
	/// Init
	/// </summary>
	public BaseForm() {
		InitializeComponent();
		// The designer instance never joins the static Application.Idle event. At run time the
		// event holds the form until OnClosed removes the handler.
		if (!Design.InDesign(this)) {
			// Add a EventHandler to the idle loop
			Application.Idle += OnIdle;
		}
		KeyDown += HandleKeyDown;
	}
	
	/// <summary>
	/// Cleanup resources 
	/// </summary>
	protected override void Dispose(bool disposing) {
		if (disposing) {
			if (components != null) {
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Handles idle events
	/// </summary>
	protected virtual void Idle() {
	}

	/// <summary>
	/// When the form has loaded.
	/// </summary>
	/// <param name="e"></param>
	protected override void OnLoad(EventArgs e) {
		if (!Design.InDesign(this)) {
			// Only run-time forms are added here, but OnClosed removes the form without the
			// designer check.
			OpenForms.Add(this);
		}
		bool restored = false;
		int x = 0, y = 0, w = 0, h = 0, state = 0;
		if (this.saveBounds) {
			if (!Design.InDesign(this)) {
				// Attempt to get the last main window position
				if ((restored = FormPos.Read(this, ref x, ref y, ref w, ref h, ref state)) == true) {
					Rectangle rc = new Rectangle(x, y, w, h);
					Screen s = Screen.FromRectangle(rc);
					// Saved bounds are used only if they overlap the working area of the screen
					// nearest to them. This keeps the window on screen after monitors change.
					if (s.WorkingArea.IntersectsWith(rc)) {
						// Adjust the window boundaries
						this.Left = x;
						this.Top = y;
						// Fixed-size dialogs restore only their position and keep their designed
						// size.
						if (this.FormBorderStyle == FormBorderStyle.Sizable) {
							this.Width = w;
							this.Height = h;
						}
					}
				}
			}
		}
		if (!Design.InDesign(this)) {
			if (FormBorderStyle == FormBorderStyle.Sizable || FormBorderStyle == FormBorderStyle.FixedSingle) {
				// Set the icon for the dialog. This requires an Icon instance.
				Icon = SystemImages.Icon;
			}
		}
		// Update the UI
		if (!Design.InDesign(this)) {
			ChangeUI(Localizer.Instance.GetString);
		}
		// Call the base method
		base.OnLoad(e);
		// The window state is set after base.OnLoad and after the bounds, so a maximized window
		// returns to the saved normal size. A window closed while minimized opens normal.
		if (restored && state != (int)FormWindowState.Minimized) {
			if (WindowState != (FormWindowState)state) {
				this.WindowState = (FormWindowState)state;
			}
		}
	}

	/// <summary>
	/// When the form is closed.
	/// </summary>
	protected override void OnClosed(EventArgs e) {
		OpenForms.Remove(this);
		if (this.saveBounds) {
			if (!Design.InDesign(this)) {
				// Save the main form position
				int x = 0, y = 0, w = 0, h = 0, state = 0;
				state = (int)this.WindowState;
				// Outside Normal state, Width and Left give the minimized or maximized values.
				// RestoreBounds gives the normal bounds to reopen with.
				if (this.WindowState == FormWindowState.Normal) {
					w = this.Width;
					h = this.Height;
					x = this.Left;
					y = this.Top;
				}
				else {
					w = this.RestoreBounds.Width;
					h = this.RestoreBounds.Height;
					x = this.RestoreBounds.Left;
					y = this.RestoreBounds.Top;
				}
				// This order (x, y, w, h, state) must match the ref parameters that FormPos.Read
				// fills in OnLoad.
				FormPos.Write(this, new int[] { x, y, w, h, state });
			}
		}
		// Remove the EventHandler from the idle loop
		Application.Idle -= OnIdle;
		// Call the base method
		base.OnClosed(e);
	}

	/// <summary>
	/// Changes this UI to the specified language.
	/// </summary>
	/// <param name="sge">The get string event.</param>
	public virtual void ChangeUI(GetStringDelegate sge) {
		 
	}
}
