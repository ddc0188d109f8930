/*
 * Callback that receives a single string value to apply.
 */
namespace RALRATRO.Core
{
	public delegate void SetStringDelegate(string value);
}
