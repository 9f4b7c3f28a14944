/*
 * Defines the Find and Select command group. It uses the office image named Find, is always
 * visible, and is enabled only while a worksheet is active, no drawing is selected and no in-place
 * editor is open.
 */
#region Using Directives
using DevExpress.Office.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
#endregion
namespace DevExpress.XtraSpreadsheet.Commands.Internal {
	#region EditingFindAndSelectCommandGroup
	public class EditingFindAndSelectCommandGroup : SpreadsheetCommandGroup {
		public EditingFindAndSelectCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_EditingFindAndSelectCommandGroup; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_EditingFindAndSelectCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.EditingFindAndSelectCommandGroup; } }
		protected override bool UseOfficeImage { get { return true; } }
		public override string ImageName { get { return "Find"; } }
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// All three conditions must hold. A null active sheet short-circuits before Selection
			// is read, so having no sheet disables the group instead of throwing.
			state.Enabled  = ActiveSheet != null && !ActiveSheet.Selection.IsDrawingSelected && !InnerControl.IsAnyInplaceEditorActive;
			// Visibility is set unconditionally, so the group stays shown even when it is
			// disabled.
			state.Visible = true;
		}
	}
	#endregion
}
