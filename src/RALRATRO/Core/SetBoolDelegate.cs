/*
 * Callback that receives a single bool value to apply.
 */
namespace RALRATRO.Core
{
	public delegate void SetBoolDelegate(bool b);
}
