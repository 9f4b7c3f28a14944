/*
 * Toggles the Locked protection flag on the selected cells. The active cell's actual Locked value
 * sets the checked state of the UI. The value to apply is the inverse of that checked state. The
 * command acts as its own format modifier, writing the value into the Protection of each selected
 * cell through the batch-update accessor.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
    #region FormatCellLockedCommand
    public class FormatCellLockedCommand : SpreadsheetChangeSelectedCellsFormattingCommand<bool>, IFormatModifier<bool> {
        public FormatCellLockedCommand(ISpreadsheetControl control)
            : base(control) {
        }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatCellLocked; } }
        public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ToggleCellLocked; } }
        public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ToggleCellLockedDescription; } }
        protected internal override void UpdateUIState(ICommandUIState state, bool activeCellValue) {
            state.Checked = activeCellValue;
        }
        protected internal override bool GetNewValue(IValueBasedCommandUIState<bool> state) {
            // Inverts the checked state, so a locked active cell leads to unlocking the selection
            // and an unlocked one leads to locking it.
            return !state.Checked;
        }
        protected internal override bool GetActiveCellValue(ICell cell) {
            return cell.ActualProtection.Locked;
        }
        protected override IFormatModifier<bool> CreateFormatPropertyModifier() {
            return this;
        }
        void IFormatModifier<bool>.Modify(IFormatBaseBatchUpdateable accessor, bool value) {
            accessor.Protection.Locked = value;
        }
    }
    #endregion
}
