/*
 * Defines the scatter insert command that draws smoothed lines without markers. It derives from
 * InsertChartScatterCommandBase and supplies the command id, caption and description string ids,
 * image names and ScatterChartStyle.Smooth. Everything else is inherited.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.Office.Drawing;
	using DevExpress.Utils;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.Office.Utils;
	using DevExpress.Utils.Controls;
	using DevExpress.XtraSpreadsheet.Internal;
	using DevExpress.Office.Model;
	#region InsertChartScatterSmoothLinesCommand
	/// <summary>
	/// ScatterWithSmoothLines is the attribute's image name, while ImageName returns
	/// CreateScatterChartSmoothLines.
	/// </summary>
	[SubstituteImageName("ScatterWithSmoothLines")]
	public class InsertChartScatterSmoothLinesCommand : InsertChartScatterCommandBase {
		public InsertChartScatterSmoothLinesCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		/// <summary>
		/// Distinct from InsertChartScatterSmoothLinesAndMarkersCommand, whose id and style both
		/// differ from this command's.
		/// </summary>
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartScatterSmoothLines; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartScatterSmoothLines; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartScatterSmoothLinesDescription; } }
		public override string ImageName { get { return "CreateScatterChartSmoothLines"; } }
		/// <summary>
		/// Smooth curves the connecting lines and shows no markers. SmoothMarker is the same style
		/// with markers added.
		/// </summary>
		protected override ScatterChartStyle ScatterStyle { get { return ScatterChartStyle.Smooth; } }
		#endregion
	}
	#endregion
}
