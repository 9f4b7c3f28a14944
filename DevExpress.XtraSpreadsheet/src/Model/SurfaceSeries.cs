/*
 * Models a surface chart series whose chart type comes from its owning view. It fits only surface
 * and 3D surface views. CloneTo creates a series on the target view and copies this one into it.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region SurfaceSeries
	public class SurfaceSeries : SeriesBase {
		public SurfaceSeries(IChartView view) : base(view) {
		}
		public override ChartSeriesType SeriesType { get { return ChartSeriesType.Surface; } }
		public override ChartType ChartType { get { return View.ChartType; } }
		public override ISeries CloneTo(IChartView view) {
			SurfaceSeries result = new SurfaceSeries(view);
			result.CopyFrom(this);
			return result;
		}
		public override bool IsCompatible(IChartView view) {
			if (view == null)
				return false;
			return view.ViewType == ChartViewType.Surface || view.ViewType == ChartViewType.Surface3D;
		}
		#region Visit
		public override void Visit(ISeriesVisitor visitor) {
			visitor.Visit(this);
		}
		#endregion
	}
	#endregion
}
