/*
 * Applies a fixed pound-sterling accounting number format to the selected cells. The inherited
 * number-format command applies the string from FormatString. This class also supplies the id and
 * caption strings.
 */
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model.History;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatNumberAccountingUKCommand
	public class FormatNumberAccountingUKCommand : ChangeSelectedCellsNumberFormatCommand {
		public FormatNumberAccountingUKCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberAccountingUK; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberAccountingUK; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberAccountingUKDescription; } }
		/// <summary>
		/// The currency token comes first in each numeric section, and negatives put the escaped
		/// minus before it. The _- codes pad by one minus-sign width at both ends, so signed and
		/// unsigned values align. Zero shows as a quoted dash.
		/// </summary>
		protected internal override string FormatString { get { return @"_-[$£-809]* #,##0.00_-;\-[$£-809]* #,##0.00_-;_-[$£-809]* ""-""??_-;_-@_-"; } }
		#endregion
	}
 
  #endregion
}
