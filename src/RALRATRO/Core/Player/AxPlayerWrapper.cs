/*
 * Adapts a Windows Media Player ActiveX control to the MediaPlayer base class. Each property reads
 * or writes the matching control member. SetURL assigns the control's URL, and the control's
 * MediaError event is forwarded to the base class. All setup happens once, in the constructor.
 */
using AxWMPLib;
using System.Runtime.CompilerServices;

namespace RALRATRO.Core.Player
{
    public sealed class AxPlayerWrapper : MediaPlayer
    {
        private AxWindowsMediaPlayer mediaPlayer;

        public AxPlayerWrapper(AxWindowsMediaPlayer player)
        {
            this.mediaPlayer = player;
            this.Initialize();
        }

        private void Initialize()
        {
            // The UI mode comes from a resource string, and the right-click menu is turned off.
            this.mediaPlayer.uiMode = StringResources.GetString(-853272439);
            this.mediaPlayer.enableContextMenu = false;
            // Without this subscription, the control's media errors would never reach the base
            // class.
            this.mediaPlayer.MediaError += new _WMPOCXEvents_MediaErrorEventHandler(this.OnMediaError);
        }

        protected override WMPLib.IWMPControls Controls
        {
            get
            {
                return this.mediaPlayer.Ctlcontrols;
            }
        }

        public override bool IsOnline
        {
            get
            {
                return this.mediaPlayer.isOnline;
            }
        }

        public override bool FullScreen
        {
            get
            {
                return this.mediaPlayer.fullScreen;
            }
            set
            {
                this.mediaPlayer.fullScreen = value;
            }
        }

        public override WMPLib.WMPPlayState PlayState
        {
            get
            {
                return this.mediaPlayer.playState;
            }
        }

        public override WMPLib.IWMPSettings Settings
        {
            get
            {
                return this.mediaPlayer.settings;
            }
        }

        public override string Status
        {
            get
            {
                return this.mediaPlayer.status;
            }
        }

        public override bool StretchToFit
        {
            get
            {
                return this.mediaPlayer.stretchToFit;
            }
            set
            {
                this.mediaPlayer.stretchToFit = value;
            }
        }

        private void OnMediaError(object sender, _WMPOCXEvents_MediaErrorEvent e)
        {
            base.MediaError(e.pMediaObject);
        }

        /// <summary>
        /// Asks the control whether the named control action is available in its current state.
        /// </summary>
        protected override bool IsAvailable(string name)
        {
            return this.mediaPlayer.Ctlcontrols.isAvailable[name];
        }

        /// <summary>
        /// Assigning URL is how the control is given a new media source.
        /// </summary>
        protected override void SetURL(string url)
        {
            this.mediaPlayer.URL = url;
        }
    }
}
