using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RALRATRO.Core.Localize;
using RALRATRO.Core.Playlist;
using WMPLib;

namespace RALRATRO.Core.Player
{
    /// <summary>
    /// Предоставляет общие методы для встроенного WMP плеера и стороннего плеера.
    /// </summary>
    public abstract class MediaPlayer
    {
        /// <summary>
        /// HandleErrorDelegate returns bool. On a multicast delegate, only the last subscriber's
        /// return value decides.
        /// </summary>
        private HandleErrorDelegate m_HandleError;

        /// <summary>
        /// Возникает при ошибке воспроизведения; если обработчик вернул true, сообщение об ошибке не выводится.
        /// </summary>
        public event HandleErrorDelegate HandleError
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                m_HandleError += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                m_HandleError -= value;
            }
        }

        /// <summary>
        /// Получает значение, которое показывает, можно ли запустить плеер.
        /// </summary>
        public bool AllowPlay
        {
            get
            {
                return IsAvailable("Play");
            }
        }

        /// <summary>
        /// Получает значение, которое показывает, можно ли поставить плеер на паузу.
        /// </summary>
        public bool AllowPause
        {
            get
            {
                return IsAvailable("Pause");
            }
        }

        /// <summary>
        /// Получает значение, которое показывает, можно ли остановить плеер.
        /// </summary>
        public bool AllowStop
        {
            get
            {
                return IsAvailable("Stop");
            }
        }

        #region Get abstract member

        protected abstract IWMPControls Controls
        {
            get;
        }

        /// <summary>
        /// Получает значение, указывающее, подключен ли компьютер к сети.
        /// </summary>
        public abstract bool IsOnline
        {
            get;
        }

        /// <summary>
        /// Возвращает или задает полноэкранный режим воспроизведения мульмедиа.
        /// </summary>
        public abstract bool FullScreen
        {
            get;
            set;
        }

        /// <summary>
        /// Возвращает состояние воспроизведения компонента Windows Media Player.
        /// </summary>
        public abstract WMPPlayState PlayState
        {
            get;
        }
        
        /// <summary>
        /// Возвращает свойства видеоролика.
        /// </summary>
        public abstract IWMPSettings Settings
        {
            get;
        }

        /// <summary>
        /// Возвращает текущую информацию о состоянии воспроизведения.
        /// </summary>
        public abstract string Status
        {
            get;
        }

        /// <summary>
        /// Возвращает или задает, будет ли изображение увеличено до размера окна видеоролика.
        /// </summary>
        public abstract bool StretchToFit
        {
            get;
            set;
        }

        /// <summary>
        /// The name is a command name such as "Play", "Pause" or "Stop".
        /// </summary>
        protected abstract bool IsAvailable(string name);
        /// <summary>
        /// Setting the URL starts loading the new media; Play(object) calls it only for a non-empty
        /// URL.
        /// </summary>
        protected abstract void SetURL(string url);

        #endregion

        /// <summary>
        /// Выводит сообщение об ошибке воспроизведения мультимедиа.
        /// </summary>
        /// <param name="pMediaObject">Объект мультимедиа, вызвавший ошибку.</param>
        protected void MediaError(Object pMediaObject)
        {
            // The media object is assumed to be an IWMPMedia2; any other object leaves imedia null
            // and the next line throws.
            IWMPMedia2 imedia = pMediaObject as IWMPMedia2;
            IWMPErrorItem error = imedia.Error;
            // The error code is formatted as 8 hex digits, for example 0xC00D1197 becomes
            // "C00D1197".
            string err = Localizer.Instance.GetString(UI.STR_ERROR) + " " + error.errorCode.ToString(@"X8") + Environment.NewLine + error.errorDescription;
            ShowErrorMessageBox(err, Localizer.Instance.GetString(UI.STR_FORMAT_ERROR));
        }

        /// <summary>
        /// Получает индекс иконки в зависимости от статуса воспроизведения.
        /// </summary>
        public int GetImageIndex()
        {
            // The returned indexes refer to the host's image list. 9 is used only while playing
            // with pause available; every other state gives 8.
            if (PlayState == WMPPlayState.wmppsPlaying)
            {
                if (AllowPause)
                {
                    return 9;
                }
            }

            return 8;
        }

        /// <summary>
        /// Включает и выключает звук.
        /// </summary>
        public void Mute()
        {
            try
            {
                // This reads the current mute state and writes back its inverse, so two calls
                // restore the original state.
                Settings.mute = !Settings.mute;
            }
            catch (COMException exc)
            {
                OnCOMException(exc);
            }
        }

        /// <summary>
        /// Обрабатывает COM-исключения.
        /// </summary>
        /// <param name="comExc">Сообщение.</param>
        protected void OnCOMException(COMException comExc)
        {
            // The ErrorCode is the HRESULT as a signed int, so failures print as negative decimal
            // numbers.
            int errCode = comExc.ErrorCode;
            string s = Localizer.Instance.GetString(UI.STR_ERROR_PLAY);
            string msg;

            // STR_ERROR_PLAY takes {0} as the code and {1} as the exception message.
            msg = string.Format(s, errCode.ToString(), comExc.Message);

            ShowErrorMessageBox(msg, Localizer.Instance.GetString(UI.STR_ERROR));
        }

        private void ShowErrorMessageBox(string msg, string msgTitle)
        {
            // If a subscriber handles the error and returns true, no message box is shown.
            if (m_HandleError != null)
            {
                if (m_HandleError())
                {
                    return;
                }
            }

            MessageBox.Show(msg, msgTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand); 
        }

        /// <summary>
        /// Воспроизводит или приостанавливает мультимедиа.
        /// </summary>
        public void Play()
        {
            try
            {
                // The same call toggles: while playing it pauses, otherwise it starts or resumes.
                if (PlayState == WMPPlayState.wmppsPlaying)
                {
                    Controls.pause();
                }
                else
                {
                    Controls.play();
                }
            }
            catch (COMException exc)
            {
                OnCOMException(exc);
            }
        }

        /// <summary>
        /// Воспроизводит указанный файл мультимедиа.
        /// </summary>
        public void Play(object pMedia)
        {
            // A non-MediaItem argument throws InvalidCastException, which the catch below does not
            // handle.
            MediaItem file = (MediaItem)pMedia;

            // Only items flagged as Element are played; other entries are ignored.
            if (file.Flag != Flag.Element)
            {
                return;
            }

            // An item with a null or empty URL is skipped quietly, and the current media keeps
            // playing.
            if ((file.GetUrl() == null) || (file.GetUrl().Length == 0))
            {
                return;
            }

            try
            {
                SetURL(file.GetUrl());
            }
            catch (COMException exc)
            {
                OnCOMException(exc);
            }
        }

        /// <summary>
        /// Останавливает воспроизведение файла мультимедиа.
        /// </summary>
        public void Stop()
        {
            try
            {
                Controls.stop();
            }
            catch (COMException exc)
            {
                OnCOMException(exc);
            }
        }

        /// <summary>
        /// Переводит проигрыватель в полноэкранный режим.
        /// </summary>
        /// <param name="value">Значение true, если проигрыватель должен переключиться в полноэкранный режим; в противном случае значение false, если он режим отображения должен быть изменен на стандартное представление.</param>
        public void SwitchFullScreen(bool value)
        {
            try
            {
                FullScreen = value;
            }
            catch (COMException exc)
            {
                OnCOMException(exc);
            }
        }

        /// <summary>
        /// Задает громкость воспроизводимого звука.
        /// </summary>
        /// <param name="value">Значение громкости, которое должно находиться в диапазоне от 0 (нет звука) до 100 (громкий звук).</param>
        public void Volume(int value)
        {
            // The player's volume range is 0 to 100; a COMException is shown through
            // OnCOMException and not thrown.
            try
            {
                Settings.volume = value;
            }
            catch (COMException exc)
            {
                OnCOMException(exc);
            }
        }
    }
}
