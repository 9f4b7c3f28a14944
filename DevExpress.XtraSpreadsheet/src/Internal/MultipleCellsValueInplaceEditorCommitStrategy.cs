/*
 * Commits one edited value to every cell of the current selection by overriding hooks of a shared
 * multiple-cell base strategy. The target range is taken from the selection. Validation rejects
 * edits that cover only part of a merged range or touch pivot table items, and in the array
 * formula case also part of an array. For each cell, protected cells are skipped and flagged, and
 * cells of a merged range other than its host are not committed.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Internal {
	public class MultipleCellsValueInplaceEditorCommitStrategy : MultipleCellsValueInplaceEditorCommitStrategyBase {
		/// <summary>
		/// Holds the keys of cells already handled; it lasts for the life of this strategy and is
		/// passed to the base check.
		/// </summary>
		readonly HashSet<CellKey> processedCells;
		public MultipleCellsValueInplaceEditorCommitStrategy(ICellInplaceEditorCommitControllerOwner owner, Worksheet sheet, CellPosition position) : base(owner, sheet, position) {
			processedCells = new HashSet<CellKey>();
		}
		protected override CellRangeBase PrepareRange() {
			return Sheet.Selection.AsRange();
		}
		protected override void Validate(CellRangeBase range) {
			CheckChangingMergedRangeOrPivot(range);
		}
		protected override void ValidateArrayFormulaCase(CellRangeBase rangeBase, List<CellRange> intersectedArrayFormulaRanges) {
			CheckChangingPartOfArray(rangeBase);
			CheckChangingMergedRangeOrPivot(rangeBase);
		}
		void CheckChangingMergedRangeOrPivot(CellRangeBase range) {
			Sheet.CheckingChangingUncoveredMergedCell(range, XtraSpreadsheetStringId.Msg_ErrorChangingPartOfAMergedCell);
			if (Sheet.PivotTables.ContainsItemsInRange(range, true))
				SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_PivotTableCanNotBeChanged);
		}
		protected override void AssignValueCore(string text, ICell cell) {
			// A protected cell is left unchanged and the attempt is recorded in
			// AttemptToChangeLockedCells, rather than throwing.
			if (!Sheet.CheckProtection(cell.Position, false)) {
				AttemptToChangeLockedCells = true;
				return;
			}
			base.AssignValueCore(text, cell);
		}
		protected override bool ShouldCommitCellValue(string text, ICell cell) {
			CellRange range = Sheet.MergedCells.GetMergedCellRange(cell);
			// Only the host of a merged range receives the value, so its other cells return false
			// before the base check runs.
			if ((range != null) && (!Sheet.MergedCells.IsHostMergedCell(cell, range)))
				return false;
			return base.ShouldCommitCellValue(text, cell);
		}
		protected override bool ShouldProcessCell(CellKey cellKey) {
			return ShouldProcessCell(processedCells, cellKey);
		}
	}
}
