/*
 * Prompts for a value passed by ref; an input handler sees typed values; returns bool.
 */
namespace RALRATRO.Core
{
	public delegate bool InputDelegate(string caption, string description, ref string value, ValueInputEventHandler input);
}
