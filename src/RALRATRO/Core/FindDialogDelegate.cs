/*
 * Find-dialog callback for a player mode: hands back begin, end and add callbacks by ref, plus an
 * out object.
 */
using System;
using System.Windows.Forms;

namespace RALRATRO.Core
{
	public delegate bool FindDialogDelegate(PlayerMode mode, EventHandler handler, ref MethodInvoker beginFind, ref MethodInvoker endFind, ref AddDelegate add, out object obj);
}
