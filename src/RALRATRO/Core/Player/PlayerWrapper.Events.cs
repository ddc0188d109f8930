namespace RALRATRO.Core.Player
{
    public sealed partial class PlayerWrapper
    {
        /// <summary>
        /// Routes the player's media errors into the base class, which shows them.
        /// </summary>
        private void SubscribeEvents()
        {
            m_Player.MediaError += new System.Action<object>(MediaError);
        }
    }
}
