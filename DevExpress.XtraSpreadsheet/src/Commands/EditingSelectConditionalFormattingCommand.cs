/*
 * Selects every conditional-formatting area on the active sheet. GetRanges walks the sheet's
 * ConditionalFormattings collection and passes a clone of each one's CellRange to
 * EditingSelectSpecificRangesCommand. That base class replaces the selection with these ranges, or
 * shows a warning when none exist.
 */
#region Using Directives
using DevExpress.Office.Utils;
using DevExpress.Office.Services.Implementation;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Model;
using System.Collections.Generic;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using Commands = System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommand>;
#endregion
namespace DevExpress.XtraSpreadsheet.Commands {
	#region EditingSelectConditionalFormattingCommand
	public class EditingSelectConditionalFormattingCommand : EditingSelectSpecificRangesCommand {
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.EditingSelectConditionalFormatting; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_EditingSelectConditionalFormatting; } }
		public override XtraSpreadsheetStringId DescriptionStringId {
			get { return XtraSpreadsheetStringId.MenuCmd_EditingSelectConditionalFormattingDescription; }
		}
		#endregion
		public EditingSelectConditionalFormattingCommand(ISpreadsheetControl control) : base(control) {
		}
		protected override IList<CellRangeBase> GetRanges() {
			List<CellRangeBase> result = new List<CellRangeBase>();
			// Each item adds one range in collection order, with no merging of overlapping or
			// duplicate areas. The result of Clone() is added in place of the formatting's own
			// CellRange object.
			foreach (ConditionalFormatting conFormatting in ActiveSheet.ConditionalFormattings)
				result.Add(conFormatting.CellRange.Clone());
			return result;
		}
	}
	#endregion
}
