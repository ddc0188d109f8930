/*
 * Callback with no arguments that yields a WinForms ComboBox.
 */
using System.Windows.Forms;

namespace RALRATRO.Core
{
	public delegate System.Windows.Forms.ComboBox GetComboBoxDelegate();
}
