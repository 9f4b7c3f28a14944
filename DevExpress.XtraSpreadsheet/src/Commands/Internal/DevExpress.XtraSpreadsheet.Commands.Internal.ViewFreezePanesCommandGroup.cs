/*
 * Command group for the freeze-panes menu. It replaces the base group's enablement rule with one
 * driven by the FreezePanes behavior option and workbook window protection. Like its base, it does
 * nothing when executed directly.
 */
namespace DevExpress.XtraSpreadsheet.Commands.Internal {
    public class ViewFreezePanesCommandGroup : SpreadsheetCommandGroup {
        public ViewFreezePanesCommandGroup(ISpreadsheetControl control) : base(control) {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ViewFreezePanesCommandGroup; } }
        public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_ViewFreezePanesCommandGroup; } }
        public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_ViewFreezePanesCommandGroupDescription; } }
        public override string ImageName { get { return "FreezePanes"; } }
        /// <summary>
        /// The base SpreadsheetCommandGroup rule is not called, so a read-only sheet does not
        /// disable this group here.
        /// </summary>
        protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
            // Passes the FreezePanes behavior option together with a condition that needs an
            // active sheet and no open in-place editor. The helper is named for restrictions on an
            // editable control.
            ApplyCommandRestrictionOnEditableControl(state, Options.InnerBehavior.FreezePanes, ActiveSheet != null && !InnerControl.IsAnyInplaceEditorActive);
            // Applied after the behavior restriction, so the LockWindows workbook protection is
            // checked on top of that result.
            ApplyWorkbookProtection(state, WorkbookProtection.LockWindows);
        }
    }
}
