/*
 * Unfreezes the active sheet's panes through the shared freeze-pane base. The inherited
 * ExecuteCore still builds the visible range, but Modify ignores it and calls UnfreezePanes.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Utils;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.Utils.Commands;
	#region ViewUnfreezePanesCommand
	public class ViewUnfreezePanesCommand : ViewFreezePanesSpecificCommand {
		public ViewUnfreezePanesCommand(ISpreadsheetControl control) : base(control) { }
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ViewUnfreezePanes; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ViewUnfreezePanes; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ViewUnfreezePanesDescription; } }
		public override string ImageName { get { return "UnfreezePanes"; } }
		#endregion
		protected internal override void Modify(CellRange visibleRange) {
			ActiveSheet.UnfreezePanes();
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			base.UpdateUIStateCore(state);
			// ANDs with the base result, so the command is hidden when the base already hid it,
			// when there is no active sheet, or when the sheet is not frozen.
			state.Visible &= ActiveSheet != null && ActiveSheet.IsFrozen();
		}
	}
	#endregion
}
