/*
 * An option group with no members of its own. The second constructor attaches an owner so that
 * Modified is passed up to it.
 */
namespace RALRATRO.Core.Options
{
    public class OptionsAudio : Options
    {
        public OptionsAudio()
        {
        }

        public OptionsAudio(Preferences owner) : this()
        {
            this.Owner = owner;
        }
    }
}
