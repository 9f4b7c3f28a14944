/*
 * Defines the scatter insert command that joins points with straight lines and no markers. Chart
 * creation comes from InsertChartScatterCommandBase, and this class supplies only the command id,
 * caption and description string ids, image names and ScatterChartStyle.Line.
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
	#region InsertChartScatterLinesCommand
	/// <summary>
	/// ScatterWithStraightLines is the attribute's image name, separate from the
	/// CreateScatterChartLines name returned by ImageName.
	/// </summary>
	[SubstituteImageName("ScatterWithStraightLines")]
	public class InsertChartScatterLinesCommand : InsertChartScatterCommandBase {
		public InsertChartScatterLinesCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		/// <summary>
		/// Each scatter command has its own SpreadsheetCommandId, so the five commands stay
		/// distinct even though they share one base.
		/// </summary>
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartScatterLines; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartScatterLines; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartScatterLinesDescription; } }
		public override string ImageName { get { return "CreateScatterChartLines"; } }
		/// <summary>
		/// Line draws straight segments without markers. LineMarker adds markers to the same
		/// segments, and Smooth curves them instead.
		/// </summary>
		protected override ScatterChartStyle ScatterStyle { get { return ScatterChartStyle.Line; } }
		#endregion
	}
	#endregion
}
