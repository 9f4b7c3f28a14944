/*
 * Supports a path search over long-valued points. PointL and RectangleL hold coordinates and
 * boxes, Segment pairs two points, and RoutingPathInfo is a search node that carries path length,
 * bend count, a direction step and a link to the previous node. RoutingPathInfoSortedList keeps
 * pending nodes as a set keyed by position and hands out the one with the least length, then the
 * fewest bends, so a search can take nodes cheapest first.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	#region Segment
	internal class Segment {
		#region Properties
		public PointL P1 { get; set; }
		public PointL P2 { get; set; }
		#endregion

		public Segment(PointL p1, PointL p2) {
			this.P1 = p1;
			this.P2 = p2;
		}
	}
	#endregion

	#region RoutingPathInfo
	/// <summary>
	/// Equality and hashing use only the point, while ordering uses Length then Bends, so two nodes
	/// at one position count as equal even when their costs differ.
	/// </summary>
	internal class RoutingPathInfo : IEquatable<RoutingPathInfo>, IComparable<RoutingPathInfo> {
		public PointL Point { get; private set; }
		public long X { get { return Point.X; } }
		public long Y { get { return Point.Y; } }

		public long Length { get; set; }
		public int Bends { get; set; }
		public int DX { get; set; }
		public int DY { get; set; }
		public RoutingPathInfo Previous { get; set; }

		public RoutingPathInfo(PointL point) {
			this.Point = point;
		}

		public int CompareTo(RoutingPathInfo other) {
			// Lengths of 10 and 10 with 2 and 1 bends put the second node first; a shorter length
			// wins whatever the bends.
			int result = Length.CompareTo(other.Length);
			if (result == 0) {
				result = Bends.CompareTo(other.Bends);
			}
			return result;
		}

		public override bool Equals(object obj) {
			if (obj == null)
				return false;
			RoutingPathInfo other = obj as RoutingPathInfo;
			return other != null && Equals(other);
		}

		public bool Equals(RoutingPathInfo other) {
			return X == other.X && Y == other.Y;
		}
		public override int GetHashCode() {
			return Point.GetHashCode();
		}
	}
	#endregion

	#region RectangleL
	public class RectangleL {
		#region Properties
		public long Left { get; private set; }
		public long Top { get; private set; }
		/// <summary>
		/// Right and Bottom are derived from Left, Top, Width and Height, so they follow any change
		/// to those.
		/// </summary>
		public long Right { get { return Left + Width; } }
		public long Bottom { get { return Top + Height; } }
		public long Width { get; private set; }
		public long Height { get; private set; }
		#endregion

		public RectangleL(long left, long top, long width, long height) {
			this.Left = left;
			this.Top = top;
			this.Width = width;
			this.Height = height;
		}
		/// <summary>
		/// Width and Height stay zero, so Right equals Left and Bottom equals Top.
		/// </summary>
		public RectangleL(PointL point) {
			this.Left = point.X;
			this.Top = point.Y;
		}
	}
	#endregion

	#region PointL
	public class PointL : IEquatable<PointL> {
		#region Properties
		public long X { get; set; }
		public long Y { get; set; }
		#endregion

		public PointL(long x, long y) {
			X = x;
			Y = y;
		}
		public override bool Equals(object obj) {
			if (obj == null)
				return false;
			if (ReferenceEquals(this, obj))
				return true;
			// The types must match exactly, so an instance of a subclass never equals a plain
			// PointL here.
			if (obj.GetType() != GetType())
				return false;
			return Equals((PointL)obj);
		}

		public bool Equals(PointL other) {
			if (other == null)
				return false;
			if (ReferenceEquals(this, other))
				return true;
			return X == other.X && Y == other.Y;
		}

		public override int GetHashCode() {
			unchecked {
				// unchecked lets the multiply wrap instead of throwing; (1, 2) hashes to (1 * 397)
				// ^ 2 = 399.
				return (X.GetHashCode() * 397) ^ Y.GetHashCode();
			}
		}
	}
	#endregion

	#region RoutingPathInfoSortedList
	/// <summary>
	/// Despite the name it keeps no order: entries sit in a HashSet keyed by position, and
	/// GetMinAndRemove finds the minimum by scanning all of them.
	/// </summary>
	internal class RoutingPathInfoSortedList { 
		readonly HashSet<RoutingPathInfo> innerList;
		public int Count { get { return innerList.Count; } }
		public RoutingPathInfoSortedList() {
			innerList = new HashSet<RoutingPathInfo>();
		}
		public void Add(RoutingPathInfo value) {
			// Adding a node at a position that is already held is ignored, so the existing node
			// keeps its cost and its Previous link.
			innerList.Add(value);
		}
		public bool Contains(RoutingPathInfo value) {
			return innerList.Contains(value);
		}
		public RoutingPathInfo GetMinAndRemove() {
			// Returns null when the set is empty.
			if (Count == 0)
				return null;
			bool first = true;
			RoutingPathInfo result = null;
			foreach (RoutingPathInfo info in innerList) { 
				if (first) {
					result = info;
					first = false;
				}
				else if (info.CompareTo(result) == -1) {
					result = info;
				}
			}
			innerList.Remove(result);
			return result;
		}
	}
	#endregion
}
