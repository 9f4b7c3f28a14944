/*
 * Declares the top and thick-bottom border formatting command. It gives FormatBordersCommandBase
 * its command id, caption and description string ids, image name and a BorderModifier, and has no
 * execution or UI-state logic of its own.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Localization;
	#region FormatTopAndThickBottomBorderCommand
	public class FormatTopAndThickBottomBorderCommand : FormatBordersCommandBase {
		public FormatTopAndThickBottomBorderCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatTopAndThickBottomBorder; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatTopAndThickBottomBorder; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatTopAndThickBottomBorderDescription; } }
		public override string ImageName { get { return "BorderTopAndBottomThick"; } }
		/// <summary>
		/// LineColor is the only value passed, so the inherited LineStyle does not affect the
		/// result. The factory is called anew on every read.
		/// </summary>
		protected internal override MergedBorderInfo BorderModifier { get { return MergedBorderInfo.CreateTopAndThickBottomBorder(LineColor); } }
		#endregion
	}
	#endregion
}
