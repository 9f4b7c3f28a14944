/*
 * Declares the command that inserts a 2D pie chart. It builds a PieChartView for a new chart and
 * checks whether an existing view already matches a pie chart with varied colours.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
	using DevExpress.Office.Drawing;
	using DevExpress.Utils;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.Office.Utils;
	using DevExpress.XtraSpreadsheet.Internal;
	using DevExpress.Office.Model;
	#region InsertChartPie2DCommand
	[SubstituteImageName("Pie3")]
	public class InsertChartPie2DCommand : InsertChartPieCommandBase {
		public InsertChartPie2DCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InsertChartPie2D; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartPie2D; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_InsertChartPie2DDescription; } }
		public override string ImageName { get { return "CreatePieChart"; } }
		#endregion
		/// <summary>
		/// The base class receives the view as ChartViewWithVaryColors, so a PieChartView fits
		/// there.
		/// </summary>
		protected override ChartViewWithVaryColors CreateChartViewCore(IChart parent) {
			return new PieChartView(parent);
		}
		/// <summary>
		/// A view counts as compatible only when it is a PieChartView, its VaryColors is true, and
		/// the inherited AreSeriesCompatible accepts its series; any other view type, including
		/// null, gives false.
		/// </summary>
		protected internal override bool IsCompatibleView(IChartView chartView) {
			PieChartView pieChartView = chartView as PieChartView;
			return pieChartView != null && pieChartView.VaryColors && AreSeriesCompatible(pieChartView.Series);
		}
	}
	#endregion
}
