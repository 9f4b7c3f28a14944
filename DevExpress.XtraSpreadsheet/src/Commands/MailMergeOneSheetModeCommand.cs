/*
 * Mail-merge mode command for the "OneWorksheet" value. It treats this mode as the default: when
 * no MAILMERGEMODE name exists, its menu item is shown as checked. Otherwise it behaves like the
 * other mode commands.
 */
using System;
using System.Linq;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Data.Utils;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.Utils.Commands;

namespace DevExpress.XtraSpreadsheet.Commands {
	public class MailMergeOneSheetModeCommand : MailMergeModeCommand {
		public MailMergeOneSheetModeCommand(ISpreadsheetControl control) : base(control) { }

		protected override string ModeValue { get { return "\"OneWorksheet\""; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MailMergeOneSheetMode; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeOneSheetModeCommandDescription; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeOneSheetModeCommand; } }
		public override string ImageName { get { return "SingleSheet"; } }
				
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// The base runs first because it sets Checked to false when the name is missing.
			// Forcing true afterwards makes this mode appear selected in a workbook where no mode
			// was ever set.
			if (!DocumentModel.DefinedNames.Contains("MAILMERGEMODE")) {
				base.UpdateUIStateCore(state);
				state.Checked = true;
				return;
			}
			// When the name exists, the check state comes only from comparing its value with
			// "OneWorksheet".
			base.UpdateUIStateCore(state);
		}
	}
}
