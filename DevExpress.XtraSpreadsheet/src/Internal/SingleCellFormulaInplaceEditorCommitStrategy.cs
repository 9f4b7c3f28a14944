/*
 * Commits a formula to the edited cell and returns success without writing when
 * ShouldCommitCellFormula declines; otherwise the shared single-cell commit runs.
 */
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Internal
{
	public class SingleCellFormulaInplaceEditorCommitStrategy : SingleCellInplaceEditorCommitStrategy {
		public SingleCellFormulaInplaceEditorCommitStrategy(ICellInplaceEditorCommitControllerOwner owner, Worksheet sheet, CellPosition position)
			: base(owner, sheet, position) {
		}
		#region Properties
		protected override bool IsFormula { get { return true; } }
		#endregion
		
		protected override bool CommitCore(string text) {
			if (!ShouldCommitCellFormula(text, Sheet[CellPosition]))
				return true;
			return base.CommitCore(text);
		}
		protected override void AssignCellValue(ICell cell, string text) {
			cell.SetTextSmart(text);
			// In manual mode the edited formula cell is calculated at once, and BoundedRanges,
			// when present, is told that the cell was calculated. Other modes leave recalculation
			// to the base CommitCore.
			if (cell.HasFormula && cell.Worksheet.Workbook.Properties.CalculationOptions.CalculationMode == ModelCalculationMode.Manual) {
				DocumentModel.CalculationChain.CalculateCell(cell);
				if(cell.Worksheet.BoundedRanges != null)
					cell.Worksheet.BoundedRanges.OnCellCalculated(cell);
			}
		}
	}
}
