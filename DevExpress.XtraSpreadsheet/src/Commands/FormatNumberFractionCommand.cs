/*
 * Applies a fraction number format, taken from the document's number format cache at index 12,
 * through the gallery-based number-format base. NumberFormat returns the cached object.
 * FormatString renders it to text with the document's DataContext, so the displayed and applied
 * formats come from one entry.
 */
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model.History;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatNumberFractionCommand
	public class FormatNumberFractionCommand : ChangeSelectedCellsNumberFormatGalleryCommand {
		public FormatNumberFractionCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatNumberFraction; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatNumberFraction; } }
		protected internal override NumberFormat NumberFormat {
			get { return InnerControl.DocumentModel.Cache.NumberFormatCache[12]; }
		}
		/// <summary>
		/// Deriving the text from NumberFormat keeps this string and the format object tied to
		/// cache index 12; changing one index alone would not split them.
		/// </summary>
		protected internal override string FormatString { get { return NumberFormat.GetFormatString(Control.InnerControl.DocumentModel.DataContext); } }
		public override string ImageName { get { return "FormatNumberFraction"; } }
		#endregion
	}
	#endregion
}
