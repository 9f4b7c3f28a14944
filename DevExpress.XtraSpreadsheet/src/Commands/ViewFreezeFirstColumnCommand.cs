/*
 * Freeze-first-column command. The inherited ExecuteCore builds the visible range and calls
 * Modify, which freezes one column of the active sheet.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.XtraSpreadsheet.Utils;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Localization;
	#region ViewFreezeFirstColumnCommand
	public class ViewFreezeFirstColumnCommand : ViewFreezePanesSpecificCommand {
		public ViewFreezeFirstColumnCommand(ISpreadsheetControl control) : base(control) { }
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ViewFreezeFirstColumn; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ViewFreezeFirstColumn; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ViewFreezeFirstColumnDescription; } }
		public override string ImageName { get { return "FreezeFirstColumn"; } }
		#endregion
		protected internal override void Modify(CellRange visibleRange) {
			// FreezeColumns gets a count of 1 and the visible range's top-left cell. After
			// scrolling to C5, for example, it receives C5 rather than a fixed address.
			CellPosition topLeft = visibleRange.TopLeft;
			ActiveSheet.FreezeColumns(1, topLeft);
		}
	}
	#endregion
}
