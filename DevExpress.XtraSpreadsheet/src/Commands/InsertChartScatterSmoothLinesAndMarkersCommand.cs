/*
 * Defines the scatter insert command that draws smoothed lines with markers. Like its four scatter
 * siblings, it derives from InsertChartScatterCommandBase and overrides only the command id,
 * caption and description string ids, image names and ScatterStyle, which here is SmoothMarker.
 */
using WinFormsFont = System.Drawing.Font;
using WinFormsFontStyle = System.Drawing.FontStyle;
namespace DevExpress.XtraSpreadsheet.Commands {
	using System.Drawing;
	using DevExpress.Office.Drawing;
	using DevExpress.Utils;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.Office.Utils;
	using DevExpress.XtraSpreadsheet.Internal;
	using DevExpress.Office.Model;
	#region InsertChartScatterSmoothLinesAndMarkersCommand
	/// <summary>
	/// ScatterWithSmoothLinesAndMarkers is the attribute's image name, separate from the
	/// CreateScatterChartSmoothLinesAndMarkers name returned by ImageName.
	/// </summary>
	[SubstituteImageName("ScatterWithSmoothLinesAndMarkers")]
	public class InsertChartScatterSmoothLinesAndMarkersCommand : InsertChartScatterCommandBase {
		/// <summary>
		/// The command keeps no fields, so construction is only the base call with the control.
		/// </summary>
		public InsertChartScatterSmoothLinesAndMarkersCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartScatterSmoothLinesAndMarkers; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartScatterSmoothLinesAndMarkers; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartScatterSmoothLinesAndMarkersDescription; } }
		public override string ImageName { get { return "CreateScatterChartSmoothLinesAndMarkers"; } }
		/// <summary>
		/// SmoothMarker curves the lines and keeps the markers. Smooth is its counterpart without
		/// markers, as Line is to LineMarker.
		/// </summary>
		protected override ScatterChartStyle ScatterStyle { get { return ScatterChartStyle.SmoothMarker; } }
		#endregion
	}
	#endregion
}
