/*
 * Supplies the page-range builder for drawing objects, the per-page offsets that locate each
 * printed page within the preliminary layout, and the PageRange value that all range builders
 * return. Drawing objects are clamped by anchor model indexes rather than grid item indexes. The
 * overridden GetGridModelIndex resolves those values before the shared lookup reads a model index.
 * The offset lists are filled by the grid builder called from PageSetBuilder and are read by page
 * column and page row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Services.Implementation;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region DrawingObjectPageRangeBuilder
	public class DrawingObjectPageRangeBuilder : PageRangeBuilderBase<IDrawingObject> {
		protected override PageRange BuildCore(IDrawingObject obj, PreliminaryPageSetGrid preliminaryGridColumns, PreliminaryPageSetGrid preliminaryGridRows, PageSetGrid targetGridColumns, PageSetGrid targetGridRows) {
			// From.Col/Row bound the object's near edges and To.Col/Row its far edges.
			AnchorPointPair actualAnchorPoints = obj.GetActualAnchorPoints();
			AnchorPoint fromAnchor = actualAnchorPoints.From;
			AnchorPoint toAnchor = actualAnchorPoints.To;


			PageGrid gridColumns = preliminaryGridColumns.PreliminaryGrid;
			// Clamped against the model indexes of the first and last actual grid items, not
			// against their grid positions.
			int firstColumnIndex = TryGetFirstTargetGridIndex(Math.Max(fromAnchor.Col, gridColumns.ActualFirst.ModelIndex), preliminaryGridColumns, targetGridColumns);
			int lastColumnIndex = TryGetLastTargetGridIndex(Math.Min(toAnchor.Col, gridColumns.ActualLast.ModelIndex), preliminaryGridColumns, targetGridColumns);

			PageGrid gridRows = preliminaryGridRows.PreliminaryGrid;
			int firstRowIndex = TryGetFirstTargetGridIndex(Math.Max(fromAnchor.Row, gridRows.ActualFirst.ModelIndex), preliminaryGridRows, targetGridRows);
			int lastRowIndex = TryGetLastTargetGridIndex(Math.Min(toAnchor.Row, gridRows.ActualLast.ModelIndex), preliminaryGridRows, targetGridRows);

			return PageRange.FromLTRB(firstColumnIndex, firstRowIndex, lastColumnIndex, lastRowIndex);
		}

		/// <summary>
		/// Looks the value up with LookupFarItem. On a negative result it falls back to the last
		/// actual item, so an object reaching past the grid maps to the grid's final item.
		/// </summary>
		protected override int GetGridModelIndex(PageGrid grid, int index) {
			int lastItemIndex = grid.LookupFarItem(index);
			if (lastItemIndex < 0)
				lastItemIndex = grid.ActualLastIndex;
			return base.GetGridModelIndex(grid, lastItemIndex);
		}
	}
	#endregion

	#region PageSetGridOffsets
	[System.Diagnostics.DebuggerDisplay("GridIndex: {FirstPreliminaryGridIndex} GridOffset: {FirstPreliminaryGridOffset}")]
	public class PageGridOffset {
		/// <summary>
		/// Index in the preliminary grid of the first item on this page; the calculators subtract
		/// it to get page-local clip indexes.
		/// </summary>
		public int FirstPreliminaryGridIndex { get; set; }
		/// <summary>
		/// Distance subtracted from a preliminary box's bounds to position it on this page.
		/// </summary>
		public int FirstPreliminaryGridOffset { get; set; }
	}

	/// <summary>
	/// One entry per page column and one per page row, indexed the same way as the page-set grids.
	/// </summary>
	public class PageSetGridOffsets {
		readonly List<PageGridOffset> offsetColumns = new List<PageGridOffset>();
		readonly List<PageGridOffset> offsetRows = new List<PageGridOffset>();

		public List<PageGridOffset> OffsetColumns { get { return offsetColumns; } }
		public List<PageGridOffset> OffsetRows { get { return offsetRows; } }
	}
	#endregion
	
	#region PageRange
	public struct PageRange {
		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }

		/// <summary>
		/// Consumers test Top and Left against -1.
		/// </summary>
		public static readonly PageRange Invalid = new PageRange { Left = -1, Bottom = -1, Right = -1, Top = -1 };

		public static PageRange FromLTRB(int left, int top, int right, int bottom) {
			return new PageRange { Bottom = bottom, Left = left, Right = right, Top = top };
		}
	}
	#endregion
}
