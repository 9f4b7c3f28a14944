/*
 * Answers whether a drawing container holds anything that needs embedded-control export. Form
 * controls defer to the exporter. Pictures with a picture formula count only when
 * includeCameraTool is set. Group shapes are searched recursively, and the search stops at the
 * first match.
 */
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Export.OpenXml {
	using DevExpress.XtraSpreadsheet.Model;

	class ShouldExportEmbeddedControlsWalker : IDrawingObjectVisitor {
		readonly OpenXmlExporter exporter;
		readonly bool includeCameraTool;
		bool result;
		public ShouldExportEmbeddedControlsWalker(OpenXmlExporter exporter, bool includeCameraTool) {
			this.exporter = exporter;
			this.includeCameraTool = includeCameraTool;
		}
		/// <summary>
		/// The result field carries each Visit outcome back to this loop. The loop returns true as
		/// soon as result is set, so later objects are not visited.
		/// </summary>
		public bool ShouldExport(IDrawingObjectsContainer container) {
			foreach (IDrawingObject drawingObject in container.DrawingObjects) {
				drawingObject.Visit(this);
				if (result)
					return true;
			}
			return false;
		}
		#region IDrawingObjectVisitor Members
		void IDrawingObjectVisitor.Visit(Picture picture) {
			if (this.includeCameraTool)
				result = picture.HasPictureFormula;
		}
		void IDrawingObjectVisitor.Visit(Chart chart) {
		}
		void IDrawingObjectVisitor.Visit(ModelShape shape) {
		}
		/// <summary>
		/// The nested search returns true on the first match inside the group, which makes the
		/// outer loop stop as well.
		/// </summary>
		void IDrawingObjectVisitor.Visit(GroupShape groupShape) {
			result = ShouldExport(groupShape);
		}
		void IDrawingObjectVisitor.Visit(ConnectionShape connectionShape) {
		}
		void IDrawingObjectVisitor.Visit(FormControlBase formControl) {
			result = exporter.ShouldExportEmbeddedControl(formControl);
		}
		void IDrawingObjectVisitor.Visit(SmartArtDiagram smartArt) {
		}
		void IDrawingObjectVisitor.Visit(SlicerFloatingObject slicerFloatingObject) {
		}
		void IDrawingObjectVisitor.Visit(ChartEx chartEx) {
		}
		void IDrawingObjectVisitor.Visit(SimpleTextBox simpleTextBox) {
		}
		#endregion
	}
}
