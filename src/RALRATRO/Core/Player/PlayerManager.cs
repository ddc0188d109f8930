/*
 * Gives player managers a shared error event and a static prompt offering to open a download page
 * for a missing player. Derived classes raise the event through OnError, which hands the sender
 * and arguments straight to the subscribers. ShowInstallPrompt needs no instance: it maps the
 * player type to a localized name and a page address, then asks the user.
 */
using System;
using System.Windows.Forms;
using RALRATRO.Core.Localize;

namespace RALRATRO.Core.Player
{
    /// <summary>
    /// Отвечает за запуск и вывод ошибок проигрывателей.
    /// </summary>
    public abstract class PlayerManager
    {
        /// <summary>
        /// Holds the combined subscriber delegate; it is null while nobody is subscribed.
        /// </summary>
        private System.IO.ErrorEventHandler m_Error;

        /// <summary>
        /// Происходит, когда возникает ошибка.
        /// </summary>
        public event System.IO.ErrorEventHandler Error
        {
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

        /// <summary>
        /// Вызывает ошибку. 
        /// </summary>
        /// <param name="sender">Источник ошибки.</param>
        /// <param name="e">Сообщение.</param>
        protected void OnError(object sender, System.IO.ErrorEventArgs e)
        {
            // With no subscribers the error is dropped without any message.
            if (m_Error != null)
            {
                m_Error(sender, e);
            }
        }

        /// <summary>
        /// For a TypePlayer outside the three cases the name falls back to the enum's ToString and
        /// the address stays null, and that null is what reaches UrlHelper.OpenUrl on a Yes answer.
        /// </summary>
        internal static void ShowInstallPrompt(TypePlayer typePlayer)
        {
            string typePlayerName = typePlayer.ToString();
            string uriAdress = null;

            switch (typePlayer)
            {
                case TypePlayer.WMP:
                    typePlayerName = Localizer.Instance.GetString(UI.STR_WMP);
                    uriAdress = "http://windows.microsoft.com/ru-ru/windows7/products/features/windows-media-player/";
                    break;
                case TypePlayer.VLC:
                    typePlayerName = Localizer.Instance.GetString(UI.STR_VLC);
                    uriAdress = "http://www.videolan.org/";
                    break;
                case TypePlayer.Shockwave:
                    typePlayerName = Localizer.Instance.GetString(UI.STR_SHOCKWAVE);
                    uriAdress = "http://get.adobe.com/ru/flashplayer/";
                    break;
            }

            // Only a Yes answer opens the page.
            if (MessageBox.Show(Localizer.Instance.Format(UI.STR_NEED_INSTALL, typePlayerName), Localizer.Instance.GetString(UI.STR_QUESTION), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                UrlHelper.OpenUrl(uriAdress);
            }
        }
    }
}
