/*
 * BorderLineBox records one run of border line over consecutive primary-grid items,
 * FirstGridIndex..LastGridIndex, with a color index and a line style. It turns that run into a
 * page rectangle from the column and row grids. The two accessor subclasses pick the horizontal or
 * vertical calculation, and the base class holds one shared instance of each. Callers can
 * therefore hold a single accessor and call GetBounds without branching on direction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region BorderLineBox (struct)
	/// <summary>
	/// FirstGridIndex and LastGridIndex index the grid the line runs along: columns for a
	/// horizontal line, rows for a vertical one.
	/// </summary>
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
 		/// <summary>
 		/// Left and width span the column items from FirstGridIndex to LastGridIndex. For example,
 		/// items (near 10, far 60) and (near 60, far 110) give left 10 and width 100. The
 		/// Dictionary indexer throws KeyNotFoundException if LineStyle has no thickness entry. A
 		/// double line is moved up by thickness/2 using integer division (3 → 1), so it straddles
 		/// the grid line instead of lying wholly below it.
 		/// </summary>
 		public Rectangle GetHorizontalBounds(PageGrid gridColumns, PageGrid gridRows, int rowGridIndex, Dictionary<XlBorderLineStyle, int> lineThicknessTable) {
			int top = GetSecondaryNear(gridRows, rowGridIndex);
			int left = gridColumns[FirstGridIndex].Near;
			int width = gridColumns[LastGridIndex].Far - left;
			int thickness = lineThicknessTable[LineStyle];
			Rectangle result = new Rectangle(left, top, width, thickness);
			if (LineStyle == XlBorderLineStyle.Double)
				result.Y -= thickness / 2;
			return result;
 		}
 		/// <summary>
 		/// Mirrors GetHorizontalBounds with the axes swapped: it spans rows, takes its position
 		/// from a column, and shifts a double line left by thickness/2.
 		/// </summary>
 		public Rectangle GetVerticalBounds(PageGrid gridColumns, PageGrid gridRows, int columnGridIndex, Dictionary<XlBorderLineStyle, int> lineThicknessTable) {
			int left = GetSecondaryNear(gridColumns, columnGridIndex);
			int top = gridRows[FirstGridIndex].Near;
			int height = gridRows[LastGridIndex].Far - top;
			int thickness = lineThicknessTable[LineStyle];
			Rectangle result = new Rectangle(left, top, thickness, height);
			if (LineStyle == XlBorderLineStyle.Double)
				result.X -= thickness / 2;
			return result;
 		}
		/// <summary>
		/// Any index at or past Count means the line after the last item, for example the bottom
		/// border of the last row, so the far edge of the last item is used.
		/// </summary>
		int GetSecondaryNear(PageGrid grid, int gridIndex) {
			if (gridIndex < grid.Count)
				return grid[gridIndex].Near;
			return grid.Last.Far;
		}
 	}
	#endregion
	#region BorderLineBoxBoundsAccessor (abstract class)
	public abstract class BorderLineBoxBoundsAccessor {
		/// <summary>
		/// The accessors hold no state, so these two static instances are shared by all callers.
		/// </summary>
		static HorizontalBorderLineBoxBoundsAccessor horizontal = new HorizontalBorderLineBoxBoundsAccessor();
		static VerticalBorderLineBoxBoundsAccessor vertical = new VerticalBorderLineBoxBoundsAccessor();
		public static HorizontalBorderLineBoxBoundsAccessor Horizontal { get { return horizontal; } }
		public static VerticalBorderLineBoxBoundsAccessor Vertical { get { return vertical; } }
		public abstract Rectangle GetBounds(BorderLineBox box, PageGrid gridColumns, PageGrid gridRows, int gridIndex, Dictionary<XlBorderLineStyle, int> lineThicknessTable);
	}
	#endregion
	#region HorizontalBorderLineBoxBoundsAccessor
	public class HorizontalBorderLineBoxBoundsAccessor : BorderLineBoxBoundsAccessor {
		#region BorderLineBoxBoundsAccessor Members
		public override Rectangle GetBounds(BorderLineBox box, PageGrid gridColumns, PageGrid gridRows, int gridIndex, Dictionary<XlBorderLineStyle, int> lineThicknessTable) {
			return box.GetHorizontalBounds(gridColumns, gridRows, gridIndex, lineThicknessTable);
		}
		#endregion
	}
	#endregion
	#region VerticalBorderLineBoxBoundsAccessor
	public class VerticalBorderLineBoxBoundsAccessor : BorderLineBoxBoundsAccessor {
		#region BorderLineBoxBoundsAccessor Members
		public override Rectangle GetBounds(BorderLineBox box, PageGrid gridColumns, PageGrid gridRows, int gridIndex, Dictionary<XlBorderLineStyle, int> lineThicknessTable) {
			return box.GetVerticalBounds(gridColumns, gridRows, gridIndex, lineThicknessTable);
		}
		#endregion
	}
	#endregion
}
