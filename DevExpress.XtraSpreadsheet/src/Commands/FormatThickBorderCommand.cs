/*
 * Applies a thick box border to the selected cells. It reuses FormatBordersCommandBase and
 * supplies only the command identifier, texts, image and the border to merge.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.Model;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Office.Localization;
#region FormatThickBorderCommand
namespace DevExpress.XtraSpreadsheet.Commands {
	#region FormatThickBorderCommand
    public class FormatThickBorderCommand : FormatBordersCommandBase {
		public FormatThickBorderCommand(ISpreadsheetControl control) 
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatThickBorder; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatThickBorder; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatThickBorderDescription; } }
		public override string ImageName { get { return "BordersOutsideThick"; } }
		/// <summary>
		/// A new MergedBorderInfo is built from the current LineColor on each read, so a change to
		/// LineColor shows up the next time the border is taken.
		/// </summary>
		protected internal override MergedBorderInfo BorderModifier { get { return MergedBorderInfo.CreateThickBoxBorder(LineColor); } }
		#endregion
	}
	#endregion
}
#endregion
