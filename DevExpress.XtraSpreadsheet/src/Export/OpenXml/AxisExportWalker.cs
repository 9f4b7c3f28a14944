/*
 * Routes each of the four axis kinds to the exporter's GenerateAxisContent overload for its
 * concrete type, so one visitor call picks the right axis writer without any type checks.
 */
namespace DevExpress.XtraSpreadsheet.Export.OpenXml {
	using DevExpress.XtraSpreadsheet.Model;
	
	public class AxisExportWalker : IAxisVisitor {
		readonly OpenXmlExporter exporter;
		public AxisExportWalker(OpenXmlExporter exporter) {
			this.exporter = exporter;
		}
		public void Visit(CategoryAxis axis) {
			exporter.GenerateAxisContent(axis);
		}
		public void Visit(ValueAxis axis) {
			exporter.GenerateAxisContent(axis);
		}
		public void Visit(DateAxis axis) {
			exporter.GenerateAxisContent(axis);
		}
		public void Visit(SeriesAxis axis) {
			exporter.GenerateAxisContent(axis);
		}
	}
}
