/*
 * Describes the Insert Cells command group: its id, caption and description string ids, and image
 * name. Its enabled state starts from what the base class computes and is then narrowed.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Commands.Internal {
	public class InsertCellsCommandGroup : SpreadsheetCommandGroup {
		public InsertCellsCommandGroup(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertCellsCommandGroup; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertCellsCommandGroup; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertCellsCommandGroupDescription; } }
		public override string ImageName { get { return "InsertCellsCommandGroup"; } }
		protected override void UpdateUIStateCore(ICommandUIState state) {
			base.UpdateUIStateCore(state);
			// The &= keeps the base result. The group stays enabled only if the base allowed it, a
			// sheet is active, no drawing is selected and no in-place editor is open. The null
			// check comes first, so Selection is never read on a missing sheet.
			state.Enabled &= ActiveSheet != null && !ActiveSheet.Selection.IsDrawingSelected && !InnerControl.IsAnyInplaceEditorActive;
		}
	}
}
