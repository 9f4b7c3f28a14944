/*
 * Routes each of the eight series kinds to the exporter's GenerateSeriesContent overload for its
 * concrete type. The series calls Visit with itself, so the overload is chosen by its real type
 * rather than by the base series type. Adding a series kind needs a new Visit method here and a
 * matching exporter overload.
 */
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Export.OpenXml {
	using DevExpress.XtraSpreadsheet.Model;

	public class SeriesExportWalker : ISeriesVisitor {
		readonly OpenXmlExporter exporter;
		public SeriesExportWalker(OpenXmlExporter exporter) {
			this.exporter = exporter;
		}
		public void Visit(AreaSeries series) {
			exporter.GenerateSeriesContent(series);
		}
		public void Visit(BarSeries series) {
			exporter.GenerateSeriesContent(series);
		}
		public void Visit(BubbleSeries series) {
			exporter.GenerateSeriesContent(series);
		}
		public void Visit(LineSeries series) {
			exporter.GenerateSeriesContent(series);
		}
		public void Visit(PieSeries series) {
			exporter.GenerateSeriesContent(series);
		}
		public void Visit(RadarSeries series) {
			exporter.GenerateSeriesContent(series);
		}
		public void Visit(ScatterSeries series) {
			exporter.GenerateSeriesContent(series);
		}
		public void Visit(SurfaceSeries series) {
			exporter.GenerateSeriesContent(series);
		}
	}
}
