/*
 * A read-only list of forms. Adding, removing, searching and indexing all lock one static object,
 * so every instance shares a single lock.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace RALRATRO.Core
{
	public class FormCollection : ReadOnlyCollectionBase
	{
		internal static object syncRoot = new object();

		internal void AddForm(Form item)
		{
			lock (FormCollection.syncRoot)
			{
				InnerList.Add(item);
			}
		}

		internal bool ContainsForm(Form item)
		{
			bool contains;
			lock (FormCollection.syncRoot)
			{
				contains = InnerList.Contains(item);
			}
			return contains;
		}

		internal void RemoveForm(Form item)
		{
			lock (FormCollection.syncRoot)
			{
				InnerList.Remove(item);
			}
		}

		public virtual Form this[int index] {
			get {
				Form form;
				lock (FormCollection.syncRoot)
				{
					// An index outside the list throws from InnerList.
					form = (Form)InnerList[index];
				}
				return form;
			}
		}
	}
}
