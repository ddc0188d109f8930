/*
 * Adapts a Windows Media Player COM object to MediaPlayer by forwarding each abstract member to
 * the matching player property. The base class's play, pause, stop, mute and error handling
 * therefore act on this object. The constructor stores the player before calling SubscribeEvents,
 * so the field is already set when that call runs.
 */
using System.Windows.Forms;
using WMPLib;
using RALRATRO.Core.Localize;
using RALRATRO.Core.Playlist;

namespace RALRATRO.Core.Player
{
    /// <summary>
    /// Предоставляет интерфейс обращения к плееру Windows Media Player.
    /// </summary>
    public sealed partial class PlayerWrapper : MediaPlayer
    {
        /// <summary>
        /// Set only in the constructor.
        /// </summary>
        private WindowsMediaPlayer m_Player;

        /// <summary>
        /// Предоставляет интерфейс обращения к плееру Windows Media Player.
        /// </summary>
        public PlayerWrapper(WindowsMediaPlayer player)
        {
            m_Player = player;
            SubscribeEvents();
        }

        protected override IWMPControls Controls
        {
            get
            {
                return m_Player.controls;
            }
        }

        public override bool IsOnline
        {
            get
            {
                return m_Player.isOnline;
            }
        }

        public override bool FullScreen
        {
            get
            {
                return m_Player.fullScreen;
            }
            set
            {
                // A COMException thrown here is caught by MediaPlayer.SwitchFullScreen.
                m_Player.fullScreen = value;
            }
        }

        public override WMPPlayState PlayState
        {
            get
            {
                // MediaPlayer.Play pauses when this is wmppsPlaying and plays in any other state,
                // and GetImageIndex returns 9 only when playing with Pause available, otherwise 8.
                return m_Player.playState;
            }
        }

        public override IWMPSettings Settings
        {
            get
            {
                return m_Player.settings;
            }
        }

        public override string Status
        {
            get
            {
                return m_Player.status;
            }
        }

        public override bool StretchToFit
        {
            get
            {
                return m_Player.stretchToFit;
            }
            set
            {
                m_Player.stretchToFit = value;
            }
        }

        /// <summary>
        /// The base class passes "Play", "Pause" or "Stop" here from its Allow properties.
        /// </summary>
        protected override bool IsAvailable(string name)
        {
            return m_Player.controls.get_isAvailable(name);
        }

        /// <summary>
        /// MediaPlayer.Play(object) calls this only for a non-empty URL and catches any
        /// COMException thrown.
        /// </summary>
        protected override void SetURL(string url)
        {
            m_Player.URL = url;
        }
    }
}
