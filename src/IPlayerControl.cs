/*
 * Extends the visible playback control with docking, stretch-to-fit and full-screen settings, plus
 * whether full screen is allowed.
 */
using System;
using System.Windows.Forms;
using RALRATRO.Core;

internal interface IPlayerControl : IVisibleControl, ILocalizable, IDisposable
{
	bool AllowFullScreen
	{
		get;
	}

	bool StretchToFit
	{
		get;
		set;
	}

	DockStyle Dock
	{
		get;
		set;
	}

	bool FullScreen
	{
		get;
		set;
	}
}
