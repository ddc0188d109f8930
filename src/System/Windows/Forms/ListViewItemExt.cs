/*
 * A ListViewItem that carries one extra object of any type, read and written through State.
 */
using System.Windows.Forms;

namespace System.Windows.Forms
{
	public class ListViewItemExt : ListViewItem
	{
		private object lp;

		public ListViewItemExt(string text): base(text)
		{
		}
		
		public object State
		{
			get
			{
				return this.lp;
			}
			set
			{
				this.lp = value;
			}
		}
	}
}
