/*
 * Declares the bottom-border formatting command. It supplies its command id, caption and
 * description string ids, image name and a BorderModifier to FormatBordersCommandBase, and adds no
 * execution or UI-state logic of its own.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Localization;
	#region FormatBottomBorderCommand
	public class FormatBottomBorderCommand : FormatBordersCommandBase {
		public FormatBottomBorderCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatBottomBorder; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatBottomBorder; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatBottomBorderDescription; } }
		public override string ImageName { get { return "BorderBottom"; } }
		protected override bool UseOfficeImage { get { return true; } }
		/// <summary>
		/// Calls the factory on every read instead of caching a value, so the current LineStyle and
		/// LineColor are picked up each time.
		/// </summary>
		protected internal override MergedBorderInfo BorderModifier { get { return MergedBorderInfo.CreateBottomBorder(LineStyle, LineColor); } }
		#endregion
	}
	#endregion
}
