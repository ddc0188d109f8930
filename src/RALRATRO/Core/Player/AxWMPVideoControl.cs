using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AxWMPLib;
using WMPLib;
using RALRATRO.Core.Localize;

namespace RALRATRO.Core.Player
{
    /// <summary>
    /// Предоставляет интерфейс для управления проигрывателем.
    /// </summary>
    public class AxWMPVideoControl : UserControl, IVisibleControl, IPlayerControl, ILocalizable
    {
        private IContainer components;
        private AxWindowsMediaPlayer vWindowsMediaPlayer;

        #region Methods

        /// <summary>
        /// Предоставляет интерфейс для управления проигрывателем.
        /// </summary>
        public AxWMPVideoControl()
        {
            InitializeComponent();

            // With uiMode "none" the player draws no built-in buttons, so the host supplies the
            // controls and shows errors through the Error event.
            vWindowsMediaPlayer.uiMode = @"none";
            // Turns off the player's own right-click menu, so playback can only be driven through
            // this control's members.
            vWindowsMediaPlayer.enableContextMenu = false;
            // Media errors raised by the player are turned into the Error event through
            // MediaError; this control shows no dialog of its own.
            vWindowsMediaPlayer.MediaError += WindowsMediaPlayerOnMediaError;
        }

        /// <summary>
        /// Освобождает все используемые ресурсы.
        /// </summary>
        /// <param name="disposing"> Значение true, если управляемый ресурс следует удалить; в противном случае — false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only components is disposed here; the player control is in Controls and is released
            // by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AxWMPVideoControl));

            vWindowsMediaPlayer = new AxWindowsMediaPlayer();
            (vWindowsMediaPlayer as ISupportInitialize).BeginInit();
            SuspendLayout();
            // 
            // vWindowsMediaPlayer
            // 
            vWindowsMediaPlayer.Dock = DockStyle.Fill;
            vWindowsMediaPlayer.Enabled = true;
            vWindowsMediaPlayer.Location = new Point(0, 0);
            vWindowsMediaPlayer.Name = "vWindowsMediaPlayer";
            vWindowsMediaPlayer.OcxState = resources.GetObject("vWindowsMediaPlayer.OcxState") as AxHost.State;
            vWindowsMediaPlayer.Size = new Size(150, 150);
            vWindowsMediaPlayer.TabIndex = 0;
            // 
            // AxWMPVideoControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(vWindowsMediaPlayer);
            Name = "AxWMPVideoControl";
            (vWindowsMediaPlayer as ISupportInitialize).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Each call reads Ctlcontrols again from the ActiveX host, so no reference outlives the
        /// player.
        /// </summary>
        private IWMPControls GetControls()
        {
            return vWindowsMediaPlayer.Ctlcontrols;
        }

        /// <summary>
        /// The name is a command name such as "Play", "Pause" or "Stop", and its result depends on
        /// the current media and play state.
        /// </summary>
        private bool IsAvailable(string name)
        {
            return GetControls().get_isAvailable(name);
        }

        private IWMPSettings GetSettings()
        {
            return vWindowsMediaPlayer.settings;
        }

        private WMPPlayState GetPlayState()
        {
            return vWindowsMediaPlayer.playState;
        }

        /// <summary>
        /// Воспроизводит или приостанавливает мультимедиа.
        /// </summary>
        public void Play()
        {
            // The same call toggles: while playing it pauses, otherwise it starts or resumes. A
            // COMException is raised as Error rather than thrown.
            try
            {
                if (IsPlaying)
                {
                    GetControls().pause();
                }
                else
                {
                    GetControls().play();
                }
            }
            catch (COMException exc)
            {
                OnCOMException(exc);
            }
        }

        /// <summary>
        /// Воспроизводит заданный файл.
        /// </summary>
        /// <param name="name">Название файла.</param>
        /// <param name="url">Путь к файлу.</param>
        public void Play(string name, string url)
        {
            try
            {
                // Setting URL is the only step; the player starts on its own once the URL is set.
                // The name argument is not used.
                vWindowsMediaPlayer.URL = url;
            }
            catch (COMException exc)
            {
                OnCOMException(exc);
            }
        }

        /// <summary>
        /// Останавливает воспроизведение.
        /// </summary>
        public void Stop()
        {
            try
            {
                GetControls().stop();
            }
            catch (COMException exc)
            {
                OnCOMException(exc);
            }
        }

