/*
 * An options page that can be activated, reset and saved.
 */
namespace RALRATRO.Core
{
	public interface IOptionsControl
	{
		void Activate();

		void Reset();

		void Save();
	}
}
