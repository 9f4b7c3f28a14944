namespace DevExpress.SyvoRia.Commands {
	using DevExpress.SyvoRia.Model;
	using DevExpress.SyvoRia.Utils;
	using DevExpress.SyvoRia.Localization;
	#region ViewFreezeTopRowCommand
	/// <summary>
	/// Freezes exactly one row. The count is measured from the view's current top-left cell, and
	/// the range's other corner is unused.
	/// </summary>
	public class ViewFreezeTopRowCommand : ViewFreezePanesSpecificCommand {
		public ViewFreezeTopRowCommand(ISpreadsheetControl control) : base(control) { }
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ViewFreezeTopRow; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_ViewFreezeTopRow; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_ViewFreezeTopRowDescription; } }
		public override string ImageName { get { return "FreezeTopRow"; } }
		#endregion
		protected internal override void Modify(CellRange visibleRange) {
			CellPosition topLeft = visibleRange.TopLeft;
			ActiveSheet.FreezeRows(1, topLeft);
		}
	}
	#endregion
}
