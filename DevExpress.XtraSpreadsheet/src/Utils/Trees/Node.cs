/*
 * A tree node over column/row rectangles that keeps a parent link and a child list. Adding
 * children resets its coordinates to the child's, or to its Union with the child. Enumeration
 * flattens the tree and yields only what leaf nodes hold.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Utils.Trees {
	#region Node
	public class Node : NodeBase, IEnumerable<Node> {
		readonly bool isLeaf;
		readonly List<Node> children;
		Node parent;
		public Node(int columnIndex, int rowIndex, int width, int height, bool isLeaf)
			: base(columnIndex, rowIndex, width, height) {
			this.children = new List<Node>();
			this.isLeaf = isLeaf;
		}
		/// <summary>
		/// Copies node's coordinates and parent reference. The entries go into a new list, and each
		/// one is reparented here. The child list of node's parent is left unchanged.
		/// </summary>
		public Node(Node node, List<Node> entries, bool isLeaf) : base(node.ColumnIndex, node.RowIndex, node.Width, node.Height) {
			this.isLeaf = isLeaf;
			this.children = new List<Node>();
			this.children.AddRange(entries);
			foreach (Node child in this.children) {
				child.Parent = this;
			}
			this.parent = node.Parent;
		}
		protected internal List<Node> Children { get { return children; } }
		public bool IsLeaf { get { return isLeaf; } }
		public Node Parent {
			get { return parent; }
			set { parent = value; }
		}
		/// <summary>
		/// A node with no children takes the child's coordinates outright and drops its own
		/// previous ones.
		/// </summary>
		protected internal void AddFirstChild(Node newChild) {
			ChangeCoordinate(newChild);
			Children.Add(newChild);
			newChild.Parent = this;
		}
		protected internal void AddNotFirstChild(Node newChild) {
			ChangeCoordinate(Union(this, newChild));
			Children.Add(newChild);
			newChild.Parent = this;
		}
		/// <summary>
		/// The list must not be empty, which AddChilds checks. For example, with three children the
		/// coordinates come from the first, then from Union with the second, then from Union with
		/// the third.
		/// </summary>
		protected internal void AddFirstChilds(List<Node> newChilds) {
			ChangeCoordinate(newChilds[0]);
			newChilds[0].Parent = this;
			for (int i = 1; i < newChilds.Count; i++) {
				ChangeCoordinate(Union(this, newChilds[i]));
				newChilds[i].Parent = this;
			}
			Children.AddRange(newChilds);
		}
		protected internal void AddNotFirstChilds(List<Node> newChilds) {
			for (int i = 0; i < newChilds.Count; i++) {
				ChangeCoordinate(Union(this, newChilds[i]));
				newChilds[i].Parent = this;
			}
			Children.AddRange(newChilds);
		}
		public void AddChild(Node newChild) {
			if (Children.Count == 0) {
				AddFirstChild(newChild);
				return;
			}
			AddNotFirstChild(newChild);
		}
		public void AddChilds(List<Node> newChilds) {
			if (newChilds.Count == 0)
				return;
			if (Children.Count == 0) {
				AddFirstChilds(newChilds);
				return;
			}
			AddNotFirstChilds(newChilds);
		}
		#region IEnumerable implementation
		public IEnumerator<Node> GetEnumerator() {
			// A leaf yields its direct children. An inner node recurses, so the root yields every
			// item under its leaf nodes in depth-first order and never yields the inner nodes
			// themselves.
			if (isLeaf) {
				foreach (Node child in this.Children) {
					yield return child;
				}
			}
			else {
				foreach (Node child in Children) {
					foreach (Node child1 in child) {
						yield return child1;
					}
				}
			}
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
		#endregion
	}
	#endregion
}
