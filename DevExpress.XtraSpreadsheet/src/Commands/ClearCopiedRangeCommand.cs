/*
 * Clears the document model's copied range and, when a sheet is active, deselects all of that
 * sheet's shapes. Its UI state is set to enabled, visible and unchecked, and then passed through
 * the restriction tied to the copy behavior option.
 */
using System.ComponentModel;

using DevExpress.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Menu;

namespace DevExpress.XtraSpreadsheet.Commands {
	public class ClearCopiedRangeCommand : SpreadsheetMenuItemSimpleCommand {
		public ClearCopiedRangeCommand(ISpreadsheetControl control)
			: base(control) {
		}
		[Description("")]
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ClearCopiedRange; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		protected internal override void ExecuteCore() {
			DocumentModel.ClearCopiedRange();
			// ActiveSheet can be null, so shape deselection is skipped when no sheet is active.
			if (ActiveSheet != null)
				ActiveSheet.DeselectAllShapes();
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			state.Enabled = true;
			state.Visible = state.Enabled;
			state.Checked = false;
			// Applied after the defaults above, so no change it makes to the state is overwritten.
			ApplyCommandsRestriction(state, Options.InnerBehavior.Copy);
		}
	}
}
