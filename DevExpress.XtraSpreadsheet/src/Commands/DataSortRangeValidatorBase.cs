/*
 * Validators decide which cell range a sort acts on and whether the sort may go ahead. Each
 * subclass is built from the control, the active range and a candidate sort range, and its
 * Validate checks sheet protection through CheckRangeAccess. Validate may ask the user through
 * dialogs shown by the control and may replace SortRange. The one-cell and many-cell variants then
 * trim a detected header row with OffsetSortRangeByHeaderRow. SortRange and ErrorType hold what
 * Validate leaves behind; ErrorType is not set on every false return.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
	public abstract class DataSortRangeValidatorBase {
		readonly ISpreadsheetControl control;
		readonly CellRange activeRange;
		/// <summary>
		/// Not readonly and not null-checked: Validate may replace it, and
		/// OneCellSortRangeValidator reports a null candidate as UnableToSortSelection.
		/// </summary>
		CellRange sortRange;
		public abstract bool Validate();
		protected DataSortRangeValidatorBase(ISpreadsheetControl control, CellRange activeRange, CellRange sortRange) {
			Guard.ArgumentNotNull(control, "control");
			Guard.ArgumentNotNull(activeRange, "activeRange");
			this.control = control;
			this.activeRange = activeRange;
			this.sortRange = sortRange;
		}
		public CellRange SortRange { get { return sortRange; } protected set { sortRange = value; } }
		public ModelErrorType ErrorType { get; protected set; }
		protected CellRange ActiveRange { get { return activeRange; } }
		protected DocumentModel DocumentModel { get { return control.InnerControl.DocumentModel; } }
		protected Worksheet ActiveSheet { get { return DocumentModel.ActiveSheet; } }
		/// <summary>
		/// When the user declines, callers return false without setting ErrorType.
		/// </summary>
		protected bool SortCellsNextToLockedCells() {
			return control.ShowYesNoMessage(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_TryingToSortDataNextToLockedCells));
		}
		/// <summary>
		/// ManyCellsSortRangeValidator aborts on Cancel, switches to SortRange on Yes and keeps its
		/// clipped selection on any other result.
		/// </summary>
		protected DialogResult GetSortWarningDialogResult() {
			return control.ShowSortWarningDialog();
		}
		/// <summary>
		/// Inside a merged region, the region's leftmost column is reported; for example, an active
		/// cell at D5 within merged C5:E5 gives C's index.
		/// </summary>
		public virtual int GetActiveColumnIndex() {
			CellPosition position = ActiveSheet.Selection.ActiveCell;
			CellRange mergedCell = ActiveSheet.MergedCells.FindMergedCell(position.Column, position.Row);
			if (mergedCell == null)
				return position.Column;
			return mergedCell.TopLeft.Column;
		}
		protected void OffsetSortRangeByHeaderRow() {
			// Row count left after one header row; a 10-row range gives 9, and a one-row range
			// returns early because nothing would remain to sort.
			int width = SortRange.Height - 1;
			if (width <= 0)
				return;
			int headerRowOffset = GetHeaderRowOffset(SortRange);
			if (headerRowOffset <= 0)
				return;
			SortRange = SortRange.GetSubRowRange(headerRowOffset, width);
		}
		/// <summary>
		/// Looks for a header within the top three rows. When two non-empty cells in a column
		/// differ in value type or format, the lower cell's row distance (1 or 2) becomes the
		/// result. Example: in A1:C4 with text in row 1 and numbers below, column A already yields
		/// 1.
		/// </summary>
		int GetHeaderRowOffset(CellRange sortRange) {
			int colIndex = sortRange.LeftColumnIndex;
			int maxColIndex = sortRange.RightColumnIndex;
			int rowIndex = sortRange.TopRowIndex;
			// Only the top row and at most two rows below it are inspected; rows 5..20 give 5..7,
			// and a two-row range gives 5..6.
			int maxRowIndex = Math.Min(rowIndex + 2, sortRange.BottomRowIndex);
			int result = 0;
			// Counted once per inner step whose upper cell is empty. In a two-row range each
			// column has one step, so it equals Width exactly when the whole top row is empty.
			int numEmptyCellsFirstRow = 0;
			bool topRowIsEmpty = false;
			bool secondRowIsEmpty = false;
			for (int col = colIndex; col <= maxColIndex; col++) {
				// The outer columns are excluded, so the two emptiness flags reflect only interior
				// columns on the first step, where prevCell is still the top cell.
				bool isColumnNotBorder = col != colIndex && col != maxColIndex;
				ICell prevCell = ActiveSheet.TryGetCell(col, rowIndex);
				for (int row = rowIndex + 1; row <= maxRowIndex; row++) {
					ICell currCell = ActiveSheet.TryGetCell(col, row);
					bool prevCellIsEmpty = CellIsEmpty(prevCell);
					bool curCellIsEmpty = CellIsEmpty(currCell);
					bool isFirstColNotBorder = row == rowIndex + 1 && isColumnNotBorder;
					if (prevCellIsEmpty) {
						if (isFirstColNotBorder)
							topRowIsEmpty = true;
						numEmptyCellsFirstRow++;
					}
					if (curCellIsEmpty && isFirstColNotBorder)
						secondRowIsEmpty = true;
					// Placed after the empty tallies, so they still count on this step; once the
					// offset is 1, later comparisons are skipped.
					if (result == 1)
						break;
					// An empty cell moves the comparison point down. Two matching non-empty cells
					// keep prevCell on the upper one, so the third row is compared with the first.
					if (prevCellIsEmpty || curCellIsEmpty)
						prevCell = currCell;
					else if (DifferentDataTypesOrFormatInCells(prevCell, currCell))
						result = row - rowIndex;
				}
			}
			// No header is assumed when the whole top row is empty, or when the chosen header row
			// has an empty interior cell.
			if (numEmptyCellsFirstRow == sortRange.Width || (result == 1 && topRowIsEmpty) || (result == 2 && secondRowIsEmpty))
				return 0;
			return result;
		}
		/// <summary>
		/// A cell that TryGetCell does not return counts as empty.
		/// </summary>
		bool CellIsEmpty(ICell cell) {
			return cell != null ? cell.Value.IsEmpty : true;
		}
		bool DifferentDataTypesOrFormatInCells(ICell previousCell, ICell currentCell) {
			return previousCell.Value.Type != currentCell.Value.Type || !previousCell.FormatInfo.EqualsActualIndexes(currentCell.FormatInfo);
		}
	}
	public class OneCellSortRangeValidator : DataSortRangeValidatorBase {
		/// <summary>
		/// When true, header detection is skipped entirely.
		/// </summary>
		readonly bool oneCellTableSort;
		public OneCellSortRangeValidator(ISpreadsheetControl control, CellRange activeRange, CellRange sortRange, bool oneCellTableSort)
			: base(control, activeRange, sortRange) {
			this.oneCellTableSort = oneCellTableSort;
		}
		public override bool Validate() {
			// Checked before the null test, so a locked selection reports the read-only error even
			// when there is no sort range.
			if (ActiveSheet.IsProtected && !DocumentModel.CheckRangeAccess(ActiveRange)) {
				ErrorType = ModelErrorType.CellOrChartIsReadonly;
				return false;
			}
			if (SortRange == null) {
				ErrorType = ModelErrorType.UnableToSortSelection;
				return false;
			}
			if (ActiveSheet.IsProtected && !DocumentModel.CheckRangeAccess(SortRange)) {
				ErrorType = ModelErrorType.CellOrChartIsReadonly;
				return false;
			}
			// Header trimming is also skipped when the range contains merged cells.
			if (!oneCellTableSort && !SortRange.ContainsMergedCells())
				OffsetSortRangeByHeaderRow();
			return true;
		}
	}
	public class ManyCellsSortRangeValidator : DataSortRangeValidatorBase {
		public ManyCellsSortRangeValidator(ISpreadsheetControl control, CellRange activeRange, CellRange sortRange)
			: base(control, activeRange, sortRange) {
		}
		public override bool Validate() {
			bool isActiveSheetProptected = ActiveSheet.IsProtected;
			// The default target is the selection clipped to the used range; it is null when they
			// do not overlap, which is caught below.
			CellRange sortingRange = ActiveRange.Intersection(ActiveSheet.GetUsedRange(true, false));
			if (isActiveSheetProptected && !DocumentModel.CheckRangeAccess(ActiveRange)) {
				ErrorType = ModelErrorType.CellOrChartIsReadonly;
				return false;
			}
			if (SortRange != null && ShouldShowSortWarningDialog(ActiveRange, SortRange)) {
				// The warning dialog appears only if the suggested range is unprotected or
				// accessible. Otherwise the user is asked about sorting next to locked cells, and
				// on Yes the clipped selection is kept.
				if (!isActiveSheetProptected || DocumentModel.CheckRangeAccess(SortRange)) {
					DialogResult result = GetSortWarningDialogResult();
					if (result == DialogResult.Cancel)
						return false;
					if (result == DialogResult.Yes)
						sortingRange = SortRange;
				}
				else if (!SortCellsNextToLockedCells()) {
					return false;
				}
			}
			if (sortingRange == null) {
				ErrorType = ModelErrorType.UnableToSortSelection;
				return false;
			}
			SortRange = sortingRange;
			if (!SortRange.ContainsMergedCells())
				OffsetSortRangeByHeaderRow();
			return true;
		}
		/// <summary>
		/// Warns when the selection is one row or column and the suggestion is not that same line.
		/// Selection B2:B9 with A1:D9 gives true, with B1:B20 gives false; selection B2:C9 always
		/// gives false.
		/// </summary>
		bool ShouldShowSortWarningDialog(CellRange activeRange, CellRange sortRange) {
			bool isActiveColumn = activeRange.Width == 1;
			bool isActiveRow = activeRange.Height == 1;
			if (!isActiveColumn && !isActiveRow)
				return false;
			bool isSortingColumn = sortRange.Width == 1;
			bool isSortingRow = sortRange.Height == 1;
			if (!isSortingColumn && !isSortingRow)
				return true;
			if (isActiveColumn && isSortingColumn && activeRange.LeftColumnIndex == sortRange.LeftColumnIndex)
				return false;
			if (isActiveRow && isSortingRow && activeRange.TopRowIndex == sortRange.TopRowIndex)
				return false;
			return true;
		}
	}
	public class TableSortRangeValidator : DataSortRangeValidatorBase {
		public TableSortRangeValidator(ISpreadsheetControl control, CellRange activeRange, CellRange sortRange)
			: base(control, activeRange, sortRange) {
		}
		public override bool Validate() {
			// All checks and range changes happen only on a protected sheet; otherwise SortRange
			// stays as passed in.
			if (ActiveSheet.IsProtected) {
				if (!DocumentModel.CheckRangeAccess(ActiveRange)) {
					ErrorType = ModelErrorType.CellOrChartIsReadonly;
					return false;
				}
				if (!DocumentModel.CheckRangeAccess(SortRange) && !SortCellsNextToLockedCells())
					return false;
				// The active range's top row is treated as a header and dropped: B2:D10 becomes
				// B3:D10, while a one-row range is used whole.
				if (ActiveRange.Height > 1) {
					CellPosition sortingRangeTopLeft = new CellPosition(ActiveRange.LeftColumnIndex, ActiveRange.TopRowIndex + 1);
					SortRange = new CellRange(ActiveSheet, sortingRangeTopLeft, ActiveRange.BottomRight);
				}
				else {
					SortRange = ActiveRange;
				}
			}
			return true;
		}
		/// <summary>
		/// Unlike the base version, merged cells are not mapped to their top-left column.
		/// </summary>
		public override int GetActiveColumnIndex() {
			return ActiveSheet.Selection.ActiveCell.Column;
		}
	}
}
