/*
 * Ties the sort-descending menu entry to the shared worksheet sort logic in
 * WorksheetDataSortCommandBase. It supplies the command id, the caption and description string ids
 * and the image name.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	public class DataSortDescendingCommand : WorksheetDataSortCommandBase {
		public DataSortDescendingCommand(ISpreadsheetControl control) : base(control) { }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataSortDescending; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_SortDescending; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_SortDescendingDescription; } }
		public override string ImageName { get { return "SortDesc"; } }
		/// <summary>
		/// The only behavioural override here: the sort direction the base class reads is reported
		/// as descending.
		/// </summary>
		protected override bool IsDescending { get { return true; } }
	}
}
