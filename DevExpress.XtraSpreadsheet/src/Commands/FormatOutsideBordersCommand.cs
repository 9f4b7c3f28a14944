/*
 * Declares the outside-borders formatting command. It gives FormatBordersCommandBase its id,
 * caption and description string ids, image name and a BorderModifier, and contributes no
 * execution or UI-state logic of its own.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Localization;
	#region FormatOutsideBordersCommand
	public class FormatOutsideBordersCommand : FormatBordersCommandBase {
		public FormatOutsideBordersCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatOutsideBorders; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatOutsideBorders; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatOutsideBordersDescription; } }
		public override string ImageName { get { return "BordersOutside"; } }
		protected override bool UseOfficeImage { get { return true; } }
		/// <summary>
		/// Both LineStyle and LineColor are passed, and the outline factory runs again on every
		/// read, so later changes to either value are used.
		/// </summary>
		protected internal override MergedBorderInfo BorderModifier { get { return MergedBorderInfo.CreateOutlineBorders(LineStyle, LineColor); } }
		#endregion
	}
	#endregion
}
