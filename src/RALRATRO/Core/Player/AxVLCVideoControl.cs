/*
 * Wraps a VLC ActiveX plugin in a WinForms user control so the player layer can drive VLC through
 * IPlayerControl. Every query goes through typed views of the plugin's input, audio, video and
 * playlist objects. The derived PlayerState is IDLE whenever the playlist is empty, and it feeds
 * the Allow* flags, IsPlaying and the localized Status text. Play(name, url) adds a playlist item
 * and plays it, and COM failures are raised through the Error event instead of being thrown.
 * ChangeUI must run before Status is read, otherwise the state texts are null.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace RALRATRO.Core.Player
{
    /// <summary>
    /// Classe reponsável por proporcionar o controle de vídeos VLC.
    /// </summary>
    public class AxVLCVideoControl : UserControl, IVisibleControl, IPlayerControl, ILocalizable
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created and docked to fill the control in InitializeComponent; every playback, volume
        /// and state call goes through it.
        /// </summary>
        private AxAXVLC.AxVLCPlugin2 mediaplayer;

        /// <summary>
        /// Backing delegate for the Error event; OnError checks it for null before invoking, so
        /// errors with no subscriber are dropped.
        /// </summary>
        private event System.IO.ErrorEventHandler _Error;
        /// <summary>
        /// Set by Play(name, url) and appended to the PLAYING status text.
        /// </summary>
        private string mediaName;
        /// <summary>
        /// These state texts stay null until ChangeUI assigns them, and GetStatus returns them
        /// unchanged.
        /// </summary>
        private string txtBuffering;
        private string txtEnded;
        private string txtError;
        private string txtOpening;
        private string txtPaused;
        private string txtPlaying;
        private string txtStopping;

        /// <summary>
        /// Read only when Play(name, url) adds an item, so changing StretchToFit does not affect
        /// the item already playing.
        /// </summary>
        private bool sizeToFit;

        /// <summary>
        /// Contrutor.
        /// </summary>
        public AxVLCVideoControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set the default value for all UI strings.
        /// </summary>
        /// <param name="GetString">Gets a string.</param>
        public void ChangeUI(GetStringDelegate GetString)
        {
            // Each playback state gets its text from the supplied delegate; IDLE has no text
            // because GetStatus returns an empty string for it.
            txtBuffering = GetString(Localize.UI.STR_BUFFERING);
            txtEnded = GetString(Localize.UI.STR_ENDED);
            txtError = GetString(Localize.UI.STR_ERROR);
            txtOpening = GetString(Localize.UI.STR_OPENING);
            txtPaused = GetString(Localize.UI.STR_PAUSED);
            txtPlaying = GetString(Localize.UI.STR_PLAYING);
            txtStopping = GetString(Localize.UI.STR_STOPPING);
        }

        /// <summary>
        /// The `as` casts give null when the plugin object does not expose the requested interface.
        /// </summary>
        private AXVLC.IVLCInput Input { get { return mediaplayer.input as AXVLC.IVLCInput; } }
        private AXVLC.IVLCAudio Audio { get { return mediaplayer.audio as AXVLC.IVLCAudio; } }
        private AXVLC.IVLCVideo Video { get { return mediaplayer.video as AXVLC.IVLCVideo; } }
        private AXVLC.IVLCPlaylist Playlist { get { return mediaplayer.playlist as AXVLC.IVLCPlaylist; } }

        #region IPlayerControl

        /// <summary>
        /// Eventos de erro.
        /// </summary>
        public event System.IO.ErrorEventHandler Error
        {
            // Synchronized locks the instance, so concurrent subscribe and unsubscribe calls
            // cannot overwrite each other's combined delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _Error = (System.IO.ErrorEventHandler)System.Delegate.Combine(_Error, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _Error = (System.IO.ErrorEventHandler)System.Delegate.Remove(_Error, value);
            }
        }

        /// <summary>
        /// Indica se permite a modo de tela cheia.
        /// </summary>
        public bool AllowFullScreen
        {
            get
            {
                // hasVout is queried only while an item is loaded and buffering, playing or
                // paused; for example, a paused audio-only item gives false, and an empty playlist
                // gives false without touching Input.
                if (ItemCount > 0 && (PlayerState == PlaybackState.BUFFERING
                    || PlayerState == PlaybackState.PLAYING
                    || PlayerState == PlaybackState.PAUSED))
                    return Input.hasVout;

                return false;
            }
        }

        /// <summary>
        /// Indica se permite silenciar o áudio.
        /// </summary>
        public bool AllowMute { get { return true; } }

        /// <summary>
        /// Indica se permite pausar.
        /// </summary>
        public bool AllowPause { get { return AllowAction(AllowActions.Pause); } }

        /// <summary>
        /// Indica se permite reproduzir.
        /// </summary>
        public bool AllowPlay { get { return AllowAction(AllowActions.Play); } }

        /// <summary>
        /// Indica se permite parar.
        /// </summary>
        public bool AllowStop { get { return AllowAction(AllowActions.Stop); } }

        /// <summary>
        /// Indica se permite alterar o volume.
        /// </summary>
        public bool AllowVolume { get { return true; } }

        /// <summary>
        /// An InvalidCastException counts as zero items, so a plugin that fails the cast looks IDLE
        /// to PlayerState, AllowFullScreen and GetStatus.
        /// </summary>
        private int ItemCount
        {
            get
            {
                int result;
                try
                {
                    result = Playlist.items.count;
                }
                catch (InvalidCastException)
                {
                    result = 0;
                }
                return result;
            }
        }

        /// <summary>
        /// Modo de tela cheia.
        /// </summary>
        public bool FullScreen
        {
            get
            {
                bool result;
                try
                {
                    // Any failure reading the flag is reported as not full screen.
                    result = Video.fullscreen;
                }
                catch
                {
                    result = false;
                }
                return result;
            }
            set
            {
                try
                {
                    // A COM failure here is raised through Error instead of propagating to the
                    // caller.
                    Video.fullscreen = value;
                }
                catch (System.Runtime.InteropServices.COMException x)
                {
                    OnError(x);
                }
            }
        }

        /// <summary>
        /// Indica se a mídia está online.
        /// </summary>
        public bool IsOnline
        {
            // Always false for VLC content.
            get { return false; }
        }

        /// <summary>
        /// Indica se a mídia está sendo reproduzida.
        /// </summary>
        public bool IsPlaying
        {
            get { return PlayerState == PlaybackState.PLAYING; }
        }

        /// <summary>
        /// Re-evaluated on every access; the raw input state is cast directly, so a value with no
        /// named member reaches the default branch of GetStatus.
        /// </summary>
        private PlaybackState PlayerState
        {
            get
            {
                if (ItemCount > 0)
                    return (PlaybackState)Input.state;
                return PlaybackState.IDLE;
            }
        }

        /// <summary>
        /// Estado de Mute.
        /// </summary>
        public bool Mute
        {
            get
            {
                bool result;
                try
                {
                    // A COM failure reads as not muted, and the setter below ignores COM failures
                    // without raising Error.
                    result = Audio.mute;
                }
                catch (System.Runtime.InteropServices.COMException)
                {
                    result = false;
                }
                return result;
            }
            set
            {
                try
                {
                    Audio.mute = value;
                }
                catch (System.Runtime.InteropServices.COMException) { }
            }
        }

        /// <summary>
        /// Obtém o status do vídeo.
        /// </summary>
        public string Status { get { return GetStatus(); } }

        /// <summary>
        /// Determina se a imagem será esticada.
        /// </summary>
        public bool StretchToFit
        {
            get { return sizeToFit; }
            set { sizeToFit = value; }
        }

        /// <summary>
        /// Tipo de player utilizado.
        /// </summary>
        public TypePlayer TypePlayer { get { return TypePlayer.VLC; } }

        /// <summary>
        /// Volume de áudio.
        /// </summary>
        public int Volume
        {
            // Passed straight to the plugin with no exception handling, unlike Mute and
            // FullScreen.
            get { return mediaplayer.Volume; }
            set { mediaplayer.Volume = value; }
        }

        private string GetStatus()
        {
            // For example, with txtPlaying "Playing" and mediaName "Clip", the PLAYING case gives
            // "Playing Clip".
            switch (PlayerState)
            {
                case PlaybackState.IDLE:
                    return string.Empty;

                case PlaybackState.OPENING:
                    return txtOpening;

                case PlaybackState.BUFFERING:
                    return txtBuffering;

                case PlaybackState.PLAYING:
                    return string.Format("{0} {1}", txtPlaying, mediaName);

                case PlaybackState.PAUSED:
                    return txtPaused;

                case PlaybackState.STOPPING:
                    return txtStopping;

                case PlaybackState.ENDED:
                    return txtEnded;

                case PlaybackState.ERROR:
                    return txtError;

                default:
                    // An undefined state prints as its number, because PlaybackState.ToString has
                    // no name for it.
                    return PlayerState.ToString();
            }
        }

        private bool AllowAction(string action)
        {
            if (action != null)
            {
                // Pause is never allowed, so AllowPause is always false and Play() always takes
                // the Playlist.play() branch.
                if (action == AllowActions.Pause)
                    return false;

                // Play is allowed when something is loaded but not playing; for example, PAUSED,
                // ENDED and ERROR give true, while IDLE and PLAYING give false.
                if (action == AllowActions.Play)
                    return PlayerState != PlaybackState.IDLE
                        && PlayerState != PlaybackState.PLAYING;

                // Stop is allowed in every state except IDLE.
                if (action == AllowActions.Stop)
                    return PlayerState != PlaybackState.IDLE;
            }

            // A null action or an unrecognized one is refused.
            return false;
        }

        private void OnError(System.Runtime.InteropServices.COMException e)
        {
            // Widens the COM exception so that all error paths share one raising method.
            OnError((Exception)e);
        }

        private void OnError(Exception e)
        {
            if (_Error != null)
                _Error(this, new System.IO.ErrorEventArgs(e));
        }

        /// <summary>
        /// Inicia a reprodução de vídeo.
        /// </summary>
        public void Play()
        {
            try
            {
                // With AllowPause always false, the togglePause branch is never taken.
                if (AllowPause && Playlist.isPlaying)
                    Playlist.togglePause();
                else
                    Playlist.play();
            }
            catch (System.Runtime.InteropServices.COMException x)
            {
                OnError(x);
            }
            catch (InvalidCastException y)
            {
                OnError(y);
                // A cast failure is treated as an unusable plugin, and the user is shown the VLC
                // install prompt after the error is raised.
                TriggerVlcRecreate();
            }
        }

        /// <summary>
        /// Inicia a reprodução de um vídeo designado por um URL.
        /// </summary>
        /// <param name="name">Nome do vídeo.</param>
        /// <param name="url">URL do vídeo.</param>
        public void Play(string name, string url)
        {
            try
            {
                //If we're at the end of the internal list, we clear it
                //so we don't eat up memory
                if (Playlist.items.count >= 10)
                {
                    // Once the list holds 10 or more items it is emptied, so after the new add it
                    // holds a single item.
                    Playlist.items.clear();
                    // Pumps pending window messages after the clear and before the new item is
                    // added.
                    System.Windows.Forms.Application.DoEvents();
                }

                this.mediaName = name;

                // The second option depends on StretchToFit: true gives "no-overlay", false gives
                // "overlay".
                string[] options = new String[] { "input-slave=", sizeToFit ? "no-overlay" : "overlay" };
                // The id returned by add is played directly, so the new item starts even when
                // earlier items are still in the list.
                int itemId = Playlist.add(url, mediaName, options);
                Playlist.playItem(itemId);
            }
            catch (System.Runtime.InteropServices.COMException x)
            {
                OnError(x);
            }
            catch (InvalidCastException y)
            {
                OnError(y);
                TriggerVlcRecreate();
            }
        }

        private void TriggerVlcRecreate()
        {
            // Only shows the VLC install prompt; this control's plugin instance is left as it is.
            PlayerManager.ShowInstallPrompt(TypePlayer.VLC);
        }

        /// <summary>
        /// Para reprodução de vídeo.
        /// </summary>
        public void Stop()
        {
            try
            {
                // Does nothing when IDLE, so stopping an empty player never calls into the
                // playlist.
                if (AllowStop)
                    Playlist.stop();
            }
            catch (System.Runtime.InteropServices.COMException x)
            {
                OnError(x);
            }
            catch (InvalidCastException y)
            {
                // Unlike Play, a cast failure here raises Error but does not show the install
                // prompt.
                OnError(y);
            }
        }

        #endregion

        /// <summary>
        /// Explicit implementation that maps the interface's Visible onto Control.Visible.
        /// </summary>
        bool IVisibleControl.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is released only on explicit disposal and only when it has been set.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxVLCVideoControl));
            this.mediaplayer = new AxAXVLC.AxVLCPlugin2();
            ((System.ComponentModel.ISupportInitialize)(this.mediaplayer)).BeginInit();
            this.SuspendLayout();
            // 
            // mediaplayer
            // 
            this.mediaplayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mediaplayer.Enabled = true;
            this.mediaplayer.Location = new System.Drawing.Point(0, 0);
            this.mediaplayer.Name = "mediaplayer";
            this.mediaplayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mediaplayer.OcxState")));
            this.mediaplayer.Size = new System.Drawing.Size(150, 150);
            this.mediaplayer.TabIndex = 0;
            // 
            // AxVLCVideoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mediaplayer);
            this.Name = "AxVLCVideoControl";
            ((System.ComponentModel.ISupportInitialize)(this.mediaplayer)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
