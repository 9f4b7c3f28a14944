/*
 * Applies a fixed Euro accounting number format to the selected cells. This class only supplies
 * the format string, together with its id and caption strings. The inherited number-format command
 * applies the string to the selection.
 */
using System.Windows.Forms;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.Office.Services.Implementation;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Services.Implementation;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatNumberAccountingEuroCommand
	public class FormatNumberAccountingEuroCommand : ChangeSelectedCellsNumberFormatCommand {
		public FormatNumberAccountingEuroCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberAccountingEuro; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberAccountingEuro; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberAccountingEuroDescription; } }
		/// <summary>
		/// The four semicolon-separated sections format positive, negative, zero and text values.
		/// Negatives appear in parentheses, and zero appears as a quoted dash followed by ??
		/// digit-width padding. The _( and _) codes reserve parenthesis-wide space, so positive and
		/// negative numbers line up. The doubled quotes are escaped quotes inside the verbatim
		/// string.
		/// </summary>
		protected internal override string FormatString { get { return @"_([$€-2]\ * #,##0.00_);_([$€-2]\ * \(#,##0.00\);_([$€-2]\ * ""-""??_);_(@_)"; } }
		#endregion
	}
 
  #endregion
}
