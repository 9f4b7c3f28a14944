/*
 * Defines the scatter insert command that plots points without connecting lines. It inherits all
 * chart creation from InsertChartScatterCommandBase and supplies the command id, caption and
 * description string ids, image names and ScatterChartStyle.Marker.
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
	#region InsertChartScatterMarkersCommand
	/// <summary>
	/// ScatterWithOnlyMarkers is the attribute's image name, while ImageName returns
	/// CreateScatterChartMarkersOnly.
	/// </summary>
	[SubstituteImageName("ScatterWithOnlyMarkers")]
	public class InsertChartScatterMarkersCommand : InsertChartScatterCommandBase {
		/// <summary>
		/// Holds no state, and the control is handed to the base constructor unchanged.
		/// </summary>
		public InsertChartScatterMarkersCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartScatterMarkers; } }
		/// <summary>
		/// Caption and description are XtraSpreadsheetStringId values, not literal text.
		/// </summary>
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartScatterMarkers; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartScatterMarkersDescription; } }
		public override string ImageName { get { return "CreateScatterChartMarkersOnly"; } }
		/// <summary>
		/// Marker plots points only. Among these scatter commands, it is the only style without a
		/// connecting line.
		/// </summary>
		protected override ScatterChartStyle ScatterStyle { get { return ScatterChartStyle.Marker; } }
		#endregion
	}
	#endregion
}
