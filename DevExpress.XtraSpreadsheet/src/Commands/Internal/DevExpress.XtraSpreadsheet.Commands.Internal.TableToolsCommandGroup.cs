/*
 * Tools group whose activity depends on the selection. IsToolsActive reports true only when the
 * active sheet's selection resolves to a table and no drawing object is selected. The group has no
 * caption or description of its own (both are MenuCmd_None).
 */
namespace DevExpress.XtraSpreadsheet.Commands.Internal {
    public class TableToolsCommandGroup : SpreadsheetToolsCommandGroup {
        public TableToolsCommandGroup(ISpreadsheetControl control) : base(control) {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.TableToolsCommandGroup; } }
        public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_None; } }
        public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_None; } }
        /// <summary>
        /// Each condition returns false early: no active sheet, no active table, or a drawing
        /// selected. Selecting a drawing that lies over a table therefore still gives false.
        /// </summary>
        protected override bool IsToolsActive() {
            if (ActiveSheet == null)
                return false;
            DevExpress.XtraSpreadsheet.Model.SheetViewSelection selection = ActiveSheet.Selection;
            if (selection.TryGetActiveTable() == null || selection.IsDrawingSelected)
                return false;
            return true;
        }
    }
}
