/*
 * Represents one border line segment that spans a run of grid cells and carries a color index and
 * a line style. Its pixel rectangle is worked out in two steps: GetBounds passes the box to the
 * owning border collection, and that collection calls back GetHorizontalBounds or
 * GetVerticalBounds to match its direction. The collection's GridIndex fixes where the line sits
 * across the grid, and FirstGridIndex and LastGridIndex give its extent along the grid. The line's
 * thickness comes from the layout's line thickness table for the style.
 */
namespace DevExpress.XtraSpreadsheet.Layout {
	using System;
	using System.Drawing;
	using DevExpress.Utils;
	using DevExpress.Office;
	using DevExpress.Office.History;
	using DevExpress.Export.Xl;
	using DevExpress.XtraSpreadsheet.Model;
	#region BorderLineBox
	public struct BorderLineBox {
		int firstGridIndex;
		int lastGridIndex;
		int colorIndex;
		XlBorderLineStyle lineStyle;
		public int FirstGridIndex {
			get { return firstGridIndex; }
			set { firstGridIndex = value; }
		}
		public int LastGridIndex {
			get { return lastGridIndex; }
			set { lastGridIndex = value; }
		}
		public int ColorIndex {
			get { return colorIndex; }
			set { colorIndex = value; }
		}
		public XlBorderLineStyle LineStyle {
			get { return lineStyle; }
			set { lineStyle = value; }
		}
		public Rectangle GetBounds(Page page, PageBorderCollection borders) {
			return borders.GetBounds(page, this);
		}		
		/// <summary>
		/// Returns the same rectangle moved so that the near edges of the first actual column and
		/// row become the origin; for example, with the first column starting at 120, a box at X
		/// 150 ends up at X 30.
		/// </summary>
		public Rectangle GetWebBounds(Page page, PageBorderCollection borders) {
			Rectangle bounds = borders.GetBounds(page, this);
			Point offset = Point.Empty;
			offset.X = -page.GridColumns.ActualFirst.Near;
			offset.Y = -page.GridRows.ActualFirst.Near;
			bounds.Offset(offset);
			return bounds;
		}
		internal Rectangle GetHorizontalBounds(Page page, PageHorizontalBorders borders) {
			PageGrid columns = page.GridColumns;
			// Clips the segment to the page's actual columns; a box lying wholly outside them
			// gives near greater than far and yields an empty rectangle.
			int near = Math.Max(FirstGridIndex, columns.ActualFirstIndex);
			int far = Math.Min(LastGridIndex, columns.ActualLastIndex);
			if (near > far)
				return Rectangle.Empty;
			int x = columns[near].Near;
			int right = columns[far].Far;
			int width = right - x;
			int height = page.DocumentLayout.LineThicknessTable[this.LineStyle];
			int borderIndex = borders.GridIndex;
			PageGrid rows = page.GridRows;
			int y;
			// A grid index at or past the row count stands for the bottom edge of the last row, so
			// that row's Far edge is used.
			if (borderIndex >= rows.Count)
				y = rows.Last.Far;
			else
				y = rows[borderIndex].Near;
			// Double lines are centred on the grid line by moving up half the thickness (thickness
			// 3 moves up 1 because of integer division); other styles start at the grid line.
			if (LineStyle == XlBorderLineStyle.Double)
				return new Rectangle(page.ClientLeft + x, page.ClientTop + y - height / 2, width, height);
			else
				return new Rectangle(page.ClientLeft + x, page.ClientTop + y, width, height);
		}
		internal Rectangle GetVerticalBounds(Page page, PageVerticalBorders borders) {
			int borderIndex = borders.GridIndex;
			PageGrid columns = page.GridColumns;
			int x;
			if (borderIndex >= columns.Count)
				x = columns.Last.Far;
			else
				x = columns[borderIndex].Near;
			PageGrid rows = page.GridRows;
			// Unlike the horizontal case, the row range is not clipped, so FirstGridIndex and
			// LastGridIndex must index existing rows.
			int y = rows[FirstGridIndex].Near;
			int bottom = rows[LastGridIndex].Far;
			int height = bottom - y;
			int width = page.DocumentLayout.LineThicknessTable[this.LineStyle];
			if (LineStyle == XlBorderLineStyle.Double)
				return new Rectangle(page.ClientLeft + x - width / 2, page.ClientTop + y, width, height);
			else
				return new Rectangle(page.ClientLeft + x, page.ClientTop + y, width, height);
		}
	}
	#endregion
}
