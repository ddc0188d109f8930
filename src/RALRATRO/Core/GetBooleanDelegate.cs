/*
 * Callback with no arguments that returns a bool.
 */
namespace RALRATRO.Core
{
	public delegate bool GetBooleanDelegate();
}
