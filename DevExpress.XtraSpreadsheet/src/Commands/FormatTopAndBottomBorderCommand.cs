/*
 * Declares the top-and-bottom border formatting command. It hands FormatBordersCommandBase its id,
 * caption and description string ids, image name and a BorderModifier, and adds no execution or
 * UI-state logic.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Localization;
	#region FormatTopAndBottomBorderCommand
	public class FormatTopAndBottomBorderCommand : FormatBordersCommandBase {
		public FormatTopAndBottomBorderCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatTopAndBottomBorder; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatTopAndBottomBorder; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatTopAndBottomBorderDescription; } }
		public override string ImageName { get { return "BorderTopAndBottom"; } }
		/// <summary>
		/// Only LineColor is passed, so the inherited LineStyle is ignored by this command. The
		/// factory runs on every read.
		/// </summary>
		protected internal override MergedBorderInfo BorderModifier { get { return MergedBorderInfo.CreateTopAndBottomBorder(LineColor); } }
		#endregion
	}
	#endregion
}
