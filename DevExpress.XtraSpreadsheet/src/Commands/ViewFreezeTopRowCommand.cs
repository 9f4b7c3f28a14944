/*
 * Freeze-top-row command. The inherited ExecuteCore passes the visible range to Modify, which
 * freezes one row of the active sheet.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Utils;
	using DevExpress.XtraSpreadsheet.Localization;
	#region ViewFreezeTopRowCommand
	public class ViewFreezeTopRowCommand : ViewFreezePanesSpecificCommand {
		public ViewFreezeTopRowCommand(ISpreadsheetControl control) : base(control) { }
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ViewFreezeTopRow; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ViewFreezeTopRow; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ViewFreezeTopRowDescription; } }
		public override string ImageName { get { return "FreezeTopRow"; } }
		#endregion
		protected internal override void Modify(CellRange visibleRange) {
			CellPosition topLeft = visibleRange.TopLeft;
			// FreezeRows receives a count of 1 and the visible range's top-left cell, for example
			// B20 when the view is scrolled there, not a fixed cell.
			ActiveSheet.FreezeRows(1, topLeft);
		}
	}
	#endregion
}
