/*
 * Replaces an existing array formula with new text over the same range. The range is read from the
 * ArrayFormula held by the given cell, the new formula is set on that cell, and dependents of the
 * range are then marked for recalculation.
 */
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Internal {
	public class ReplacingArrayFormulaInplaceEditorCommitStrategy : MultipleCellsFormulaInplaceEditorCommitStrategyBase {
		ICell baseCell;
		public ReplacingArrayFormulaInplaceEditorCommitStrategy(ICellInplaceEditorCommitControllerOwner owner, Worksheet sheet, ICell cell)
			: base(owner, sheet, cell.Position) {
			this.baseCell = cell;
		}
		protected override CellRangeBase PrepareRange() {
			// The cast requires the base cell to hold an ArrayFormula; otherwise it throws.
			return  ((ArrayFormula)baseCell.GetFormula()).Range;
		}
		protected override void ProcessFormulaValue(string text, CellRangeBase rangeBase) {
			CellRange range = (CellRange)rangeBase;
			ArrayFormula formula = new ArrayFormula(range, text);
			baseCell.TransactedSetFormula(formula);
			Sheet.OnCellValueChanged(baseCell);
			DocumentModel.CalculationChain.MarkupDependentsForRecalculationWithHistory(range, true);
		}
	}
}
