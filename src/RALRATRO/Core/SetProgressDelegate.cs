/*
 * Callback that receives a progress value as an int.
 */
namespace RALRATRO.Core
{
	public delegate void SetProgressDelegate(int p);
}
