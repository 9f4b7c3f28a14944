/*
 * Declares the menu group for the scatter insert commands. Like the bubble group, it derives from
 * InsertChartCommandGroupBase and supplies only an id, caption and description string ids and
 * image names.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.XtraSpreadsheet.Internal;
	#region InsertChartScatterCommandGroup
	[SubstituteImageName("Scatter")]
	public class InsertChartScatterCommandGroup : InsertChartCommandGroupBase {
		public InsertChartScatterCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartScatterCommandGroup; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartScatterCommandGroupDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartScatterCommandGroup; } }
		/// <summary>
		/// ChartGroupScatter is not the image name of any of the scatter commands in these files.
		/// </summary>
		public override string ImageName { get { return "ChartGroupScatter"; } }
		#endregion
	}
	#endregion
}
