/*
 * Applies a fixed accounting number format with the yuan symbol to the selected cells. The
 * inherited number-format command applies the string that FormatString returns. This class also
 * sets the command id and caption strings.
 */
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatNumberAccountingPRCCommand
	public class FormatNumberAccountingPRCCommand : ChangeSelectedCellsNumberFormatCommand {
		public FormatNumberAccountingPRCCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberAccountingPRC; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberAccountingPRC; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberAccountingPRCDescription; } }
		/// <summary>
		/// Sections cover positive, negative, zero and text values. Negatives take a literal
		/// escaped minus instead of parentheses, and the _ followed by a space pads by one space
		/// width on each side. Zero shows a quoted dash.
		/// </summary>
		protected internal override string FormatString { get { return @"_ [$¥-804]* #,##0.00_ ;_ [$¥-804]* \-#,##0.00_ ;_ [$¥-804]* ""-""??_ ;_ @_ "; } }
		#endregion
	}
 
  #endregion
}
