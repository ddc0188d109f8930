using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RALRATRO.Core;
using Action = RALRATRO.Core.Action;

/// <summary>
/// What BaseForm and ModuleControl share as hosts of actions: running an action by its shortcut
/// and linking components to actions for their extender property.
/// </summary>
internal static class ActionLinks {
	/// <summary>
	/// Runs the click of the first active action whose shortcut is the pressed key.
	/// </summary>
	internal static void RunShortcut(ActionCollection actions, object sender, KeyEventArgs e) {
		if (!actions.Active) {
			return;
		}
		foreach (Action action in actions) {
			if (action.Active && action.KeyData() != Keys.None && action.KeyData() == e.KeyData) {
				action.OnClick(sender, EventArgs.Empty);
				e.Handled = true;
				return;
			}
		}
	}

	internal static bool CanExtend(object host, object extendee) {
		return extendee is Component && !(extendee is Action) && extendee != host;
	}

	internal static Action Get(Dictionary<Component, Action> extended, Component component) {
		Action action;
		return extended.TryGetValue(component, out action) ? action : null;
	}

	/// <summary>
	/// Links the component to the action, unlinking it from the action it had.
	/// </summary>
	internal static void Set(Dictionary<Component, Action> extended, Component component, Action action) {
		Action old = Get(extended, component);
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
	}
}
