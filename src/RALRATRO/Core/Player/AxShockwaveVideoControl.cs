/*
 * Wraps a Shockwave Flash ActiveX control as a player control. Play(name, url) records the media
 * name and asks PlayerFactory for a holder bound to the Flash control and url. It then loads the
 * movie, passing anything after the first '|' as FlashVars. Calls that the movie makes to its host
 * arrive through FlashCall and go to that holder's Parse. Status is built from the Flash ready
 * state and the texts set by ChangeUI, and COM failures in Play and Stop are raised through Error
 * rather than thrown. Of the capability flags only AllowStop is true, and the mute, volume,
 * full-screen and stretch setters do nothing.
 */
namespace RALRATRO.Core.Player
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	using RALRATRO.Core.Localize;

	public class AxShockwaveVideoControl : UserControl, IVisibleControl, IPlayerControl, ILocalizable
	{
		private System.ComponentModel.IContainer components;
		private AxShockwaveFlashObjects.AxShockwaveFlash probePlayer;
		private System.IO.ErrorEventHandler onError;
		private string mediaName;
		private string textLoading;
		private string textPlaying;
		/// <summary>
		/// Created on each Play(name, url) call; until the first one it is null, and FlashCall
		/// requests are then dropped.
		/// </summary>
		private FlashHolderBase playerEntity;
		
		public AxShockwaveVideoControl()
		{
			InitializeComponent();
			
			// These settings come from string resources and are applied after InitializeComponent,
			// which is what creates probePlayer.
			this.probePlayer.AllowFullScreen = StringResources.GetString(-853256038);
			this.probePlayer.AllowScriptAccess = StringResources.GetString(-853256049);
			this.probePlayer.BGColor = StringResources.GetString(-853256062);
			
			// All four events are hooked, but only the FlashCall handler does any work.
			this.probePlayer.FlashCall += new AxShockwaveFlashObjects._IShockwaveFlashEvents_FlashCallEventHandler(this.probePlayer_FlashCall);
			this.probePlayer.FSCommand +=new AxShockwaveFlashObjects._IShockwaveFlashEvents_FSCommandEventHandler(this.probePlayer_FSCommand);
			this.probePlayer.OnProgress +=new AxShockwaveFlashObjects._IShockwaveFlashEvents_OnProgressEventHandler(this.probePlayer_OnProgress);		
			this.probePlayer.OnReadyStateChange +=new AxShockwaveFlashObjects._IShockwaveFlashEvents_OnReadyStateChangeEventHandler(this.probePlayer_OnReadyStateChange);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager m = new System.ComponentModel.ComponentResourceManager(typeof(AxShockwaveVideoControl));
            this.probePlayer = new AxShockwaveFlashObjects.AxShockwaveFlash();
            ((System.ComponentModel.ISupportInitialize)(this.probePlayer)).BeginInit();
            this.SuspendLayout();
            // 
            // probePlayer
            // 
            this.probePlayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.probePlayer.Enabled = true;
            this.probePlayer.Location = new System.Drawing.Point(0, 0);
            this.probePlayer.Name = "probePlayer";
            this.probePlayer.OcxState = ((System.Windows.Forms.AxHost.State)(m.GetObject("probePlayer.OcxState")));
            this.probePlayer.Size = new System.Drawing.Size(150, 150);
            this.probePlayer.TabIndex = 0;
            // 
            // AxShockwaveVideoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.probePlayer);
            this.Name = "AxShockwaveVideoControl";
            ((System.ComponentModel.ISupportInitialize)(this.probePlayer)).EndInit();
            this.ResumeLayout(false);

		}

		#region IPlayerControl

		public event System.IO.ErrorEventHandler Error
		{
			// Both accessors lock on the instance, so concurrent subscribe and unsubscribe calls
			// cannot lose a handler; onError stays null until the first handler is added.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.onError = (System.IO.ErrorEventHandler) System.Delegate.Combine(this.onError, value);
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.onError = (System.IO.ErrorEventHandler) System.Delegate.Remove(this.onError, value);
			}
		}

		public bool AllowFullScreen
		{
			get
			{
				return false;
			}
		}
		
		public bool AllowMute
		{
			get
			{
				return false;
			}
		}
		
		public bool AllowPause
		{
			get
			{
				return SupportsCommand("Pause");
			}
		}
		
		public bool AllowPlay
		{
			get
			{
				return SupportsCommand("Play");
			}
		}
		
		public bool AllowStop
		{
			get
			{
				return SupportsCommand("Stop");
			}
		}
		
		public bool AllowVolume
		{
			get
			{
				return false;
			}
		}
		
		public bool FullScreen
		{
			get
			{
				return false;
			}
			set
			{}
		}

		public bool IsOnline
		{
			get
			{
				return false;
			}
		}

		public bool IsPlaying
		{
			get
			{
				return probePlayer.IsPlaying();
			}
		}
	
		public bool Mute
		{
			get
			{
				return false;
			}
			set
			{}
		}

		/// <summary>
		/// Casts the numeric Flash ready state straight to ReadyState; values with no enum member
		/// fall to the default branch of GetStatusString.
		/// </summary>
		ReadyState ReadyState
		{
			get
			{
				return (ReadyState)probePlayer.ReadyState;
			}
		}

		public string Status
		{
			get
			{
				return GetStatusString();
			}
		}

		public bool StretchToFit
		{
			get
			{
				// Reports true only when ScaleMode is 3; assignments are ignored.
				return probePlayer.ScaleMode == 3;
			}
			set
			{}
		}

		public TypePlayer TypePlayer
		{
			get
			{
				return TypePlayer.Shockwave;
			}
		}

		public int Volume
		{
			get
			{
				return 0;
			}
			set
			{}
		}

		private void probePlayer_FSCommand(object sender, AxShockwaveFlashObjects._IShockwaveFlashEvents_FSCommandEvent e)
		{
		}
	
		private void probePlayer_FlashCall(object sender, AxShockwaveFlashObjects._IShockwaveFlashEvents_FlashCallEvent e)
		{
			if(this.playerEntity != null)
			{
				this.playerEntity.Parse(e.request);
			}
		}

		private void probePlayer_OnProgress(object sender, AxShockwaveFlashObjects._IShockwaveFlashEvents_OnProgressEvent e)
		{
		}

		private void probePlayer_OnReadyStateChange(object sender, AxShockwaveFlashObjects._IShockwaveFlashEvents_OnReadyStateChangeEvent e)
		{
		}

		private string GetStatusString()
		{
			// Interactive shows the loading text, Complete shows the playing text, and Loading or
			// any other state shows the enum name as it stands.
			switch (this.ReadyState)
			{
				case ReadyState.Interactive:
					return this.textLoading;

				case ReadyState.Complete:
					// The media name is appended, e.g. "Playing. Track 1" when textPlaying is "Playing"
					// and mediaName is "Track 1".
					return string.Format("{0}. {1}", this.textPlaying, this.mediaName);

				case ReadyState.Loading:
				default:
					return this.ReadyState.ToString();
			}
		}

		/// <summary>
		/// A fixed table that ignores player state: only "Stop" yields true.
		/// </summary>
		private bool SupportsCommand(string cmd)
		{
			switch (cmd)
			{
				case "Pause":
					return false;
				
				case "Play":
					return false;
				
				case "Stop":
					return true;
					
				default:
					return false;
			}
		}

		private void CatchCOMError(COMException ex)
		{
			CatchError(ex);
		}
		
		private void CatchError(Exception ex)
		{
			// With no subscriber the exception is dropped and nothing is reported.
			if (this.onError != null)
			{
				this.onError(this, new System.IO.ErrorEventArgs(ex));
			}
		}
		
		public void Play()
		{
			try
			{
				probePlayer.Play();
			}
			catch (COMException ex)
			{
				CatchCOMError(ex);
			}
		}
		
		public void Play(string name, string url)
		{
			try
			{
				this.mediaName = name;
				// The factory receives the full url, including any part after '|'.
				this.playerEntity = PlayerFactory.GetPlayer(probePlayer, url);

				// For "a.swf|x=1&y=2", pos is 5, movie is "a.swf", and Substring(5) is "|x=1&y=2",
				// which TrimStart turns into "x=1&y=2". TrimStart removes every leading '|', so
				// "a.swf||x=1" also yields "x=1". Without a '|', the whole url is assigned to
				// Movie.
				int pos = url.IndexOf('|');
				if (pos >= 0)
				{
					string movie = url.Substring(0, pos);
					string flashVars = url.Substring(pos).TrimStart(new char[] {'|'});

					// The variables are set first so the movie gets them when it loads.
					probePlayer.FlashVars = flashVars;
					probePlayer.LoadMovie(0, movie);
				}
				else
				{
					probePlayer.Movie = url;
				}
			}
			catch (COMException ex)
			{
				CatchCOMError(ex);
			}
		}
		
		public void Stop()
		{
			try
			{
				// Playback is stopped by loading the movie named by a resource string into layer
				// 0, which replaces the current movie; any non-COM exception is swallowed.
				probePlayer.LoadMovie(0, StringResources.GetString(-853256125));
			}
			catch (COMException ex)
			{
				CatchCOMError(ex);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Until this runs, the loading and playing texts are null.
		/// </summary>
		public void ChangeUI(GetStringDelegate GetString)
		{
			this.textLoading = GetString(UI.STR_LOADING);
			this.textPlaying = GetString(UI.STR_PLAYING);
		}

		bool IVisibleControl.Visible
		{
			get
			{
				return this.Visible;
			}
			set
			{
				this.Visible = value;
			}
		}

		#endregion
	}
}
