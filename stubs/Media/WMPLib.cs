// Stand-in for Windows Media Player's type library (WMPLib), a Windows renderer that is not
// rebuilt: it keeps the state the program sets and reads (URL, play state, volume, mute, full
// screen, stretch), moves through the play states on play, pause and stop, and reports a media
// error for a URL it cannot open. It decodes and plays nothing.
using System;
using System.IO;

namespace WMPLib
{
	public enum WMPPlayState
	{
		wmppsUndefined = 0,
		wmppsStopped = 1,
		wmppsPaused = 2,
		wmppsPlaying = 3,
		wmppsReady = 10
	}

	public interface IWMPErrorItem
	{
		int errorCode { get; }
		string errorDescription { get; }
	}

	public interface IWMPMedia2
	{
		IWMPErrorItem Error { get; }
	}

	public interface IWMPSettings
	{
		bool mute { get; set; }
		int volume { get; set; }
	}

	/// <summary>The indexed form <c>isAvailable[name]</c> of <see cref="IWMPControls"/>.</summary>
	public sealed class CommandAvailability
	{
		private readonly IWMPControls controls;

		internal CommandAvailability(IWMPControls controls)
		{
			this.controls = controls;
		}

		public bool this[string name]
		{
			get { return controls.get_isAvailable(name); }
		}
	}

	public interface IWMPControls
	{
		CommandAvailability isAvailable { get; }
		bool get_isAvailable(string name);
		void play();
		void pause();
		void stop();
	}

	internal sealed class MediaErrorItem : IWMPErrorItem, IWMPMedia2
	{
		public MediaErrorItem(int code, string description)
		{
			errorCode = code;
			errorDescription = description;
		}

		public int errorCode { get; private set; }

		public string errorDescription { get; private set; }

		public IWMPErrorItem Error
		{
			get { return this; }
		}
	}

	/// <summary>The player's state, shared by <see cref="WindowsMediaPlayer"/> and the ActiveX stand-in.</summary>
	public class WindowsMediaPlayer : IWMPControls, IWMPSettings
	{
		/// <summary>The HRESULT the stand-in reports when a URL cannot be opened.</summary>
		public const int FileOpenFailed = unchecked((int)0xC00D1197);

		private string url = string.Empty;

		/// <summary>Raised with an <see cref="IWMPMedia2"/> when the URL cannot be opened.</summary>
		public event Action<object> MediaError;

		public WindowsMediaPlayer()
		{
			volume = 50;
			playState = WMPPlayState.wmppsUndefined;
		}

		public IWMPControls controls
		{
			get { return this; }
		}

		public IWMPSettings settings
		{
			get { return this; }
		}

		public bool isOnline
		{
			get { return true; }
		}

		public bool fullScreen { get; set; }

		public bool stretchToFit { get; set; }

		public bool mute { get; set; }

		public int volume { get; set; }

		public WMPPlayState playState { get; private set; }

		public string status
		{
			get
			{
				switch (playState)
				{
					case WMPPlayState.wmppsPlaying:
						return "Playing";
					case WMPPlayState.wmppsPaused:
						return "Paused";
					case WMPPlayState.wmppsStopped:
						return "Stopped";
					default:
						return "Ready";
				}
			}
		}

		/// <summary>Setting a URL opens it and starts playing, as the player does with autoStart on.</summary>
		public string URL
		{
			get { return url; }
			set
			{
				url = value ?? string.Empty;
				if (url.Length == 0)
				{
					playState = WMPPlayState.wmppsReady;
					return;
				}
				if (!CanOpen(url))
				{
					playState = WMPPlayState.wmppsReady;
					if (MediaError != null)
						MediaError(new MediaErrorItem(FileOpenFailed, "Cannot open " + url));
					return;
				}
				playState = WMPPlayState.wmppsPlaying;
			}
		}

		public CommandAvailability isAvailable
		{
			get { return new CommandAvailability(this); }
		}

		public bool get_isAvailable(string name)
		{
			if (url.Length == 0)
				return false;
			switch (name)
			{
				case "Play":
				case "play":
					return playState != WMPPlayState.wmppsPlaying;
				case "Pause":
				case "pause":
					return playState == WMPPlayState.wmppsPlaying;
				case "Stop":
				case "stop":
					return playState == WMPPlayState.wmppsPlaying || playState == WMPPlayState.wmppsPaused;
				default:
					return false;
			}
		}

		public void play()
		{
			if (url.Length != 0)
				playState = WMPPlayState.wmppsPlaying;
		}

		public void pause()
		{
			if (playState == WMPPlayState.wmppsPlaying)
				playState = WMPPlayState.wmppsPaused;
		}

		public void stop()
		{
			if (url.Length != 0)
				playState = WMPPlayState.wmppsStopped;
		}

		/// <summary>A URL opens when it is absolute and, for a local file, the file exists.</summary>
		internal static bool CanOpen(string url)
		{
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
				return false;
			return !uri.IsFile || File.Exists(uri.LocalPath);
		}
	}
}
