/*
 * Reduces the number of decimal places in the selected cells' number format. The shared
 * increase/decrease base hands a format string to ProcessFormat. This class returns the result of
 * NumberFormat.DecreaseDecimal for that string and also sets the id, caption strings and image
 * name.
 */
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatNumberDecreaseDecimalCommand
	public class FormatNumberDecreaseDecimalCommand : FormatNumberIncreaseDecreaseDecimalCommand {
		public FormatNumberDecreaseDecimalCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberDecreaseDecimal; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberDecreaseDecimal; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberDecreaseDecimalDescription; } }
		public override string ImageName { get { return "FormatNumberDecreaseDecimal"; } }
		#endregion
		/// <summary>
		/// The transformation is delegated to DecreaseDecimal, which receives the document's
		/// DataContext along with the incoming format string.
		/// </summary>
		protected internal override string ProcessFormat(string formatString) {
			return NumberFormat.DecreaseDecimal(formatString, DocumentModel.DataContext);
		}
	}
	#endregion
}
