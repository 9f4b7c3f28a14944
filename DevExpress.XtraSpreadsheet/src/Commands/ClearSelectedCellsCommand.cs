/*
 * Provides the shared flow for commands that clear something from the selected cells of the active
 * sheet. ExecuteCore wraps a loop over the selected ranges in a UI update batch and passes each
 * range to ModifyRange, which subclasses implement. CheckError is a separate pre-check that
 * subclasses call themselves. The UI state is enabled only when a sheet is active, no drawing is
 * selected and no in-place editor is open.
 */
using System.Collections.Generic;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region ClearSelectedCellsCommand
	public abstract class ClearSelectedCellsCommand : SpreadsheetMenuItemSimpleCommand {
		protected ClearSelectedCellsCommand(ISpreadsheetControl control)
			: base(control) {
		}
		protected internal override void ExecuteCore() {
			DocumentModel.BeginUpdateFromUI();
			try {
				IList<CellRange> selectedRanges = ActiveSheet.Selection.SelectedRanges;
				foreach (CellRange range in selectedRanges)
					ModifyRange(range);
			}
			finally {
				// Ending the batch in finally keeps BeginUpdateFromUI and EndUpdateFromUI paired
				// even when ModifyRange throws.
				DocumentModel.EndUpdateFromUI();
			}
		}
		#region SelectedCellsCommand
		protected internal abstract void ModifyRange(CellRange range);
		/// <summary>
		/// Returns true after reporting the first error found, and false when the caller may go on.
		/// A pivot-table error stops the check at once. Otherwise the pivot tables overlapping the
		/// selection are removed, and the bounded ranges are checked after that.
		/// </summary>
		protected internal virtual bool CheckError() {
			PivotTableCollection collection = ActiveSheet.PivotTables;
			IList<CellRange> selectedRanges = ActiveSheet.Selection.SelectedRanges;
			IModelErrorInfo check = collection.CanRangesRemove(selectedRanges, true, RemoveCellMode.ShiftCellsLeft);
			if (check != null) {
				ErrorHandler.HandleError(check);
				return true;
			}
			else {
				IList<PivotTable> pivotTables = collection.GetRangesItems(selectedRanges, true);
				foreach (PivotTable pivotTable in pivotTables) {
					PivotTableRemoveCommand cmd = new PivotTableRemoveCommand(pivotTable);
					cmd.Execute();
				}
			}
			return CheckErrorsChangeBoundedRanges(selectedRanges);
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, ActiveSheet != null && !ActiveSheet.Selection.IsDrawingSelected && !InnerControl.IsInplaceEditorActive);
		}
		bool CheckErrorsChangeBoundedRanges(IList<CellRange> selectedRanges) {
			foreach (CellRange range in selectedRanges) {
				IModelErrorInfo check = ActiveSheet.BoundedRanges.CanRangeChange(range);
				if (check != null) {
					ErrorHandler.HandleError(check);
					return true;
				}
			}
			return false;
		}
		#endregion
	}
	#endregion
}
