/*
 * Serves as the outline Group menu group. Executing it runs the base group's empty ForceExecute
 * and then raises a UI update. Its enabled state is built in three steps: the Group behavior
 * option together with a sheet and selection condition, then a pivot-table check, then active
 * sheet protection.
 */
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Internal;
namespace DevExpress.XtraSpreadsheet.Commands.Internal {
	#region OutlineGroupCommandGroup
	[SubstituteImageName("SpreadsheetGroup")]
	public class OutlineGroupCommandGroup : SpreadsheetCommandGroup {
		public OutlineGroupCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_GroupCommand; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_OutlineGroupCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.OutlineGroupCommandGroup; } }
		public override string ImageName { get { return "Group"; } }
		/// <summary>
		/// The base group's ForceExecute has an empty body, so the UI refresh below is this
		/// method's only effect.
		/// </summary>
		public override void ForceExecute(ICommandUIState state) {
			base.ForceExecute(state);
			// Refreshes UI state after grouping, since dependent command states may have changed.
			Control.InnerControl.RaiseUpdateUI();
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// The condition passed here needs an active sheet, no selected comment and no open
			// in-place editor.
			ApplyCommandRestrictionOnEditableControl(state, Options.InnerBehavior.Group.Group, ActiveSheet != null && !ActiveSheet.Selection.IsCommentSelected && !InnerControl.IsAnyInplaceEditorActive);
			// Disabled when any selected range touches a pivot table; with no active sheet this
			// line leaves the state unchanged.
			state.Enabled &= ActiveSheet == null || !(ActiveSheet.PivotTables.GetRangesItems(ActiveSheet.Selection.SelectedRanges, true).Count > 0);
			// Runs last, after the option and pivot checks have set the state.
			ApplyActiveSheetProtection(state);  
		}
	}
	#endregion
}
