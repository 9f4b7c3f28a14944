/*
 * Holds a worksheet's print layout: page info, the header/footer layout and the ordered pages
 * filled in by the layout calculator. Each Page is a pair of row and column intervals. Page.Panes
 * walks the row intervals top to bottom and, within each, the column intervals left to right. It
 * yields one pane per pair, placed at accumulated offsets from the page origin, with grid
 * positions mapped back to model indices for the cell range. Pages keeps insertion order, which
 * becomes the print order.
 */
#region Using Directives

using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
using System.Drawing;
using DevExpress.XtraSpreadsheet.TileLayout.View;

#endregion

namespace DevExpress.XtraSpreadsheet.TileLayout.Print {

	#region WorksheetLayout
	public class WorksheetLayout : TileLayout, ISheetLayout {
		#region Fields
		PageInfo pageInfo;
		Pages pages;
		HeaderFooterLayout headerFooter;
		#endregion
		public WorksheetLayout(Worksheet worksheet)
			: base(worksheet) {
			pages = new Pages();
		}
		public PageInfo PageInfo { get { return pageInfo; } set { pageInfo = value; } }
		public Pages Pages { get { return pages; } set { pages = value; } }
		public HeaderFooterLayout HeaderFooter { get { return headerFooter; } set { headerFooter = value; } }
		InternalSheetBase ISheetLayout.Sheet {
			get { return Worksheet; }
		}
		IEnumerable<Page> ISheetLayout.Pages {
			get { return pages; }
		}
		public Rectangle GetAbsoluteBounds(LayoutPosition topLeft, LayoutPosition bottomRight, Pane pane, bool allowExtend) {
			return GetAbsoluteBounds(topLeft.PositionX, topLeft.PositionY, bottomRight.PositionX, bottomRight.PositionY, pane, allowExtend);
		}
		/// <summary>
		/// With allowExtend false the call uses the base layout's IPane overload; otherwise
		/// GetAbsoluteBoundsCore computes the bounds.
		/// </summary>
		public Rectangle GetAbsoluteBounds(LayoutCoordinate left, LayoutCoordinate top, LayoutCoordinate right, LayoutCoordinate bottom, Pane pane, bool allowExtend) {
			if (!allowExtend)
				return GetAbsoluteBounds(left, top, right, bottom, (IPane)pane);
			return GetAbsoluteBoundsCore(left, top, right, bottom, pane);
		}
	}
	#endregion

	#region Page
	public class Page {
		#region Fields
		readonly IGridInterval rows;
		readonly IGridInterval columns;
		#endregion
		public Page(IGridInterval rows, IGridInterval columns) {
			this.rows = rows;
			this.columns = columns;
		}
		public int Height { get { return rows.Extent; } }
		public int Width { get { return columns.Extent; } }
		public Size Size { get { return new Size(Width, Height); } }
		/// <summary>
		/// Location is always the origin, so Bounds starts at (0,0) and panes are placed relative
		/// to the page.
		/// </summary>
		public Point Location { get { return new Point(); } }
		public Rectangle Bounds { get { return new Rectangle(Location, Size); } }
		public IEnumerable<Pane> Panes(WorksheetLayout layout) {
			GridItems gridRows = layout.GridRows;
			GridItems gridColumns = layout.GridColumns;
			int positionY = 0;
			// A page interval can enumerate several sub-intervals, such as repeated title rows
			// followed by the body rows; with titles 40 high, the body's band of panes starts at
			// positionY 40.
			foreach (GridInterval rowInterval in rows) {
				int positionX = 0;
				foreach (GridInterval columnInterval in columns) {
					// The CellRange takes column then row indices, looked up through the layout's
					// grid items for the first and last positions of each interval.
					yield return new Pane(new Rectangle(positionX, positionY, columnInterval.Extent, rowInterval.Extent), 
						new CellRange(layout.Worksheet, gridColumns[columnInterval.First].ModelIndex, gridRows[rowInterval.First].ModelIndex,
						gridColumns[columnInterval.Last].ModelIndex, gridRows[rowInterval.Last].ModelIndex),
						new LayoutPosition(rowInterval.First, columnInterval.First), new LayoutPosition(rowInterval.Last, columnInterval.Last), PanePosition.All);
					// Offsets grow by each extent so panes tile the page without gaps, and X
					// restarts at 0 for every row band.
					positionX += columnInterval.Extent;
				}
				positionY += rowInterval.Extent;
			}
		}
	}
	#endregion

	#region Pages
	public class Pages : IEnumerable<Page> {
		#region Fields
		readonly List<Page> pages;
		#endregion
		public Pages() {
			pages = new List<Page>();
		}
		public int Count { get { return pages.Count; } }
		public void Add(Page page) {
			pages.Add(page);
		}
		public IEnumerator<Page> GetEnumerator() {
			return pages.GetEnumerator();
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
	}
	#endregion
}
