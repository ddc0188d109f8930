/*
 * Picks a group from a tree filled by buildTree, giving its Guid out.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RALRATRO.Core
{
	public delegate bool SelectGroupDelegate(string caption, BuildTreeDelegate buildTree, IEnumerable list, out Guid group);
}
