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
		/// Three integers come back through out parameters, and CustomDelegate takes the same three
		/// ints.
		/// </summary>
		bool ShowDialog(IWin32Window owner, CustomDelegate custom, out int i0, out int i1, out int i2);
	}
}