        /// <summary>
        /// The event argument carries the failed media object; the code is formatted in MediaError.
        /// </summary>
        private void WindowsMediaPlayerOnMediaError(object sender, _WMPOCXEvents_MediaErrorEvent e)
        {
            MediaError(e.pMediaObject);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Возвращает или задает полноэкранный режим воспроизведения мульмедиа.
        /// </summary>
        public bool FullScreen
        {
            get
            {
                return vWindowsMediaPlayer.fullScreen;
            }

            // Switching to full screen can throw a COMException, for example when nothing is
            // playing. The exception is reported through Error and the value stays unchanged.
            set
            {
                try
                {
                    vWindowsMediaPlayer.fullScreen = value;
                }
                catch (COMException exc)
                {
                    OnCOMException(exc);
                }
            }
        }

        /// <summary>
        /// Получает значение, указывающее, подключен ли компьютер к сети.
        /// </summary>
        public bool IsOnline
        {
            get
            {
                return vWindowsMediaPlayer.isOnline;
            }
        }

        /// <summary>
        /// Получает значение, указывающее состояние воспроизведения компонента Windows Media Player.
        /// </summary>
        public bool IsPlaying
        {
            get
            {
                // Only the playing state counts. Paused, stopped, buffering and transitioning all
                // give false.
                return GetPlayState() == WMPPlayState.wmppsPlaying;
            }
        }

        /// <summary>
        /// Возвращает или задает значение, указывающее, отключен ли файл мультимедиа.
        /// </summary>
        public bool Mute
        {
            get
            {
                return GetSettings().mute;
            }

            // Unlike Volume and FullScreen, a COMException here is not caught and reaches the
            // caller.
            set
            {
                IWMPSettings settings = GetSettings();
                settings.mute = value;
            }
        }

        /// <summary>
        /// Возвращает текущую информацию о состоянии воспроизведения
        /// </summary>
        public string Status
        {
            get
            {
                return vWindowsMediaPlayer.status;
            }
        }

        /// <summary>
        /// Возвращает или задает, будет ли изображение увеличено до размера окна видеоролика.
        /// </summary>
        public bool StretchToFit
        {
            get
            {
                return vWindowsMediaPlayer.stretchToFit;
            }

            set
            {
                vWindowsMediaPlayer.stretchToFit = value;
            }
        }

        /// <summary>
        /// Возвращает тип плеера.
        /// </summary>
        public TypePlayer TypePlayer
        {
            get
            {
                return TypePlayer.WMP;
            }
        }

        /// <summary>
        /// Возвращает или задает базовую громкость.
        /// </summary>
        public int Volume
        {
            // The player's volume scale is 0 to 100.
            get
            {
                return GetSettings().volume;
            }

            // Values that the player rejects raise a COMException, which is reported through Error
            // and not thrown.
            set
            {
                try
                {
                    GetSettings().volume = value;
                }
                catch (COMException exc)
                {
                    OnCOMException(exc);
                }
            }
        }

        /// <summary>
        /// Получает значение, которое показывает, можно ли перевести проигрыватель в полноэкранный режим.
        /// </summary>
        public bool AllowFullScreen
        {
            get
            {
                // Full screen is offered only while media is actually playing, matching when the
                // player accepts the switch.
                return IsPlaying;
            }
        }

        /// <summary>
        /// Получает значение, которое показывает, можно ли выключать звук. 
        /// </summary>
        public bool AllowMute
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Получает значение, которое показывает, можно ли поставить проигрыватель на паузу. 
        /// </summary>
        public bool AllowPause
        {
            get
            {
                return IsAvailable("Pause");
            }
        }

        /// <summary>
        /// Получает значение, которое показывает, можно ли запустить проигрыватель. 
        /// </summary>
        public bool AllowPlay
        {
            get
            {
                return IsAvailable("Play");
            }
        }

        /// <summary>
        /// Получает значение, которое показывает, можно ли остановить проигрыватель. 
        /// </summary>
        public bool AllowStop
        {
            get
            {
                return IsAvailable("Stop");
            }
        }

        /// <summary>
        /// Получает значение, показывающие, можно ли изменять громкость проигрывателя. 
        /// </summary>
        public bool AllowVolume
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Events

        private System.IO.ErrorEventHandler m_Error;

        /// <summary>
        /// Происходит, когда возникает ошибка.
        /// </summary>
        public event System.IO.ErrorEventHandler Error
        {
            // The accessors are synchronized on the instance, so each combine or remove is atomic.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_Error += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_Error -= value;
            }
        }

        private void OnCOMException(COMException exc)
        {
            OnError(exc);
        }

        private void OnError(Exception exc)
        {
            // Without subscribers, errors are dropped silently.
            if (m_Error != null)
            {
                m_Error(this, new System.IO.ErrorEventArgs(exc));
            }
        }

        private void MediaError(Object pMediaObject)
        {
            // The media object is assumed to implement IWMPMedia2. If it does not, imedia is null
            // and the next line throws.
            IWMPMedia2 imedia = pMediaObject as IWMPMedia2;
            IWMPErrorItem error = imedia.Error;
            // The error code is shown as 8 uppercase hex digits, for example -1072885353 becomes
            // C00D1197.
            string err = Localizer.Instance.GetString(UI.STR_ERROR) + " " + error.errorCode.ToString(@"X8") + Environment.NewLine + error.errorDescription;
            OnError(new Exception(err));
        }

        #endregion

        #region Interface members

        /// <summary>
        /// This control has no text of its own to relocalize.
        /// </summary>
        public void ChangeUI(GetStringDelegate GetString)
        {
        }

        /// <summary>
        /// The explicit implementation forwards to Control.Visible.
        /// </summary>
        bool IVisibleControl.Visible
        {
            get
            {
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }

        #endregion
    }
}
