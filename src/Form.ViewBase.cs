using System;
using System.Windows.Forms;
using System.ComponentModel;
using ComponentFactory.Krypton.Toolkit;
using RALRATRO.Core;
using RALRATRO.Core.Localize;
using Action = RALRATRO.Core.Action;

[ProvideProperty("ControlAction", typeof(Component))]
internal partial class ModuleControl : UserControl, IExtenderProvider, ILocalizable {		
	private IContainer components;
	public KryptonPanel mainPanel;
	protected Module module;
	private readonly ActionCollection actions = new ActionCollection();
	/// <summary>
	/// This holds the component-to-Action pairs for the ControlAction extender property.
	/// </summary>
	private readonly System.Collections.Generic.Dictionary<Component, Action> extended = new System.Collections.Generic.Dictionary<Component, Action>();

	/// <summary>
	/// Init
	/// </summary>
	public ModuleControl() {
		InitializeComponent();
		// Hooked here so that instances from both constructors handle keys.
		KeyDown += HandleKeyDown;
	}

	/// <summary>
	/// Init
	/// </summary>
	public ModuleControl(Module module) : this() {
		// This is protected for subclasses. It stays null when the parameterless constructor is
		// used alone.
		this.module = module;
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
	/// Changes this UI to the specified language.
	/// </summary>
	/// <param name="sge">The get string event.</param>
	public virtual void ChangeUI(GetStringDelegate sge) {
		 
	}
}
