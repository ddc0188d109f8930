/*
 * Looks up a string by resource name; ILocalizable.ChangeUI receives one.
 */
namespace RALRATRO.Core
{
	public delegate string GetStringDelegate(string resName);
}
