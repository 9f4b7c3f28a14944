/*
 * Declares the toolbar group that gathers the bubble chart commands; it supplies only identity,
 * localized strings and an image.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.Utils;
	using DevExpress.XtraSpreadsheet.Localization;
	#region InsertChartBubbleCommandGroup
	public class InsertChartBubbleCommandGroup : InsertChartCommandGroupBase {
		public InsertChartBubbleCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBubbleCommandGroup; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartBubbleCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartBubbleCommandGroup; } }
		/// <summary>
		/// This is the same image key that InsertChartBubbleCommand uses, so the group and its
		/// bubble command show one icon.
		/// </summary>
		public override string ImageName { get { return "CreateBubbleChart"; } }
		#endregion
	}
	#endregion
}
