/*
 * Playback control contract: reports its engine type, online and playing state and status, exposes
 * volume, mute and visibility, flags which actions are allowed, and reports failures through the
 * Error event.
 */
using System;
using System.IO;
using RALRATRO.Core;

internal interface IVisibleControl : ILocalizable, IDisposable
{
	event ErrorEventHandler Error;

	RALRATRO.Core.Player.TypePlayer TypePlayer
	{
		get;
	}

	bool IsOnline
	{
		get;
	}

	bool IsPlaying
	{
		get;
	}

	string Status
	{
		get;
	}

	int Volume
	{
		get;
		set;
	}

	bool Mute
	{
		get;
		set;
	}

	bool AllowPlay
	{
		get;
	}

	bool AllowPause
	{
		get;
	}

	bool AllowStop
	{
		get;
	}

	bool AllowMute
	{
		get;
	}

	bool AllowVolume
	{
		get;
	}

	bool Visible
	{
		get;
		set;
	}

	void Play();

	void Play(string path, string name);

	void Stop();
}
