/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace RALRATRO.Core
{
    public class Placeholder
    {
        public Placeholder()
        {
        }
    }
}
