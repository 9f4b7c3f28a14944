/*
 * Base for command groups that perform no action themselves: ForceExecute is empty. A group is
 * visible, never checked, and enabled only when content is editable and an active sheet exists
 * that is not read-only.
 */
using DevExpress.Utils.Commands;
namespace DevExpress.XtraSpreadsheet.Commands.Internal {
    public abstract class SpreadsheetCommandGroup : SpreadsheetCommand {
        protected SpreadsheetCommandGroup(ISpreadsheetControl control) : base(control) {
        }
        public override void ForceExecute(ICommandUIState state) {
        }
        protected override void UpdateUIStateCore(ICommandUIState state) {
            state.Enabled = IsContentEditable && ActiveSheet != null && !ActiveSheet.ReadOnly;
            state.Visible = true;
            state.Checked = false;
        }
    }
}
