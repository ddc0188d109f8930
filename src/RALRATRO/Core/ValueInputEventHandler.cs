/*
 * Callback receiving a typed value and args whose Handled flag it can set.
 */
namespace RALRATRO.Core
{
	public delegate void ValueInputEventHandler(string value, ValueInputEventArgs e);
}
