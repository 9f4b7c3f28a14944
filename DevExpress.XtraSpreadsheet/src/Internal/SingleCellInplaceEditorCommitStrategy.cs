/*
 * Base for committing editor text to the single cell at CellPosition. CommitCore gets the cell
 * from Sheet[CellPosition] and lets the subclass assign the text. It then recalculates marked
 * cells unless calculation is manual, records circular references, and best-fits the column when
 * that is allowed.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Layout.Engine;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Layout.Engine.Commands;


namespace DevExpress.XtraSpreadsheet.Internal {
	public abstract class SingleCellInplaceEditorCommitStrategy : InplaceEditorCommitStrategy {
		protected abstract void AssignCellValue(ICell cell, string text);
		protected SingleCellInplaceEditorCommitStrategy(ICellInplaceEditorCommitControllerOwner owner, Worksheet sheet, CellPosition position)
			: base(owner, sheet, position) {
		}
		/// <summary>
		/// Empty text on a position with no existing cell is ignored unless CommitMode is Always,
		/// so an untouched empty cell stays absent.
		/// </summary>
		protected override bool IgnoreEmptyValue(string text) {
			if (CommitMode != CellEditorCommitMode.Always)
				if (string.IsNullOrEmpty(text)) {
					ICell cell = Sheet.TryGetCell(CellPosition.Column, CellPosition.Row);
					if (cell == null)
						return true;
				}
			return false;
		}
		protected override bool CommitCore(string text) {
			ICell cell = Sheet[CellPosition];
			AssignCellValue(cell, text);
			if (Sheet.Workbook.Properties.CalculationOptions.CalculationMode != XtraSpreadsheet.Model.ModelCalculationMode.Manual)
				DocumentModel.CalculationChain.CalculateWorkbookIfHasMarkedCells();
			// This assignment replaces any earlier value, and it is true when either the cell or
			// the document reports circular references.
			CircularReferenceFound = cell.HasCircularReferences() || DocumentModel.HasCircularReferences;
			// Auto-fit runs only when no circular reference was found and both column resizing and
			// auto-fit are allowed.
			if (!CircularReferenceFound && DocumentModel.BehaviorOptions.Column.ResizeAllowed && DocumentModel.BehaviorOptions.Column.AutoFitAllowed)
				Sheet.TryBestFitColumn(cell, ColumnBestFitMode.InplaceEditorMode);
			return true;
		}
	}
}
