/*
 * Picks the sheet just before the current one for the shared active-sheet change command. It has
 * no menu caption, only a description string.
 */
using System.Collections.Generic;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region MoveToPreviousSheetCommand
	public class MoveToPreviousSheetCommand : ChangeActiveSheetCommandBase {
		public MoveToPreviousSheetCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MoveToPreviousSheet; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MoveToPreviousSheetDescription; } }
		protected internal override InternalSheetBase GetActualSheet(List<InternalSheetBase> sheets, int currentIndex) {
			// An index of zero or less returns null, meaning there is no earlier sheet, and the
			// command never wraps around to the last sheet.
			if (currentIndex <= 0)
				return null;
			return sheets[currentIndex - 1];
		}
	}
	#endregion
}
