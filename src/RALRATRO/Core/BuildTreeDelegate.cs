/*
 * Callback that fills a TreeView from an untyped list of items.
 */
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace RALRATRO.Core
{
	public delegate void BuildTreeDelegate(TreeView tree, IEnumerable list);
}
