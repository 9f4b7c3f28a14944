/*
 * Walks the subtree below a start node in depth-first pre-order without recursion. An index stack
 * records each node's position among its siblings along the current path, so the next sibling can
 * be found after climbing back up. Predicates decide which nodes are visited, whose children are
 * entered, and which visited nodes are returned. All and Visible wrap GetNext and GetNextVisible
 * as lazy sequences that share one current node and one stack, so Reset is needed between
 * traversals. The filter subclass picks its predicates by the tree's filter mode and marks first
 * and last children as it goes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Web.ASPxTreeList.Internal;

namespace DevExpress.Web.ASPxTreeList {
	public class TreeListNodeIterator {
		#region fields
		TreeListNode startNode, currentNode;
		/// <summary>
		/// These cached sequences are iterator blocks driven by the shared state. Once one
		/// traversal ends, Current is null, so enumerating either sequence again yields nothing
		/// until Reset.
		/// </summary>
		IEnumerable<TreeListNode> allNodes;
		IEnumerable<TreeListNode> visibleNodes;
		#endregion
		#region properties
		/// <summary>
		/// Holds the sibling index of each node on the path from the start node's child down to
		/// Current; the top entry is Current's own index.
		/// </summary>
		protected Stack<int> IndexStack { get; set; }
		#endregion
		public TreeListNodeIterator(TreeListNode startNode) {
			IndexStack = new Stack<int>();
			this.startNode = currentNode = startNode;
			FillIteratorPredicates();
		}
		#region public members
		[Description("Gets the current node.")]
		public TreeListNode Current { get { return currentNode; } }
		protected TreeListNode StartNode { get { return startNode; } }
		/// <summary>
		/// Null when there is no start node; otherwise read from the start node's TreeListData on
		/// each access.
		/// </summary>
		protected TreeListFilterMode? FilterMode {
			get { return StartNode != null ? new TreeListFilterMode?(StartNode.TreeListData.FilterMode) : null; }
		}
		public void Reset() {
			currentNode = StartNode;
			allNodes = null;
			visibleNodes = null;
			IndexStack.Clear();
		}
		[Description("Traverses through all tree list nodes.")]
		public IEnumerable<TreeListNode> All {
			get {
				if(allNodes == null)
					allNodes = CreateNodeList(() => GetNext());
				return allNodes;
			}
		}
		[Description("Traverses through only visible tree list nodes.")]
		public IEnumerable<TreeListNode> Visible {
			get {
				if(visibleNodes == null)
					visibleNodes = CreateNodeList(() => GetNextVisible());
				return visibleNodes;
			}
		}
		#endregion
		#region private members
		/// <summary>
		/// Each call of action moves Current forward and returns it, so yielding Current yields
		/// that result. The sequence stops at the first null.
		/// </summary>
		IEnumerable<TreeListNode> CreateNodeList(Func<TreeListNode> action) {
			while(action() != null)
				yield return Current;
		}
		IteratingPredicates IterateAllPredicate { get; set; }
		IteratingPredicates IterateExpandedPredicate { get; set; }
		protected bool IsExpanded(TreeListNode node) {
			return node.Expanded;
		}
		protected virtual void FillIteratorPredicates() {
			IterateAllPredicate = new IteratingPredicates();
			// The Visible traversal enters children only of expanded nodes, but it visits and
			// returns every node it reaches.
			IterateExpandedPredicate = new IteratingPredicates() { NeedVisitChildren = IsExpanded };
		}
		public virtual TreeListNode GetNext() {
			return GetNextCore(IterateAllPredicate);
		}
		public virtual TreeListNode GetNextVisible() {
			return GetNextCore(IterateExpandedPredicate);
		}
		/// <summary>
		/// Example: start node A has children B and C, and B has child D. The first call returns B
		/// (index 0 pushed), the second returns D, and the third finds no sibling after D, climbs
		/// to B and returns C. The fourth climbs to A, which stops the loop, so Current becomes
		/// null and null is returned. The start node itself is never returned.
		/// </summary>
		protected virtual TreeListNode GetNextCore(IteratingPredicates p) {
			if(Current == null)
				return null;
			TreeListNode nextNode = null, firstChild = null;
			while(true) {
				nextNode = Current;
				firstChild = GetFirstChild(nextNode, p);
				// Climbing stops at the start node, so the start node's own siblings and ancestors
				// are never visited.
				while(firstChild == null && nextNode != StartNode) {
					firstChild = GetRightSibling(nextNode, p);
					if(firstChild == null)
						nextNode = nextNode.ParentNode;
				}
				UpdateCurrent(firstChild);
				// A visited node that fails NeedReturn still becomes Current, so the search goes
				// on from its subtree and the nodes after it.
				if(firstChild == null || p.NeedReturn(firstChild))
					break;
			}
			return firstChild;
		}
		protected virtual TreeListNode GetFirstChild(TreeListNode node, IteratingPredicates p) {
			// Children are entered only if the node passes both NeedVisitChildren and
			// NeedVisitNode.
			if(node.HasChildren && p.NeedVisitChildren(node) && p.NeedVisitNode(node))
				return GetFirstNodeToVisit(0, node.ChildNodes, p);
			return null;
		}
		protected virtual TreeListNode GetRightSibling(TreeListNode node, IteratingPredicates p) {
			// Pop removes the node's own index. That index is always there because
			// GetFirstNodeToVisit pushes one whenever it returns a node.
			if(IndexStack.Count > 0 && node.ParentNode != null && node != StartNode)
				return GetFirstNodeToVisit(IndexStack.Pop() + 1, node.ParentNode.ChildNodes, p);
			return null;
		}
		/// <summary>
		/// Nodes that are skipped push nothing; only the chosen node's index goes on the stack.
		/// </summary>
		TreeListNode GetFirstNodeToVisit(int startIndex, TreeListNodeCollection nodes, IteratingPredicates p) {
			for(int i = startIndex; i < nodes.Count; i++) {
				TreeListNode node = nodes[i];
				if(p.NeedVisitNode(node)) {
					IndexStack.Push(i);
					return node;
				}
			}
			return null;
		}
		TreeListNode UpdateCurrent(TreeListNode node) {
			currentNode = node;
			return node;
		}
		#endregion
		protected class IteratingPredicates {
			public IteratingPredicates() {
				// All three predicates default to true, which gives a plain full traversal.
				NeedVisitChildren = NeedVisitNode = NeedReturn = n => true;
			}
			public Predicate<TreeListNode> NeedReturn { get; set; }
			public Predicate<TreeListNode> NeedVisitNode { get; set; }
			public Predicate<TreeListNode> NeedVisitChildren { get; set; }
		}
	}
	public class TreeListFilterNodeIterator : TreeListNodeIterator {
		public TreeListFilterNodeIterator(TreeListNode startNode) : base(startNode) { }
		#region private members
		Dictionary<TreeListFilterMode, IteratingPredicates> FilteringPredicates { get; set; }
		Dictionary<TreeListFilterMode, IteratingPredicates> FilteringVisibilityPredicates { get; set; }
		protected bool IsFit(TreeListNode node) {
			return node.IsFit;
		}
		protected bool IsFitByChild(TreeListNode node) {
			return node.IsFitByChild;
		}
		protected bool IsFitOrIsFitByChild(TreeListNode node) {
			return IsFit(node) || IsFitByChild(node);
		}
		protected bool IsExpandedAndFit(TreeListNode node) {
			return IsExpanded(node) && IsFit(node);
		}
		protected bool IsExpandedAndFitOrFitByChild(TreeListNode node) {
			return IsExpanded(node) && IsFitOrIsFitByChild(node);
		}
		/// <summary>
		/// Standard visits and descends only into fitting nodes. Extended also visits nodes that
		/// fit only through a child. Smart visits every reachable node and descends where a node
		/// fits or fits by a child, but it returns only fitting nodes. The visibility variants also
		/// require a node to be expanded before entering its children.
		/// </summary>
		protected override void FillIteratorPredicates() {
			base.FillIteratorPredicates();
			FilteringPredicates = new Dictionary<TreeListFilterMode, IteratingPredicates>();
			FilteringVisibilityPredicates = new Dictionary<TreeListFilterMode, IteratingPredicates>();
			FilteringPredicates[TreeListFilterMode.Standard] = new IteratingPredicates { NeedVisitChildren = IsFit, NeedVisitNode = IsFit };
			FilteringPredicates[TreeListFilterMode.Extended] = new IteratingPredicates { NeedVisitNode = IsFitOrIsFitByChild };
			FilteringPredicates[TreeListFilterMode.Smart] = new IteratingPredicates { NeedVisitChildren = IsFitOrIsFitByChild, NeedReturn = IsFit };			
			FilteringVisibilityPredicates[TreeListFilterMode.Standard] = new IteratingPredicates { NeedVisitChildren = IsExpandedAndFit, NeedVisitNode = node => node.IsFit };
			FilteringVisibilityPredicates[TreeListFilterMode.Extended] = new IteratingPredicates { NeedVisitChildren = IsExpandedAndFitOrFitByChild, NeedVisitNode = IsFitOrIsFitByChild };
			FilteringVisibilityPredicates[TreeListFilterMode.Smart] = new IteratingPredicates { NeedVisitChildren = IsExpandedAndFitOrFitByChild, NeedVisitNode = IsFitOrIsFitByChild, NeedReturn = IsFit };
		}
		#endregion
		public override TreeListNode GetNext() {
			if(!FilterMode.HasValue)
				return base.GetNext();
			// There are entries only for Standard, Extended and Smart; any other mode value throws
			// KeyNotFoundException.
			return GetNextCore(FilteringPredicates[FilterMode.Value]);
		}
		public override TreeListNode GetNextVisible() {
			if(!FilterMode.HasValue)
				return base.GetNext();
			return GetNextCore(FilteringVisibilityPredicates[FilterMode.Value]);
		}
		/// <summary>
		/// Marks the chosen first child. The iterator only ever sets this flag to true and never
		/// clears it.
		/// </summary>
		protected override TreeListNode GetFirstChild(TreeListNode node, IteratingPredicates p) {
			TreeListNode firstChild = base.GetFirstChild(node, p);
			if(firstChild != null)
				firstChild.IsFirstChild = true;
			return firstChild;
		}
		/// <summary>
		/// A node is marked as the last child when no following sibling passes NeedVisitNode, or
		/// when the found sibling will not be returned. Nodes without a parent are left unmarked.
		/// </summary>
		protected override TreeListNode GetRightSibling(TreeListNode node, IteratingPredicates p) {
			TreeListNode sibling = base.GetRightSibling(node, p);
			if(sibling == null || !p.NeedReturn(sibling)) {
				if(node.ParentNode != null)
					node.IsLastChild = true;
			}
			return sibling;
		}
	}
}
