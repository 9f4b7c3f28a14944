namespace DevExpress.SyvoRia.Commands {
	using DevExpress.Office.Drawing;
	using DevExpress.Utils;
	using DevExpress.SyvoRia.Model;
	using DevExpress.SyvoRia.Localization;
	using DevExpress.Office.Utils;
	using DevExpress.Utils.Controls;
	using DevExpress.SyvoRia.Internal;
	using DevExpress.Office.Model;
	#region InsertChartScatterSmoothLinesCommand
	[SubstituteImageName("ScatterWithSmoothLines")]
	public class InsertChartScatterSmoothLinesCommand : InsertChartScatterCommandBase {
		public InsertChartScatterSmoothLinesCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartScatterSmoothLines; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartScatterSmoothLines; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_InsertChartScatterSmoothLinesDescription; } }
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
