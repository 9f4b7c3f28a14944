/*
 * Clears everything from the selected cells, or deletes the selected shapes when a drawing is
 * selected. ExecuteCore opens a UI update batch and starts recording affected cells. It then
 * either removes drawings from the current container, or runs CheckError and clears each selected
 * range through ModifyRange if no error is found. Editability alone sets the UI state, and sheet
 * protection then narrows it; for drawings, protection also depends on whether objects are locked.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatClearAllCommand
	public class FormatClearAllCommand : ClearSelectedCellsCommand {
		public FormatClearAllCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatClearAll; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatClearAll; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatClearAllDescription; } }
		public override string ImageName { get { return "ClearAll"; } }
		protected internal override void ExecuteCore() {
			DocumentModel.BeginUpdateFromUI();
			DocumentModel.BeginStoreAffectedCells(AffectedItemsAction.Paste);
			try {
				SheetViewSelection selection = ActiveSheet.Selection;
				if (selection.IsDrawingSelected) {
					RemoveDrawings(selection);
				}
				else {
					// CheckError may delete overlapping pivot tables before it returns false; when
					// it returns true, no range is cleared.
					if (!CheckError()) {
						IList<CellRange> selectedRanges = selection.SelectedRanges;
						foreach (CellRange range in selectedRanges)
							ModifyRange(range);
					}
				}
			}
			finally {
				DocumentModel.EndUpdateFromUI();
				DocumentModel.EndStoreAffectedItems();
			}
		}
		void RemoveDrawings(SheetViewSelection selection) {
			if (selection.IsDefaultContainer) {
				ActiveSheet.RemoveDrawings(selection.SelectedDrawingIndexes, true);
			}
			else {
				GroupShape groupShape = selection.CurrentContainer as GroupShape;
				if (groupShape != null) {
					groupShape.RemoveDrawings(selection.SelectedDrawingIndexes, true);
					// If the selection is still inside this group after its shapes are removed,
					// RestoreDrawingContainer is called so the selection does not stay in the
					// group.
					if (selection.CurrentContainer == groupShape)
						selection.RestoreDrawingContainer();
				}
			}
		}
		protected internal override void ModifyRange(CellRange range) {
			try {
				ActiveSheet.ClearAll(range, ErrorHandler);
			}
			catch (Exception e) {
				Control.ShowWarningMessage(e.Message);
			}
		}
		protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
			state.Enabled = !InnerControl.IsInplaceEditorActive && IsContentEditable && (ActiveSheet != null);
			if (ActiveSheet == null)
				return;
			SheetViewSelection selection = ActiveSheet.Selection;
			if (selection.IsDrawingSelected) {
				ApplyActiveSheetProtection(state, Protection != null && !Protection.ObjectsLocked);
			}
			else
				ApplyActiveSheetProtection(state);
		}
	}
	#endregion
}
