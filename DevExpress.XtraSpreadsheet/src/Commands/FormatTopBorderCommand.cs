/*
 * Declares the top-border formatting command. It supplies FormatBordersCommandBase with its id,
 * caption and description string ids, image name and a BorderModifier, and adds no execution or
 * UI-state logic of its own.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Localization;
	#region FormatTopBorderCommand
	public class FormatTopBorderCommand : FormatBordersCommandBase {
		public FormatTopBorderCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatTopBorder; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatTopBorder; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatTopBorderDescription; } }
		public override string ImageName { get { return "BorderTop"; } }
		protected override bool UseOfficeImage { get { return true; } }
		/// <summary>
		/// Calls the factory on every read, so the LineStyle and LineColor current at that moment
		/// are the ones used.
		/// </summary>
		protected internal override MergedBorderInfo BorderModifier { get { return MergedBorderInfo.CreateTopBorder(LineStyle, LineColor); } }
		#endregion
	}
	#endregion
}
