/*
 * Writes the user shapes of a chart drawing in the chartDrawing namespace. Objects are taken in
 * z-order, and absolutely anchored ones are skipped. A two-cell anchor becomes relSizeAnchor with
 * from and to points. Any other anchor becomes absSizeAnchor with a from point and an EMU extent.
 * Only pictures, shapes, group shapes and connection shapes are written; each anchor element wraps
 * the anchor data followed by the object body from the exporter.
 */
using System.Globalization;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Export.OpenXml {
	class UserShapesExportWalker : IDrawingObjectVisitor {
		const string chartDrawingNamespace = "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing";
		readonly OpenXmlExporter exporter;
		public UserShapesExportWalker(OpenXmlExporter exporter) {
			this.exporter = exporter;
		}
		/// <summary>
		/// Z-order sets the order of the written elements. Absolute anchors have no place in either
		/// anchor form, so they are skipped.
		/// </summary>
		public void Walk(IDrawingObjectsContainer container) {
			foreach (IDrawingObject drawingObject in container.DrawingObjectsByZOrderCollections) {
				if (drawingObject.AnchorType == AnchorType.Absolute)
					continue;
				drawingObject.Visit(this);
			}
		}
		/// <summary>
		/// Only TwoCell and OneCell open an element; any other anchor type writes no start tag.
		/// </summary>
		void WriteStartElement(AnchorType anchorType) {
			switch (anchorType) {
				case AnchorType.TwoCell:
					exporter.WriteStartElement(OpenXmlExporter.ChartDrawingPrefix, "relSizeAnchor", chartDrawingNamespace);
					break;
				case AnchorType.OneCell:
					exporter.WriteStartElement(OpenXmlExporter.ChartDrawingPrefix, "absSizeAnchor", chartDrawingNamespace);
					break;
			}
		}
		void WriteStartElement(string tag) {
			exporter.WriteStartElement(tag, chartDrawingNamespace);
		}
		void WriteEndElement() {
			exporter.WriteEndElement();
		}
		/// <summary>
		/// Every exported kind follows the same pattern: open the anchor element, write its
		/// position, write the body, and close it in a finally block.
		/// </summary>
		void IDrawingObjectVisitor.Visit(Picture picture) {
			WriteStartElement(picture.AnchorType);
			try {
				ExportChartAnchor(picture);
				exporter.ExportPictureCore(picture, chartDrawingNamespace);
			}
			finally {
				WriteEndElement();
			}
		}
		void IDrawingObjectVisitor.Visit(Chart chart) {
		}
		void IDrawingObjectVisitor.Visit(ModelShape shape) {
			WriteStartElement(shape.AnchorType);
			try {
				ExportChartAnchor(shape);
				exporter.ExportShapeCore(shape, chartDrawingNamespace);
			}
			finally {
				WriteEndElement();
			}
		}
		void IDrawingObjectVisitor.Visit(GroupShape groupShape) {
			WriteStartElement(groupShape.AnchorType);
			try {
				ExportChartAnchor(groupShape);
				exporter.ExportGroupShapeCore(groupShape, chartDrawingNamespace);
			}
			finally {
				WriteEndElement();
			}
		}
		void IDrawingObjectVisitor.Visit(ConnectionShape connectionShape) {
			WriteStartElement(connectionShape.AnchorType);
			try {
				ExportChartAnchor(connectionShape);
				exporter.ExportConnectionShapeCore(connectionShape, chartDrawingNamespace);
			}
			finally {
				WriteEndElement();
			}
		}
		void IDrawingObjectVisitor.Visit(FormControlBase formControl) {
		}
		void IDrawingObjectVisitor.Visit(SmartArtDiagram smartArt) {
		}
		void IDrawingObjectVisitor.Visit(SlicerFloatingObject slicerFloatingObject) {
		}
		void IDrawingObjectVisitor.Visit(ChartEx chartEx) {
		}
		void IDrawingObjectVisitor.Visit(SimpleTextBox simpleTextBox) {
		}
		/// <summary>
		/// Anything other than TwoCell is written in absolute form, which matches the OneCell start
		/// tag chosen above.
		/// </summary>
		protected internal void ExportChartAnchor(IDrawingObject drawingObject) {
			AnchorType anchorType = drawingObject.AnchorType;
			if (anchorType == AnchorType.TwoCell)
				ExportRelativeAnchor(drawingObject);
			else
				ExportAbsoluteAnchor(drawingObject);
		}
		void ExportRelativeAnchor(IDrawingObject drawingObject) {
			ChartAnchor anchor = drawingObject.DrawingObject.ChartAnchor;
			ExportAnchorSize("from", anchor.FromX, anchor.FromY);
			ExportAnchorSize("to", anchor.ToX, anchor.ToY);
		}
		void ExportAbsoluteAnchor(IDrawingObject drawingObject) {
			ChartAnchor anchor = drawingObject.DrawingObject.ChartAnchor;
			ExportAnchorSize("from", anchor.FromX, anchor.FromY);
			ExportShapeExtent(drawingObject);
		}
		/// <summary>
		/// Invariant culture keeps the decimal point fixed, so 0.25 is written as "0.25" under
		/// every locale.
		/// </summary>
		void ExportAnchorSize(string tag, float x, float y) {
			WriteStartElement(tag);
			try {
				string s = x.ToString(CultureInfo.InvariantCulture);
				exporter.WriteString("x", chartDrawingNamespace, s);
				s = y.ToString(CultureInfo.InvariantCulture);
				exporter.WriteString("y", chartDrawingNamespace, s);
			}
			finally {
				WriteEndElement();
			}
		}
		/// <summary>
		/// Cx and Cy are truncated to whole model units before conversion, so a width of 100.7
		/// becomes 100 model units first.
		/// </summary>
		void ExportShapeExtent(IDrawingObject drawing) {
			DocumentModelUnitConverter converter = exporter.Workbook.UnitConverter;
			ChartAnchor anchor = drawing.DrawingObject.ChartAnchor;
			int cx = converter.ModelUnitsToEmu((int)anchor.Cx);
			int cy = converter.ModelUnitsToEmu((int)anchor.Cy);
			WriteStartElement("ext");
			try {
				exporter.WriteStringValue("cx", cx.ToString());
				exporter.WriteStringValue("cy", cy.ToString());
			}
			finally {
				WriteEndElement();
			}
		}
	}
}
