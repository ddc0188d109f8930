/*
 * Like ValueInputEventHandler but receives two typed values.
 */
namespace RALRATRO.Core
{
	public delegate void ValueInputEventHandler2(string value1, string value2, ValueInputEventArgs e);
}
