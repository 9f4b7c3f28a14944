/*
 * Applies a fixed accounting number format with the currency text placed after the number to the
 * selected cells. The inherited number-format command applies the string. This class also provides
 * the id and caption strings.
 */
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatNumberAccountingSwissCommand
	public class FormatNumberAccountingSwissCommand : ChangeSelectedCellsNumberFormatCommand {
		public FormatNumberAccountingSwissCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberAccountingSwiss; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberAccountingSwiss; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberAccountingSwissDescription; } }
		/// <summary>
		/// Unlike the prefix-currency variants, each numeric section ends with an escaped space and
		/// the bracketed currency token. Negatives begin with an escaped minus. Zero shows a quoted
		/// dash padded by ??, and _- reserves minus-sign width at both ends for alignment.
		/// </summary>
		protected internal override string FormatString { get { return @"_-* #,##0.00\ [$fr.-100C]_-;\-* #,##0.00\ [$fr.-100C]_-;_-* ""-""??\ [$fr.-100C]_-;_-@_-"; } }
		#endregion
	}
	#endregion
}
