using System.Windows.Forms;

namespace RALRATRO.Core
{
	public interface IBitrateDialog
	{
		string Name
		{
			get;
			set;
		}

		/// <summary>
		/// The operator and the two bitrates come back through out parameters, and CustomDelegate
		/// takes the same three ints.
		/// </summary>
		bool ShowDialog(IWin32Window owner, CustomDelegate custom, out int op, out int first, out int second);
	}
}
