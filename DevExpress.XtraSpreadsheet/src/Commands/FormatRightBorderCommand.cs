/*
 * Declares the right-border formatting command. It supplies its command id, caption and
 * description string ids, image name and a BorderModifier to FormatBordersCommandBase, with no
 * execution or UI-state code of its own.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Localization;
	#region FormatRightBorderCommand
	public class FormatRightBorderCommand : FormatBordersCommandBase {
		public FormatRightBorderCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatRightBorder; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatRightBorder; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatRightBorderDescription; } }
		public override string ImageName { get { return "BorderRight"; } }
		protected override bool UseOfficeImage { get { return true; } }
		/// <summary>
		/// Rebuilds the modifier on each read from the current LineStyle and LineColor instead of
		/// caching one.
		/// </summary>
		protected internal override MergedBorderInfo BorderModifier { get { return MergedBorderInfo.CreateRightBorder(LineStyle, LineColor); } }
		#endregion
	}
	#endregion
}
