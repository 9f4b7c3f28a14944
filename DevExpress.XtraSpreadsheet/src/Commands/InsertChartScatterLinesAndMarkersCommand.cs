/*
 * Defines the scatter insert command that draws straight lines with markers. It derives from
 * InsertChartScatterCommandBase, as do the commands for lines only, markers only, smooth lines,
 * and smooth lines with markers. Each one differs from the others only in its id, caption and
 * description string ids, image names and the ScatterStyle it returns.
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
	using DevExpress.Utils.Controls;
	using DevExpress.XtraSpreadsheet.Internal;
	using DevExpress.Office.Model;
	#region InsertChartScatterLinesAndMarkersCommand
	/// <summary>
	/// The attribute's image name carries a suffix that the other scatter attributes lack.
	/// </summary>
	[SubstituteImageName("ScatterWithStraightLinesAndMarkersX23")]
	public class InsertChartScatterLinesAndMarkersCommand : InsertChartScatterCommandBase {
		public InsertChartScatterLinesAndMarkersCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartScatterLinesAndMarkers; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartScatterLinesAndMarkers; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartScatterLinesAndMarkersDescription; } }
		public override string ImageName { get { return "CreateScatterChartLinesAndMarkers"; } }
		/// <summary>
		/// LineMarker draws straight lines with markers. Line is the same without markers, and
		/// SmoothMarker curves the lines.
		/// </summary>
		protected override ScatterChartStyle ScatterStyle { get { return ScatterChartStyle.LineMarker; } }
		#endregion
	}
	#endregion
}
