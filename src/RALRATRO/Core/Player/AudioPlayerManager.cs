/*
 * Owns one hidden audio control per player type (WMP and VLC), picks the active one for each media
 * item, and forwards play, stop, volume, mute and capability queries to it. Volume and mute are
 * stored here and pushed into whichever control becomes active, so they carry over when the player
 * type changes. CreateControls must run before Play can find any control. A control that fails to
 * construct is stored as null, which leaves no active player and can lead to the install prompt.
 * Dispose and ChangeUI walk every non-null control.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace RALRATRO.Core.Player
{
    public sealed class AudioPlayerManager : PlayerManager, ILocalizable, IDisposable
    {
        /// <summary>
        /// Null before any SetActive call, and also when the chosen type has no entry or its
        /// control failed to construct.
        /// </summary>
        private IVisibleControl activePlayer;
        /// <summary>
        /// Cached WMP control, used only by IsOnline and looked up on first use.
        /// </summary>
        private IVisibleControl onlinePlayer;
        private bool mute;
        private Dictionary<TypePlayer, IVisibleControl> players = new Dictionary<TypePlayer, IVisibleControl>();
        /// <summary>
        /// Starts at 50 and is passed to the control unchanged; no range check is made here.
        /// </summary>
        private int volume = 50;

        public AudioPlayerManager()
        {
        }

        internal IVisibleControl GetActivePlayer()
        {
            return this.activePlayer;
        }
      
        /// <summary>
        /// This and the other Allow properties report false whenever no player is active.
        /// </summary>
        public bool AllowMute
        {
            get
            {
                if (this.GetActivePlayer() != null)
                {
                    return this.GetActivePlayer().AllowMute;
                }
                return false;
            }
        }

        public bool AllowPause
        {
            get
            {
                if (this.GetActivePlayer() != null)
                {
                    return this.GetActivePlayer().AllowPause;
                }
                return false;
            }
        }

        public bool AllowPlay
        {
            get
            {
                if (this.GetActivePlayer() != null)
                {
                    return this.GetActivePlayer().AllowPlay;
                }
                return false;
            }
        }

        public bool AllowStop
        {
            get
            {
                if (this.GetActivePlayer() != null)
                {
                    return this.GetActivePlayer().AllowStop;
                }
                return false;
            }
        }

        public bool AllowVolume
        {
            get
            {
                if (this.GetActivePlayer() != null)
                {
                    return this.GetActivePlayer().AllowVolume;
                }
                return false;
            }
        }

        public bool IsOnline
        {
            get
            {
                if (this.onlinePlayer == null)
                {
                    // TryGetValue writes null when the key is missing, so the lookup is retried on
                    // each call until a WMP control exists.
                    this.players.TryGetValue(TypePlayer.WMP, out this.onlinePlayer);
                }
                if (this.onlinePlayer == null)
                {
                    return false;
                }
                return this.onlinePlayer.IsOnline;
            }
        }

        public bool Mute
        {
            get
            {
                if (this.GetActivePlayer() != null)
                {
                    // Only WMP and VLC controls report their own mute state; any other active type
                    // falls back to the stored flag.
                    switch (this.GetActivePlayer().TypePlayer)
                    {
                        case TypePlayer.WMP:
                        case TypePlayer.VLC:
                            return this.GetActivePlayer().Mute;
                    }
                }
                return this.mute;
            }
            set
            {
                // Stored even with no active player, so the next SetActive applies it.
                this.mute = value;
                this.ApplyMute(this.mute);
            }
        }

        public string Status
        {
            get
            {
                if (this.GetActivePlayer() != null)
                {
                    return this.GetActivePlayer().Status;
                }
                return string.Empty;
            }
        }

        public int Volume
        {
            get
            {
                return this.volume;
            }
            set
            {
                this.volume = value;
                this.ApplyVolume();
            }
        }

        private void AddPlayer(TypePlayer typePlayer, Type type)
        {
            IVisibleControl player = null;
            // If CreateInstance throws, null is stored. If a later step throws, the partly set-up
            // instance is stored instead.
            try
            {
                player = (IVisibleControl) Activator.CreateInstance(type, new object[0]);
                player.Error += new ErrorEventHandler(this.OnError);
                player.Visible = false;
            }
            catch
            {
            }
            // Dictionary.Add throws on a duplicate key, so CreateControls can only run once per
            // manager.
            this.players.Add(typePlayer, player);
        }

        public void CreateControls()
        {
            this.AddPlayer(TypePlayer.WMP, typeof(AxWMPAudioControl));
            this.AddPlayer(TypePlayer.VLC, typeof(AxVLCAudioControl));
        }

        /// <summary>
        /// Returns 9 only when the active player allows pause and is playing; every other case
        /// returns 8.
        /// </summary>
        public int GetImageIndex()
        {
            if ((this.GetActivePlayer() != null) && this.GetActivePlayer().AllowPause)
            {
                if (this.GetActivePlayer().IsPlaying)
                {
                    return 9;
                }
                return 8;
            }
            return 8;
        }

        public void Play()
        {
            if (this.GetActivePlayer() != null)
            {
                this.GetActivePlayer().Play();
            }
        }

        public void Play(object pMediaObject)
        {
            MediaItem item = pMediaObject as MediaItem;
            // Non-MediaItem objects and items without a URL are ignored.
            if ((item != null) && !string.IsNullOrEmpty(item.GetUrl()))
            {
                // Stops the current control before switching, so the previous player does not keep
                // playing.
                this.Stop();
                TypePlayer typePlayer = item.GetPlayerType();
                this.SetActive(typePlayer);
                if (this.GetActivePlayer() != null)
                {
                    // A disabled item's URL is passed through StringCipher.Decrypt first; an
                    // enabled item's URL is used as is.
                    string filename = !item.GetIsEnabled() ? StringCipher.Decrypt(item.GetUrlOrEmpty()) : item.GetUrlOrEmpty();
                    this.GetActivePlayer().Play(item.Name, filename);
                }
                else if (this.IsSupported(typePlayer))
                {
                    // Reached only when no usable control exists for a WMP or VLC item; other
                    // types are silently ignored.
                    PlayerManager.ShowInstallPrompt(typePlayer);
                }
            }
        }

        public void SetActive(TypePlayer typePlayer)
        {
            // TryGetValue writes activePlayer directly. A stored null entry makes it null, and
            // ApplySettings then does nothing.
            if (this.players.TryGetValue(typePlayer, out this.activePlayer))
            {
                this.ApplySettings();
            }
            else
            {
                this.activePlayer = null;
            }
        }

        public void Stop()
        {
            if (this.GetActivePlayer() != null)
            {
                this.GetActivePlayer().Stop();
            }
        }

        private bool IsSupported(TypePlayer typePlayer)
        {
            switch (typePlayer)
            {
                case TypePlayer.WMP:
                case TypePlayer.VLC:
                    return true;
            }
            return false;
        }
        
        public void ToggleMute()
        {
            // Toggles the stored flag, not the state the active control reports.
            this.Mute = !this.mute;
        }

        /// <summary>
        /// Pushes the stored volume and mute into a newly activated control.
        /// </summary>
        private void ApplySettings()
        {
            this.ApplyVolume();
            this.ApplyMute(this.mute);
        }

        private void ApplyMute(bool value)
        {
            if (this.GetActivePlayer() != null)
            {
                this.GetActivePlayer().Mute = value;
            }
        }

        private void ApplyVolume()
        {
            if (this.GetActivePlayer() != null)
            {
                this.GetActivePlayer().Volume = this.Volume;
            }
        }

        /// <summary>
        /// Disposes every created control; the dictionary itself is left as is.
        /// </summary>
        public void Dispose()
        {
            foreach (KeyValuePair<TypePlayer, IVisibleControl> pair in this.players)
            {
                if (pair.Value != null)
                {
                    pair.Value.Dispose();
                }
            }
        }

        /// <summary>
        /// Passes the localization callback to each control that was created.
        /// </summary>
        public void ChangeUI(GetStringDelegate GetString)
        {
            foreach (KeyValuePair<TypePlayer, IVisibleControl> pair in this.players)
            {
                if (pair.Value != null)
                {
                    IVisibleControl player = pair.Value;
                    player.ChangeUI(GetString);
                }
            }
        }
    }
}
