/*
 * Describes rectangular regions of a sheet view. Each Pane has screen bounds, a cell range, layout
 * positions at its corners and flags for the sides it sits on. Panes holds the list it is given
 * (the reference, not a copy), together with overall bounds, range and the scrollable pane. It
 * finds the earliest pane matching a set of position flags, a cell or a point, returning null when
 * none matches.
 */
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Office.Layout;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Layout;

namespace DevExpress.XtraSpreadsheet.TileLayout.View {
	#region Panes
	public class Panes : IEnumerable<Pane>
	{
		private readonly List<Pane> panes;
		private readonly Rectangle bounds;
		private readonly CellRange range;
		private readonly Pane scrollablePane;
		public Panes(List<Pane> mergedPanes, Pane scrollablePane, Rectangle bounds, CellRange range)
		{
			panes = mergedPanes;
			this.scrollablePane = scrollablePane;
			this.bounds = bounds;
			this.range = range;
		}
		public Rectangle Bounds { get { return bounds; } }
		public CellRange Range { get { return range; } }
		public Pane ScrollablePane { get { return scrollablePane; } }
		public void ForEach(System.Action<Pane> action) {
			panes.ForEach(action);
		}
		public Pane Find(PanePosition position) {
			// A pane matches when its flags include every bit of the argument, so position 0
			// matches the first pane in the list.
			return panes.Find(x => (x.Position & position) == position);
		}
		public Pane Find(CellPosition position) {
			return Find(position.Column, position.Row);
		}
		public Pane Find(int column, int row) {
			return panes.Find(x => x.Range.ContainsCell(column, row));
		}
		public Pane Find(Point point) {
			return panes.Find(x => x.Bounds.Contains(point));
		}
		public int IndexOf(Pane pane) {
			return panes.IndexOf(pane);
		}
		#region IEnumerable<Pane>
		public IEnumerator<Pane> GetEnumerator() {
			return panes.GetEnumerator();
		}
		#endregion
		#region IEnumerable
		global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
		#endregion
	}
	#endregion
	#region Pane
	public class Pane : IPane {
		private readonly Rectangle bounds;
		private readonly CellRange range;
		private readonly LayoutPosition topLeft;
		private readonly LayoutPosition bottomRight;
		private readonly PanePosition position;
		public Pane(Rectangle bounds, CellRange range, LayoutPosition topLeft, LayoutPosition bottomRight, PanePosition position) {
			this.bounds = bounds;
			this.range = range;
			this.topLeft = topLeft;
			this.bottomRight = bottomRight;
			this.position = position;
		}
		public Rectangle Bounds { get { return bounds; } }
		public CellRange Range { get { return range; } }
		public LayoutPosition TopLeft { get { return topLeft; } }
		public LayoutPosition BottomRight { get { return bottomRight; } }
		public PanePosition Position { get { return position; } }
		/// <summary>
		/// Inclusive overlap test of the corner-defined rectangle against the range: sharing only
		/// an edge row or column counts as intersecting. It expects topLeft not to exceed
		/// bottomRight on either axis.
		/// </summary>
		public bool Intersects(CellPosition topLeft, CellPosition bottomRight) {
			if (topLeft.Column > range.RightColumnIndex)
				return false;
			if (topLeft.Row > range.BottomRowIndex)
				return false;
			if (bottomRight.Column < range.LeftColumnIndex)
				return false;
			if (bottomRight.Row < range.TopRowIndex)
				return false;
			return true;
		}

		/// <summary>
		/// The origin is kept; only the right edge grows by padding for a Left pane and the bottom
		/// edge for a Top pane. Example: 100x50, padding 1, top-left gives 101x51.
		/// </summary>
		public virtual Rectangle GetBorderBounds(int padding) {
			Rectangle borderBounds = Bounds;
			if ((Position & PanePosition.Left) > 0)
				borderBounds.Width += padding;
			if ((Position & PanePosition.Top) > 0)
				borderBounds.Height += padding;
			return borderBounds;
		}
	}
	#endregion
}
