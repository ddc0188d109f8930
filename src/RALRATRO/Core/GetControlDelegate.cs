/*
 * Callback with no arguments that yields a WinForms Control.
 */
using System.Windows.Forms;

namespace RALRATRO.Core
{
	public delegate System.Windows.Forms.Control GetControlDelegate();
}
