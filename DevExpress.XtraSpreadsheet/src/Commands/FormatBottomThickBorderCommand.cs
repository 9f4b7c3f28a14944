/*
 * Declares the thick bottom-border formatting command. It hands FormatBordersCommandBase its
 * command id, caption and description string ids, image name and a BorderModifier, with no
 * execution or UI-state code of its own.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Localization;
	#region FormatBottomThickBorderCommand
	public class FormatBottomThickBorderCommand : FormatBordersCommandBase {
		public FormatBottomThickBorderCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatBottomThickBorder; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatBottomThickBorder; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatBottomThickBorderDescription; } }
		public override string ImageName { get { return "BorderBottomThick"; } }
		/// <summary>
		/// Only LineColor reaches the factory, so the inherited LineStyle has no effect. The
		/// factory is called again on each read.
		/// </summary>
		protected internal override MergedBorderInfo BorderModifier { get { return MergedBorderInfo.CreateThickBottomBorder(LineColor); } }
		#endregion
	}
	#endregion
}
