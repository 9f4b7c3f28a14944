/*
 * Declares the top and double-bottom border formatting command. It supplies
 * FormatBordersCommandBase with its id, caption and description string ids, image name and a
 * BorderModifier, and contributes no execution or UI-state logic of its own.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Localization;
	#region FormatTopAndDoubleBottomBorderCommand
	public class FormatTopAndDoubleBottomBorderCommand : FormatBordersCommandBase {
		public FormatTopAndDoubleBottomBorderCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatTopAndDoubleBottomBorder; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatTopAndDoubleBottomBorder; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatTopAndDoubleBottomBorderDescription; } }
		public override string ImageName { get { return "BorderTopAndBottomDouble"; } }
		/// <summary>
		/// Takes only LineColor, leaving the inherited LineStyle unused here. A modifier is
		/// requested from the factory again on each read.
		/// </summary>
		protected internal override MergedBorderInfo BorderModifier { get { return MergedBorderInfo.CreateTopAndDoubleBottomBorder(LineColor); } }
		#endregion
	}
	#endregion
}
