/*
 * Orders tree nodes by their text, ignoring case under invariant culture rules; both arguments
 * must be TreeNodes.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace RALRATRO.Core.Playlist
{
	public sealed class StringSorter : IComparer
	{
		public static readonly StringSorter Default = new StringSorter();
		public int Compare(object x, object y)
		{
			TreeNode nodeX = (TreeNode)x;
			TreeNode nodeY = (TreeNode)y;
			return string.Compare(nodeX.Text, nodeY.Text, StringComparison.InvariantCultureIgnoreCase);
		}
	}
}
