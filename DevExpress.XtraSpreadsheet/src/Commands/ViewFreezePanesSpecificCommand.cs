/*
 * Shared base for the freeze-pane commands. ExecuteCore builds a range from the active view's
 * top-left cell to the bottom-right cell of the layout's visible range, then hands it to the
 * abstract Modify. All of this runs inside one UI-initiated document update.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.XtraSpreadsheet.Utils;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.Utils.Commands;
	#region ViewFreezePanesSpecificCommand
	public abstract class ViewFreezePanesSpecificCommand : SpreadsheetMenuItemSimpleCommand {
		protected ViewFreezePanesSpecificCommand(ISpreadsheetControl control) : base(control) { }
		protected internal override void ExecuteCore() {
			DocumentModel.BeginUpdateFromUI();
			try {
				CellPosition topLeft = ActiveSheet.ActiveView.TopLeftCell;
				CellPosition bottomRight = InnerControl.DesignDocumentLayout.VisibleRange.BottomRight;
				Modify(new DevExpress.XtraSpreadsheet.Model.CellRange(ActiveSheet, topLeft, bottomRight));
			}
			finally {
				// Placed in finally so the UI update is ended even if Modify throws.
				DocumentModel.EndUpdateFromUI();
			}
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// ExecuteCore expects an active sheet. Here the condition requires one, with no
			// drawing selected and no in-place editor open. Window-locking workbook protection is
			// applied afterwards.
			ApplyCommandRestrictionOnEditableControl(state, Options.InnerBehavior.FreezePanes, ActiveSheet != null && !ActiveSheet.Selection.IsDrawingSelected && !InnerControl.IsAnyInplaceEditorActive);
			ApplyWorkbookProtection(state, WorkbookProtection.LockWindows);
		}
		protected internal abstract void Modify(CellRange visibleRange);
	}
	#endregion
}
