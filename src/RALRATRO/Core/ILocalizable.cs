/*
 * Types that refresh their text through a supplied resource-string lookup.
 */
namespace RALRATRO.Core
{
	public interface ILocalizable
	{
		void ChangeUI(GetStringDelegate GetString);
	}
}
