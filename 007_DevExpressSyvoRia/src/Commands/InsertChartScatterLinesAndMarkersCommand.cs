using WinFormsFont = System.Drawing.Font;
using WinFormsFontStyle = System.Drawing.FontStyle;
namespace DevExpress.SyvoRia.Commands {
	using System.Drawing;
	using DevExpress.Office.Drawing;
	using DevExpress.Utils;
	using DevExpress.SyvoRia.Model;
	using DevExpress.SyvoRia.Localization;
	using DevExpress.Office.Utils;
	using DevExpress.Utils.Controls;
	using DevExpress.SyvoRia.Internal;
	using DevExpress.Office.Model;
	#region InsertChartScatterLinesAndMarkersCommand
	[SubstituteImageName("ScatterWithStraightLinesAndMarkersX23")]
	public class InsertChartScatterLinesAndMarkersCommand : InsertChartScatterCommandBase {
		public InsertChartScatterLinesAndMarkersCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartScatterLinesAndMarkers; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartScatterLinesAndMarkers; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartScatterLinesAndMarkersDescription; } }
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
