/*
 * Exposes a scroll position as row and column values by forwarding each property to one of two
 * ScrollDimension objects, with no calculation of its own.
 */
using DevExpress.XtraSpreadsheet.Layout.Engine;

namespace DevExpress.XtraSpreadsheet.TileLayout.View {
	/// <summary>
	/// Read-only view over two scroll dimensions: x serves the column members and y the row
	/// members.
	/// </summary>
	public class ScrollInfo : IScrollInfo {
		readonly ScrollDimension x;
		readonly ScrollDimension y;
		/// <summary>
		/// The arguments are stored as given, so swapping them would swap every row value with its
		/// column value.
		/// </summary>
		public ScrollInfo(ScrollDimension x, ScrollDimension y) {
			this.x = x;
			this.y = y;
		}
		/// <summary>
		/// Bottom and right read a dimension's last model index; top and left read its first.
		/// </summary>
		public int ScrollBottomRowModelIndex { get { return y.ScrollLastModelIndex; } }
		public int ScrollRightColumnModelIndex { get { return x.ScrollLastModelIndex; } }
		public int ScrollTopRowModelIndex { get { return y.ScrollFirstModelIndex; } }
		public int ScrollLeftColumnModelIndex { get { return x.ScrollFirstModelIndex; } }
		/// <summary>
		/// Scroll index, maximum and large change are returned unchanged from the matching
		/// dimension.
		/// </summary>
		public int ScrollRowIndex { get { return y.ScrollIndex; } }
		public int ScrollColumnIndex { get { return x.ScrollIndex; } }
		public int MaximumRow { get { return y.MaxScrollIndex; } }
		public int MaximumColumn { get { return x.MaxScrollIndex; } }
		public int LargeChangeRow { get { return y.LargeChange; } }
		public int LargeChangeColumn { get { return x.LargeChange; } }
	}
}
