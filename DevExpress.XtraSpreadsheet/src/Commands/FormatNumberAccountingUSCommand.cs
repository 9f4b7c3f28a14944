/*
 * Applies a fixed dollar accounting number format to the selected cells. The inherited
 * number-format command applies the string that FormatString returns. This class also provides the
 * id and caption strings.
 */
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatNumberAccountingUSCommand
	public class FormatNumberAccountingUSCommand : ChangeSelectedCellsNumberFormatCommand {
		public FormatNumberAccountingUSCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberAccountingUS; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberAccountingUS; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberAccountingUSDescription; } }
		/// <summary>
		/// The sections follow the Euro layout: negatives are wrapped in escaped parentheses, and
		/// _( and _) reserve parenthesis width for alignment. Zero shows a quoted dash padded by
		/// ??, and text gets the same side padding.
		/// </summary>
		protected internal override string FormatString { get { return @"_([$$-409]* #,##0.00_);_([$$-409]* \(#,##0.00\);_([$$-409]* ""-""??_);_(@_)"; } }
		#endregion
	}
 
  #endregion
}
