/*
 * Wraps a list of tree list nodes. The public surface is a read-only count, an indexer and
 * non-generic enumeration, while adding, removing, sorting and querying stay internal to the
 * assembly and to subclasses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.Data.Async;
using DevExpress.Utils.Drawing;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.Rendering;
using DevExpress.Web.Resources;

namespace DevExpress.Web.ASPxTreeList {
	public class TreeListNodeCollection : IEnumerable {
		#region fields
		List<TreeListNode> innerList;
		#endregion
		internal TreeListNodeCollection() {
			this.innerList = new List<TreeListNode>();
		}
		#region public properties
		[Description("Gets the number of nodes within the collection.")]
		public int Count { get { return InnerList.Count; } }
		/// <summary>
		/// An index outside 0..Count-1 throws ArgumentOutOfRangeException from the inner list.
		/// </summary>
		[Description("Provides indexed access to nodes within the collection."),
		System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods")  
]
		public TreeListNode this[int index] { get { return InnerList[index]; } }
		#endregion
		#region protected properties
		protected List<TreeListNode> InnerList { get { return innerList; } }
		#endregion
		#region protected methods
		protected internal void Clear() {
			InnerList.Clear();
		}
		protected internal void Add(TreeListNode node) {
			InnerList.Add(node);
		}
		/// <summary>
		/// Only the first occurrence is removed; a node that is not in the list is ignored.
		/// </summary>
		protected internal void Remove(TreeListNode node) {
			InnerList.Remove(node);
		}
		protected internal void Sort(IComparer<TreeListNode> comparer) {
			InnerList.Sort(comparer);
		}
		protected internal int IndexOf(TreeListNode node) {
			return InnerList.IndexOf(node);
		}
		/// <summary>
		/// Evaluated lazily, so the predicate runs only when the result is enumerated and sees the
		/// list as it is then.
		/// </summary>
		protected internal IEnumerable<TreeListNode> Where(Func<TreeListNode, bool> predicate) {
			return InnerList.Where(predicate);
		}
		/// <summary>
		/// Returns the inner list itself, not a copy, so later changes show up through it.
		/// </summary>
		protected internal IEnumerable<TreeListNode> AsList() {
			return InnerList;
		}
		#endregion
		#region IEnumerable Members
		IEnumerator IEnumerable.GetEnumerator() {
			return InnerList.GetEnumerator();
		}
		#endregion
	}
}
