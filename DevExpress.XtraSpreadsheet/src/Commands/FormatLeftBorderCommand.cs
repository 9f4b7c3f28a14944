/*
 * Declares the left-border formatting command. It supplies FormatBordersCommandBase with its id,
 * caption and description string ids, image name and a BorderModifier, and adds no execution or
 * UI-state logic of its own.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Localization;
	#region FormatLeftBorderCommand
	public class FormatLeftBorderCommand : FormatBordersCommandBase {
		public FormatLeftBorderCommand(ISpreadsheetControl control) : base(control) { }
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatLeftBorder; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatLeftBorder; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_FormatLeftBorderDescription; } }
		public override string ImageName { get { return "BorderLeft"; } }
		protected override bool UseOfficeImage { get { return true; } }
		/// <summary>
		/// Calls the factory on each read with the current LineStyle and LineColor, rather than
		/// keeping a modifier built earlier.
		/// </summary>
		protected internal override MergedBorderInfo BorderModifier { get { return MergedBorderInfo.CreateLeftBorder(LineStyle, LineColor); } }
		#endregion
	}
	#endregion
}
