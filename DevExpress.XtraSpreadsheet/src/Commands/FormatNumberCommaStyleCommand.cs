/*
 * Applies a comma-style number format to the selected cells. The format is not a literal: it is
 * taken from the document's built-in number format cache at index 43 and rendered to text. The
 * inherited number-format command then applies that text.
 */
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatNumberCommaStyleCommand
	public class FormatNumberCommaStyleCommand : ChangeSelectedCellsNumberFormatCommand {
		public FormatNumberCommaStyleCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberAccounting; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberCommaStyle; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberCommaStyleDescription; } }
		public override string ImageName { get { return "FormatNumberCommaStyle"; } }
		protected internal override string FormatString {
			// The cache entry is looked up again on every read, and the document's DataContext
			// produces its text, so the applied string comes from the current document model.
			get { return InnerControl.DocumentModel.Cache.NumberFormatCache[43].GetFormatString(Control.InnerControl.DocumentModel.DataContext); }
		}
		#endregion
	}
	#endregion
}
