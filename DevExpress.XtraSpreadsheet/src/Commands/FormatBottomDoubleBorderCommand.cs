/*
 * Declares the bottom double-border formatting command. It gives FormatBordersCommandBase its id,
 * caption and description string ids, image name and a BorderModifier, and it has no execution or
 * UI-state logic of its own.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Localization;
	#region FormatBottomDoubleBorderCommand
	public class FormatBottomDoubleBorderCommand : FormatBordersCommandBase {
		public FormatBottomDoubleBorderCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatBottomDoubleBorder; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatBottomDoubleBorder; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatBottomDoubleBorderDescription; } }
		public override string ImageName { get { return "BorderBottomDouble"; } }
		/// <summary>
		/// Only LineColor is passed, so the inherited LineStyle plays no part here. A modifier is
		/// built again on every read.
		/// </summary>
		protected internal override MergedBorderInfo BorderModifier { get { return MergedBorderInfo.CreateBottomDoubleBorder(LineColor); } }
		#endregion
	}
	#endregion
}
