/*
 * Specializes the copy enumerators for a paste of formats only. A RowsForFormatCopyEnumerable is
 * built first and handed to CellsForFormatCopyEnumerable, which creates one
 * CellsInRowForFormatCopyEnumerable per row pair and passes it the current source and target row
 * indexes taken from that rows enumerable. The row and cell classes add nothing to the resize
 * enumerators they derive from; only the horizontal order rule is new here.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	#region CellsForFormatCopyEnumerable
	public class CellsForFormatCopyEnumerable : CellsForCopyEnumerable {
		public CellsForFormatCopyEnumerable(CellRange source, CellRange target, RowsForCopyEnumerable rows,
			ICellsStore newCells, ICellsStore deletedCells)
			: base(source, target, rows, newCells, deletedCells) {
		}
		/// <summary>
		/// Same as the other constructor, but also passes cutMode on to the base class.
		/// </summary>
		public CellsForFormatCopyEnumerable(CellRange source, CellRange target,
			bool cutMode, RowsForCopyEnumerable rows, ICellsStore newCells, ICellsStore deletedCells)
			: base(source, target, cutMode, rows, newCells, deletedCells) { }
		protected override CellsInRowForCopyEnumerable GetCellsInRowForCopyEnumerable(CellRange rangeSource, CellRange rangeTarget,
			Row sourceRow, Row targetRow, bool isReversedCellsEnumerator) {
			// The row indexes are read from the rows enumerable's current position, so this must
			// only be called while the row walk is on a row.
			return new CellsInRowForFormatCopyEnumerable(rangeSource, rangeTarget, sourceRow, targetRow,
				RowsEnumerable.SourceObjectIndexCurrent, RowsEnumerable.TargetObjectIndexCurrent, isReversedCellsEnumerator);
		}
		/// <summary>
		/// Cells are walked right-to-left only when the ranges overlap and the target starts
		/// further right. This keeps source cells from being overwritten before they are read.
		/// </summary>
		protected override bool CalculateIsReversedHorizontalEnumerator(CellRange sourceRange, CellRange targetRange) {
			// Example: source B1:C2 and target C1:D2 overlap and B lies left of C, so cells go
			// right to left; target A1:B2 gives the forward order.
			return sourceRange.Intersects(targetRange) && sourceRange.LeftColumnIndex < targetRange.LeftColumnIndex;
		}
	}
	#endregion
	public class CellsInRowForFormatCopyEnumerable : CellsInRowForResizeEnumerable {
		public CellsInRowForFormatCopyEnumerable(CellRange rangeSource, CellRange rangeTarget, Row sourceRow, Row targetRow,
			int sourceRowIndex, int targetRowIndex, bool reversedOrder)
			: base(rangeSource, rangeTarget, sourceRow, targetRow, sourceRowIndex, targetRowIndex, reversedOrder) {
		}
	}
	/// <summary>
	/// Both flags go straight to the base class; RangeFormatCopyOperation sets reversed only for
	/// overlapping ranges whose target starts lower.
	/// </summary>
	public class RowsForFormatCopyEnumerable : RowsForResizeEnumerable {
		public RowsForFormatCopyEnumerable(CellRange source, CellRange target, bool reversed, bool shouldSkipFilteredRows)
			: base(source, target, reversed, shouldSkipFilteredRows) {
		}
	}
}
