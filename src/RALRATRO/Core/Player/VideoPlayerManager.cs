/*
 * Holds one engine per TypePlayer in a dictionary filled by CreateControls, where an engine that
 * could not be created is kept as a null entry. SetActive picks the engine for a channel's type,
 * shows only that one in the host and pushes the remembered volume, mute and stretch values to it
 * through ApplySettings. Play with a channel stops the current engine, switches to the channel's
 * type and starts it. The playback, mute and full screen members forward to whichever engine is
 * active and answer false or empty when there is none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace RALRATRO.Core.Player
{
	/// <summary>
	/// Drives the three video engines inside one host control: each sits in the host, docked, and
	/// only the one that plays the current channel is visible.
	/// </summary>
	public sealed class VideoPlayerManager : PlayerManager, ILocalizable, IDisposable
	{
		private readonly Control host;
		private IPlayerControl activePlayer;
		private IPlayerControl onlinePlayer;
		private bool mute;
		private bool stretchToFit;
		/// <summary>
		/// A key with a null value means that engine could not be created; a missing key means
		/// CreateControls has not run.
		/// </summary>
		private Dictionary<TypePlayer, IPlayerControl> players = new Dictionary<TypePlayer, IPlayerControl>();
		/// <summary>
		/// Volume, mute and stretch are kept here so that an engine made active later receives them
		/// in ApplySettings.
		/// </summary>
		private int volume = 50;

		public VideoPlayerManager(Control host)
		{
			this.host = host;
		}

		internal IPlayerControl GetActivePlayer()
		{
			return this.activePlayer;
		}

		public bool AllowPlay
		{
			get { return this.activePlayer != null && this.activePlayer.AllowPlay; }
		}

		public bool AllowPause
		{
			get { return this.activePlayer != null && this.activePlayer.AllowPause; }
		}

		public bool AllowStop
		{
			get { return this.activePlayer != null && this.activePlayer.AllowStop; }
		}

		public bool AllowMute
		{
			get { return this.activePlayer != null && this.activePlayer.AllowMute; }
		}

		public bool AllowVolume
		{
			get { return this.activePlayer != null && this.activePlayer.AllowVolume; }
		}

		public bool AllowFullScreen
		{
			get { return this.activePlayer != null && this.activePlayer.AllowFullScreen; }
		}

		/// <summary>Whether the computer is online, as the Windows Media Player control tells.</summary>
		public bool IsOnline
		{
			get
			{
				if (this.onlinePlayer == null)
				{
					// Looks up the Windows Media Player engine and caches it; while that entry is
					// null, the lookup repeats on every read.
					this.players.TryGetValue(TypePlayer.WMP, out this.onlinePlayer);
				}
				return this.onlinePlayer != null && this.onlinePlayer.IsOnline;
			}
		}

		public string Status
		{
			get { return this.activePlayer == null ? string.Empty : this.activePlayer.Status; }
		}

		public bool Mute
		{
			// Reads the engine's own mute state when it supports muting, otherwise the remembered
			// value.
			get { return this.activePlayer != null && this.activePlayer.AllowMute ? this.activePlayer.Mute : this.mute; }
			set
			{
				this.mute = value;
				this.ApplySettings();
			}
		}

		public int Volume
		{
			get { return this.volume; }
			set
			{
				this.volume = value;
				this.ApplySettings();
			}
		}

		public bool StretchToFit
		{
			set
			{
				this.stretchToFit = value;
				this.ApplySettings();
			}
		}

		public bool FullScreen
		{
			get { return this.activePlayer != null && this.activePlayer.FullScreen; }
			set
			{
				if (this.AllowFullScreen)
				{
					this.activePlayer.FullScreen = value;
				}
			}
		}

		private void AddPlayer(TypePlayer typePlayer, Type type)
		{
			IPlayerControl player = null;
			try
			{
				player = (IPlayerControl)Activator.CreateInstance(type, new object[0]);
				player.Error += new ErrorEventHandler(this.OnError);
				player.Visible = false;
				player.Dock = DockStyle.Fill;
				this.host.Controls.Add((Control)player);
			}
			catch
			{
				// Any failure to create or host the engine leaves a null entry, so the type stays
				// known and Play can offer to install it.
				player = null;
			}
			// Dictionary.Add throws on a repeated type, so CreateControls may run only once per
			// instance.
			this.players.Add(typePlayer, player);
		}

		/// <summary>Creates the engines once; one that cannot be created stays missing.</summary>
		public void CreateControls()
		{
			this.AddPlayer(TypePlayer.WMP, typeof(AxWMPVideoControl));
			this.AddPlayer(TypePlayer.VLC, typeof(AxVLCVideoControl));
			this.AddPlayer(TypePlayer.Shockwave, typeof(AxShockwaveVideoControl));
		}

		public void Play()
		{
			if (this.activePlayer != null)
			{
				this.activePlayer.Play();
			}
		}

		/// <summary>Plays a channel on its engine, or asks to install an engine that is missing.</summary>
		public void Play(object pMediaObject)
		{
			MediaItem item = pMediaObject as MediaItem;
			if (item == null || string.IsNullOrEmpty(item.GetUrl()))
			{
				return;
			}
			// The old engine is stopped before switching, because SetActive only hides it.
			this.Stop();
			TypePlayer typePlayer = item.GetPlayerType();
			this.SetActive(typePlayer);
			if (this.activePlayer != null)
			{
				// Disabled channels have their address passed through StringCipher.Decrypt before
				// playing.
				string url = !item.GetIsEnabled() ? StringCipher.Decrypt(item.GetUrlOrEmpty()) : item.GetUrlOrEmpty();
				this.activePlayer.Play(item.Name, url);
			}
			else if (this.players.ContainsKey(typePlayer))
			{
				// No engine under a known type means its creation failed; a type that was never
				// registered does nothing.
				PlayerManager.ShowInstallPrompt(typePlayer);
			}
		}

		public void Stop()
		{
			if (this.activePlayer != null)
			{
				this.activePlayer.Stop();
			}
		}

		public void ToggleMute()
		{
			this.Mute = !this.Mute;
		}

		/// <summary>Shows the engine of that type and hides the others; a type with no engine shows none.</summary>
		public void SetActive(TypePlayer typePlayer)
		{
			// TryGetValue writes straight into activePlayer; a missing key yields null, and the
			// reset makes that explicit.
			if (!this.players.TryGetValue(typePlayer, out this.activePlayer))
			{
				this.activePlayer = null;
			}
			foreach (IPlayerControl player in this.players.Values)
			{
				if (player != null)
				{
					player.Visible = player == this.activePlayer;
				}
			}
			this.ApplySettings();
		}

		/// <summary>Leaves full screen; true when it was on, so the key is used up.</summary>
		public bool FromFullScreen()
		{
			if (!this.FullScreen)
			{
				return false;
			}
			// FullScreen returning true already proves that activePlayer is not null.
			this.activePlayer.FullScreen = false;
			return true;
		}

		private void ApplySettings()
		{
			if (this.activePlayer == null)
			{
				return;
			}
			// Volume and mute go only to an engine that allows them, while stretch goes to every
			// engine.
			if (this.activePlayer.AllowVolume)
			{
				this.activePlayer.Volume = this.volume;
			}
			if (this.activePlayer.AllowMute)
			{
				this.activePlayer.Mute = this.mute;
			}
			this.activePlayer.StretchToFit = this.stretchToFit;
		}

		public void ChangeUI(GetStringDelegate GetString)
		{
			foreach (IPlayerControl player in this.players.Values)
			{
				if (player != null)
				{
					player.ChangeUI(GetString);
				}
			}
		}

		public void Dispose()
		{
			foreach (IPlayerControl player in this.players.Values)
			{
				if (player != null)
				{
					player.Dispose();
				}
			}
			// After disposal the dictionary is empty, so Play and SetActive find no engine and
			// nothing is shown.
			this.players.Clear();
			this.activePlayer = null;
			this.onlinePlayer = null;
		}
	}
}
