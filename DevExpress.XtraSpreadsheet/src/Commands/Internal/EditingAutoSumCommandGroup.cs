/*
 * Defines the AutoSum command group for the spreadsheet UI, supplying its command id, caption and
 * description string ids, and image name. It also decides when the group is available: there must
 * be an active sheet, no drawing selected and no in-place editor open, and then sheet protection
 * is applied to the same state.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Commands.Internal {
	public class EditingAutoSumCommandGroup : SpreadsheetCommandGroup {
		public EditingAutoSumCommandGroup(ISpreadsheetControl control) : base(control) { }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FunctionsAutoSumCommandGroup; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FunctionsAutoSumCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.EditingAutoSumCommandGroup; } }
		public override string ImageName { get { return "FunctionSum"; } }
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// The base UI-state update is not called here, so this condition is the whole
			// availability check. The null test on ActiveSheet comes first, so Selection is never
			// read when there is no active sheet.
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, ActiveSheet != null && !ActiveSheet.Selection.IsDrawingSelected && !InnerControl.IsAnyInplaceEditorActive);
			// Runs after the editability restriction and works on the same state object.
			ApplyActiveSheetProtection(state);
		}
	}
}
