/*
 * Hosts the VLC ActiveX plugin as a hidden, zero-size control, so only its audio is used.
 * Play(name, url) adds the url to the VLC playlist and plays that item, clearing the playlist
 * first once it holds 10 or more entries. PlayerState reads the VLC input state while the playlist
 * has items and otherwise reports IDLE. That one state drives the Status text (built from the
 * texts set by ChangeUI) and which commands are reported as allowed. COM and InvalidCastException
 * failures are raised through Error, and in both Play overloads an InvalidCastException also shows
 * the VLC install prompt.
 */
namespace RALRATRO.Core.Player
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	using RALRATRO.Core.Localize;
	using RALRATRO.Core.Player;

	public class AxVLCAudioControl : UserControl, IVisibleControl, ILocalizable
	{
		private System.IO.ErrorEventHandler onError;
		
		private string textBuffering;
		private string textEnded;
		private string textError;
		private string textOpening;
		private string textPaused;
		private string textPlaying;
		private string textStopping;
		private string mediaName;
		
		private System.ComponentModel.IContainer components;
		private AxAXVLC.AxVLCPlugin2 player;

		public AxVLCAudioControl()
		{
			InitializeComponent();
			
			// Necesario para ocultar la barra UI de VLC
			this.player.Visible = false;
			// Matches the zero size set in InitializeComponent.
			this.player.Size = new System.Drawing.Size(0, 0);
		}
		
		#region IVisibleControl Miembros

		/// <summary>
		/// Accessors lock on the instance; onError is null until a handler is added.
		/// </summary>
		public event System.IO.ErrorEventHandler Error
		{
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

		
		public bool AllowMute
		{
			get
			{
				return true;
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
				return true;
			}
		}

		private AXVLC.IVLCAudio vlcAudio
		{
			get
			{
				return player.audio;
			}
		}
		
		/// <summary>
		/// An InvalidCastException while reading the count yields 0, which makes PlayerState report
		/// IDLE instead of throwing; other exceptions propagate.
		/// </summary>
		private int CountItemsInPlaylist
		{
			get
			{
				int count;

				try
				{
					count = playlist.items.count;
				}
				catch (InvalidCastException)
				{
					count = 0;
				}

				return count;
			}
		}

		private AXVLC.IVLCInput vlcInput
		{
			get
			{
				return player.input;
			}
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
				return this.PlayerState == PlaybackState.PLAYING;
			}
		}

		/// <summary>
		/// A COM failure reads as not muted, and on set it is ignored.
		/// </summary>
		public bool Mute
		{
			get
			{
				bool mute;

				try
				{
					mute = vlcAudio.mute;
				}
				catch (COMException)
				{
					mute = false;
				}

				return mute;
			}
			set
			{
				try
				{
					vlcAudio.mute = value;
				}
				catch (COMException)
				{
				}
			}
		}

		private AXVLC.IVLCPlaylist playlist
		{
			get
			{
				return player.playlist;
			}
		}

		/// <summary>
		/// With an empty playlist the input state is not read at all. Otherwise the raw number is
		/// cast to PlaybackState, and values with no member fall to the default branch of
		/// GetStatusString.
		/// </summary>
		PlaybackState PlayerState
		{
			get
			{
				if (this.CountItemsInPlaylist > 0)
				{
					return (PlaybackState)vlcInput.state;
				}
				else
				{
					return PlaybackState.IDLE;
				}
			}
		}

		public string Status
		{
			get
			{
				return GetStatusString();
			}
		}
		
		public TypePlayer TypePlayer
		{
			get
			{
				return TypePlayer.VLC;
			}
		}

		/// <summary>
		/// Passed straight to the plugin, with no range check and no COM error handling here.
		/// </summary>
		public int Volume
		{
			get
			{
				return this.player.Volume;
			}
			set
			{
				this.player.Volume = value;
			}
		}

		private string GetStatusString()
		{
			// IDLE gives an empty string; PLAYING appends the media name, e.g. "Playing. Song" for
			// the texts "Playing" and "Song".
			switch (this.PlayerState)
			{
				case PlaybackState.IDLE:
					return string.Empty;

				case PlaybackState.OPENING:
					return this.textOpening;

				case PlaybackState.BUFFERING:
					return this.textBuffering;

				case PlaybackState.PLAYING:
					return string.Format("{0}. {1}", this.textPlaying, this.mediaName);

				case PlaybackState.PAUSED:
					return this.textPaused;
					
				case PlaybackState.STOPPING:
					return this.textStopping;

				case PlaybackState.ENDED:
					return this.textEnded;

				case PlaybackState.ERROR:
					return this.textError;
					
				default:
					return this.PlayerState.ToString();
			}
		}

		private bool SupportsCommand(string cmd)
		{
			// Pause is never allowed. Play is allowed only in a state that is neither IDLE nor
			// PLAYING, such as PAUSED or ENDED, and Stop whenever the state is not IDLE. Each
			// PlayerState read queries the plugin again.
			switch (cmd)
			{
				case "Pause":
					return false;
				
				case "Play":
					if (this.PlayerState != PlaybackState.IDLE)
					{
						return ! (this.PlayerState == PlaybackState.PLAYING);
					}
					return false;
				
				case "Stop":
					return ! (this.PlayerState == PlaybackState.IDLE);
				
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
			if (this.onError != null)
			{
				this.onError(this, new System.IO.ErrorEventArgs(ex));
			}
		}
		
		public void Play()
		{
			try
			{
				// Toggling pause is used only when pause is allowed and the playlist is playing;
				// otherwise playlist.play() starts playback.
				if (this.AllowPause && this.playlist.isPlaying)
				{
					this.playlist.togglePause();
				}
				else
				{
					this.playlist.play();
				}
			}
			catch (COMException ex)
			{
				CatchCOMError(ex);
			}
			catch (InvalidCastException ex)
			{
				CatchError(ex);
				// An InvalidCastException from the plugin leads to the VLC install prompt through
				// PlayerManager.
				ChangeRegistryOfVLC();
			}
		}
		
		public void Play(string name, string url)
		{
			try
			{
				// With 10 items already queued, the list is emptied before the add, and DoEvents
				// pumps pending window messages after the clear.
				if (this.playlist.items.count >= 10)
				{
					this.playlist.items.clear();
					Application.DoEvents();
				}

				this.mediaName = name;
				
				string[] options = {};
				// add returns the new item's id, which playItem uses to start that item; no VLC
				// options are passed.
				int pos = this.playlist.add(url, this.mediaName, options);
				this.playlist.playItem(pos);
			}
			catch (COMException ex)
			{
				CatchCOMError(ex);
			}
			catch (InvalidCastException ex)
			{
				CatchError(ex);
				ChangeRegistryOfVLC();
			}
		}
		
		private void ChangeRegistryOfVLC()
		{
			PlayerManager.ShowInstallPrompt(TypePlayer.VLC);
		}

		public void Stop()
		{
			try
			{
				// Stop reaches the plugin only when the state is not IDLE. Unlike the Play paths,
				// an InvalidCastException here is only reported and shows no install prompt.
				if (this.AllowStop)
				{
					this.playlist.stop();
				}
			}
			catch (COMException ex)
			{
				CatchCOMError(ex);
			}
			catch (InvalidCastException ex)
			{
				CatchError(ex);
			}
		}
		
		/// <summary>
		/// Until this runs, every state text is null, and Status returns null for those states.
		/// </summary>
		public void ChangeUI(GetStringDelegate GetString)
		{
			this.textBuffering = GetString(UI.STR_BUFFERING);
			this.textEnded = GetString(UI.STR_ENDED);
			this.textError = GetString(UI.STR_ERROR);
			this.textOpening = GetString(UI.STR_OPENING);
			this.textPaused = GetString(UI.STR_PAUSED);
			this.textPlaying = GetString(UI.STR_PLAYING);
			this.textStopping = GetString(UI.STR_STOPPING);
		}

		#endregion

		#region Dispose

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
		
		#endregion

		#region Código generado por el Diseñador de Windows Forms

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxVLCAudioControl));
            this.player = new AxAXVLC.AxVLCPlugin2();
            ((System.ComponentModel.ISupportInitialize)(this.player)).BeginInit();
            this.SuspendLayout();
            // 
            // player
            // 
            this.player.Dock = System.Windows.Forms.DockStyle.None;
            this.player.Enabled = true;
            this.player.Location = new System.Drawing.Point(0, 0);
            this.player.Name = "player";
            this.player.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("player.OcxState")));
            this.player.Size = new System.Drawing.Size(0, 0);
            this.player.TabIndex = 0;
            // 
            // AxVLCAudioControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.player);
            this.Name = "AxVLCAudioControl";
            ((System.ComponentModel.ISupportInitialize)(this.player)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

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
	}
}
