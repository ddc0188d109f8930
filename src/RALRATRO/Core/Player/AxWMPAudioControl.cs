using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AxWMPLib;
using WMPLib;

namespace RALRATRO.Core.Player
{
    /// <summary>
    /// Classe responsável por habilitar o Player a executar áudios do tipo ASX.
    /// </summary>
    /// <remarks>Dependência: Windows Media Player.</remarks>
    public class AxWMPAudioControl : UserControl, IVisibleControl, ILocalizable
    {
        private event System.IO.ErrorEventHandler _Error;
        private string mediaName;
        private bool isPlaylist;
        private IContainer components;
        private AxWindowsMediaPlayer wmp;

        /// <summary>
        /// Construtor.
        /// </summary>
        public AxWMPAudioControl()
        {
            InitializeComponent();
            // The player runs hidden and at zero size because it only plays audio. Its UI mode is
            // set after InitializeComponent has created it.
            wmp.uiMode = UIMode.Windows;
            wmp.Visible = false;
            wmp.Size = new Size(0, 0);
            // Media errors reported by the player are passed on through this control's Error
            // event.
            wmp.MediaError += wmp_MediaError;
        }

        #region IVisibleControl

        /// <summary>
        /// Notifica erros.
        /// </summary>
        public event System.IO.ErrorEventHandler Error
        {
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
        /// Indica se o áudio pode ser silenciado.
        /// </summary>
        public bool AllowMute { get { return true; } }

        /// <summary>
        /// Indica se a mídia pode ser pausada.
        /// </summary>
        public bool AllowPause { get { return AllowAction(AllowActions.Pause); } }

        /// <summary>
        /// Indica se a mídia pode ser iniciada.
        /// </summary>
        public bool AllowPlay { get { return AllowAction(AllowActions.Play); } }

        /// <summary>
        /// Indica se a mídia pode ser parada.
        /// </summary>
        public bool AllowStop { get { return AllowAction(AllowActions.Stop); } }

        /// <summary>
        /// Indica se o volume pode ser alterado.
        /// </summary>
        public bool AllowVolume { get { return true; } }

        private IWMPControls Control { get { return wmp.Ctlcontrols; } }

        /// <summary>
        /// Indica se a mídia é online.
        /// </summary>
        public bool IsOnline { get { return wmp.isOnline; } }

        /// <summary>
        /// Indica se está executando.
        /// </summary>
        public bool IsPlaying { get { return PlayState == WMPPlayState.wmppsPlaying; } }

        /// <summary>
        /// Estado de Mute.
        /// </summary>
        public bool Mute
        {
            // Mute does not catch COM errors, so they reach the caller, unlike Volume's setter.
            get { return Settings.mute; }
            set { Settings.mute = value; }
        }

        private WMPPlayState PlayState { get { return wmp.playState; } }
        private IWMPSettings Settings { get { return wmp.settings; } }

        /// <summary>
        /// Informa o estado da reprodução.
        /// </summary>
        public string Status { get { return GetStatus(); } }

        /// <summary>
        /// Tipo de player utilizado.
        /// </summary>
        public TypePlayer TypePlayer { get { return TypePlayer.WMP; } }

        /// <summary>
        /// Volume de áudio.
        /// </summary>
        public int Volume
        {
            get { return Settings.volume; }
            set
            {
                try
                {
                    Settings.volume = value;
                }
                catch (System.Runtime.InteropServices.COMException x)
                {
                    OnError(x);
                }
            }
        }

        private void wmp_MediaError(object sender, _WMPOCXEvents_MediaErrorEvent e)
        {
            OnError(e.pMediaObject);
        }

        private string GetStatus()
        {
            // The text between the first two double quotes in the player's status is replaced with
            // the name from Play(name, url). This happens only while a playlist is playing. For
            // example, 'Playing "x.asx"' with the name "Song" becomes 'Playing "Song"'.
            if (PlayState == WMPPlayState.wmppsPlaying && isPlaylist)
            {
                var status = wmp.status;
                if (status != null)
                {
                    int startIndexRemove = status.IndexOf('"', 0);

                    // A quote at position 0, or a missing second quote, leaves the status
                    // unchanged.
                    if (startIndexRemove > 0)
                    {
                        int endIndex = status.IndexOf('"', startIndexRemove + 1);

                        if (endIndex > 0)
                        {
                            return status.Substring(0, startIndexRemove + 1) + mediaName + status.Substring(endIndex);
                        }
                    }
                }
            }

            return wmp.status;
        }

        private bool AllowAction(string action)
        {
            // Availability comes straight from the player's isAvailable, using the action string.
            return Control.get_isAvailable(action);
        }

        private void OnError(System.Runtime.InteropServices.COMException e)
        {
            OnError((Exception)e);
        }

        private void OnError(Exception e)
        {
            if (_Error != null)
                _Error(this, new System.IO.ErrorEventArgs(e));
        }

        private void OnError(object eventSender)
        {
            var item = eventSender as IWMPMedia2;
            var eventItem = item.Error;
            // The error code is shown in hexadecimal, for example 255 becomes "Error FF: ...".
            var error = "Error " + eventItem.errorCode.ToString("X") + ": " + eventItem.errorDescription;

            OnError(new Exception(error));
        }

        /// <summary>
        /// Inicia a reprodução.
        /// </summary>
        public void Play()
        {
            try
            {
                // Play toggles: while playing it pauses, otherwise it resumes or starts.
                if (IsPlaying)
                    Control.pause();
                else
                    Control.play();
            }
            catch (System.Runtime.InteropServices.COMException x)
            {
                OnError(x);
            }
        }

        /// <summary>
        /// Inicia a reprodução de um arquivo.
        /// </summary>
        /// <param name="name">Nome do arquivo.</param>
        /// <param name="url">URL do arquivo.</param>
        public void Play(string name, string url)
        {
            try
            {
                this.mediaName = name;
                // The test is a case-sensitive substring match anywhere in the URL, so query
                // strings can match too.
                this.isPlaylist = url.Contains(".asx") || url.Contains(".tmp");
                wmp.URL = url;
            }
            catch (System.Runtime.InteropServices.COMException x)
            {
                OnError(x);
            }
        }

        /// <summary>
        /// Para a reprodução.
        /// </summary>
        public void Stop()
        {
            try
            {
                // Unlike the VLC control, stop is sent without first checking whether stopping is
                // available.
                Control.stop();
            }
            catch (System.Runtime.InteropServices.COMException x)
            {
                OnError(x);
            }
        }

        #endregion

        /// <summary>
        /// Altera as configurações das strings utilizadas na exibição da interface.
        /// </summary>
        /// <param name="GetString">Delegate para retornar as strings correspondentes ao idioma desejado.</param>
        public void ChangeUI(GetStringDelegate GetString) { }

        bool IVisibleControl.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(AxWMPAudioControl));
            this.wmp = new AxWMPLib.AxWindowsMediaPlayer();
            ((System.ComponentModel.ISupportInitialize)(this.wmp)).BeginInit();
            this.SuspendLayout();
            // 
            // wmp
            // 
            this.wmp.Dock = System.Windows.Forms.DockStyle.None;
            this.wmp.Enabled = true;
            this.wmp.Location = new System.Drawing.Point(0, 0);
            this.wmp.Name = "wmp";
            this.wmp.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wmp.OcxState")));
            this.wmp.Size = new System.Drawing.Size(0, 0);
            this.wmp.TabIndex = 0;
            // 
            // AxWMPAudioControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wmp);
            this.Name = "AxWMPAudioControl";
            ((System.ComponentModel.ISupportInitialize)(this.wmp)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
