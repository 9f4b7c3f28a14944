/*
 * Applies a decimal number format, taken from the document's number format cache at index 2,
 * through the gallery-based number-format base. NumberFormat exposes the cached format object.
 * FormatString renders that object to text with the document's DataContext, so both members
 * describe the same entry.
 */
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model.History;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatNumberDecimalCommand
	public class FormatNumberDecimalCommand : ChangeSelectedCellsNumberFormatGalleryCommand {
		public FormatNumberDecimalCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberDecimal; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberDecimal; } }
		protected internal override NumberFormat NumberFormat {
			get { return InnerControl.DocumentModel.Cache.NumberFormatCache[2]; }
		}
		/// <summary>
		/// This renders the same object that NumberFormat returns, so the format object and its
		/// text cannot point at different cache entries.
		/// </summary>
		protected internal override string FormatString { get { return NumberFormat.GetFormatString(Control.InnerControl.DocumentModel.DataContext); } }
		public override string ImageName { get { return "FormatNumberDecimal"; } }
		#endregion
	}
 
  #endregion
}
