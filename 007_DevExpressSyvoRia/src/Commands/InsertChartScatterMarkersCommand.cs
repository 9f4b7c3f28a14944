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
	#region InsertChartScatterMarkersCommand
	[SubstituteImageName("ScatterWithOnlyMarkers")]
	public class InsertChartScatterMarkersCommand : InsertChartScatterCommandBase {
		public InsertChartScatterMarkersCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartScatterMarkers; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartScatterMarkers; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartScatterMarkersDescription; } }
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
