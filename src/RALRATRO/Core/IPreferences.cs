/*
 * Preferences window contract: title, handle state, and showing it with an owner.
 */
using System.Windows.Forms;

namespace RALRATRO.Core
{
	public interface IPreferences
	{
		bool IsHandleCreated
		{
			get;
		}

		string Text
		{
			get;
			set;
		}

		void Show(IWin32Window owner);
	}
}
