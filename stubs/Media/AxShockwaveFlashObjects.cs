// Stand-in for the Flash ActiveX control wrapper (AxShockwaveFlashObjects), a renderer that is not
// rebuilt. A plain Control (Mono's AxHost throws when shown) that keeps the movie, its variables
// and ready state (0 loading .. 4 complete); loading a movie raises OnReadyStateChange, and then
// FlashCall with the movie's external-interface call, as a loaded movie does. It runs no movie.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxShockwaveFlashObjects
{
	public class _IShockwaveFlashEvents_FlashCallEvent
	{
		public string request;

		public _IShockwaveFlashEvents_FlashCallEvent(string request)
		{
			this.request = request;
		}
	}

	public class _IShockwaveFlashEvents_FSCommandEvent
	{
		public string command;
		public string args;

		public _IShockwaveFlashEvents_FSCommandEvent(string command, string args)
		{
			this.command = command;
			this.args = args;
		}
	}

	public class _IShockwaveFlashEvents_OnProgressEvent
	{
		public int percentDone;

		public _IShockwaveFlashEvents_OnProgressEvent(int percentDone)
		{
			this.percentDone = percentDone;
		}
	}

	public class _IShockwaveFlashEvents_OnReadyStateChangeEvent
	{
		public int newState;

		public _IShockwaveFlashEvents_OnReadyStateChangeEvent(int newState)
		{
			this.newState = newState;
		}
	}

	public delegate void _IShockwaveFlashEvents_FlashCallEventHandler(object sender, _IShockwaveFlashEvents_FlashCallEvent e);

	public delegate void _IShockwaveFlashEvents_FSCommandEventHandler(object sender, _IShockwaveFlashEvents_FSCommandEvent e);

	public delegate void _IShockwaveFlashEvents_OnProgressEventHandler(object sender, _IShockwaveFlashEvents_OnProgressEvent e);

	public delegate void _IShockwaveFlashEvents_OnReadyStateChangeEventHandler(object sender, _IShockwaveFlashEvents_OnReadyStateChangeEvent e);

	public class AxShockwaveFlash : Control, ISupportInitialize
	{
		public const int StateLoading = 0, StateComplete = 4;

		private string movie = string.Empty;
		private bool playing;

		public event _IShockwaveFlashEvents_FlashCallEventHandler FlashCall;
		public event _IShockwaveFlashEvents_FSCommandEventHandler FSCommand;
		public event _IShockwaveFlashEvents_OnProgressEventHandler OnProgress;
		public event _IShockwaveFlashEvents_OnReadyStateChangeEventHandler OnReadyStateChange;

		/// <summary>The saved ActiveX state; the stand-in accepts null.</summary>
		public AxHost.State OcxState { get; set; }

		public string AllowFullScreen { get; set; }

		public string AllowScriptAccess { get; set; }

		public string BGColor { get; set; }

		public string FlashVars { get; set; }

		public int ScaleMode { get; set; }

		public int ReadyState { get; private set; }

		/// <summary>The last value the program handed back to a FlashCall.</summary>
		public string ReturnValue { get; private set; }

		public string Movie
		{
			get { return movie; }
			set { LoadMovie(0, value); }
		}

		public bool IsPlaying()
		{
			return playing;
		}

		public void Play()
		{
			if (movie.Length != 0)
				playing = true;
		}

		public void SetReturnValue(string value)
		{
			ReturnValue = value;
		}

		/// <summary>Loads a movie: the ready state runs from loading to complete and the movie starts.</summary>
		public void LoadMovie(int layer, string url)
		{
			movie = url ?? string.Empty;
			playing = false;
			SetReadyState(StateLoading);
			if (movie.Length == 0)
				return;
			if (OnProgress != null)
				OnProgress(this, new _IShockwaveFlashEvents_OnProgressEvent(100));
			SetReadyState(StateComplete);
			playing = true;
			if (FlashCall != null)
				FlashCall(this, new _IShockwaveFlashEvents_FlashCallEvent("<invoke name=\"loaded\" returntype=\"xml\"><arguments><string>" + System.Security.SecurityElement.Escape(movie) + "</string></arguments></invoke>"));
		}

		private void SetReadyState(int value)
		{
			ReadyState = value;
			if (OnReadyStateChange != null)
				OnReadyStateChange(this, new _IShockwaveFlashEvents_OnReadyStateChangeEvent(value));
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
