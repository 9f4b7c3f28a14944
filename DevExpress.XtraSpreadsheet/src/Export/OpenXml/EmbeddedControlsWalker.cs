/*
 * Collects the embedded controls of a drawing container for export. Form controls are kept when
 * the exporter's ShouldExportEmbeddedControl accepts them, and pictures are kept as camera tools
 * when they have a picture formula. Group shapes are walked recursively, so nested objects are
 * found too. Every other object kind is ignored.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Export.OpenXml {
	using System.Collections.Generic;
	using DevExpress.XtraSpreadsheet.Model;

	public class EmbeddedControlInfo {
		public EmbeddedControlInfo() {
			FormControls = new List<FormControlBase>();
			CameraTools = new List<Picture>();
		}
		public List<FormControlBase> FormControls { get; private set; }
		public List<Picture> CameraTools { get; private set; }
	}
	class EmbeddedControlsWalker : IDrawingObjectVisitor {
		readonly OpenXmlExporter exporter;
		readonly EmbeddedControlInfo controls;
		public EmbeddedControlsWalker(OpenXmlExporter exporter) {
			this.exporter = exporter;
			this.controls = new EmbeddedControlInfo();
		}
		/// <summary>
		/// Results are added to the walker's single EmbeddedControlInfo, so repeated calls keep
		/// adding to the same lists and return the same instance.
		/// </summary>
		public EmbeddedControlInfo GetEmbeddedControlsForExport(IDrawingObjectsContainer container) {
			foreach (IDrawingObject drawingObject in container.DrawingObjects) {
				drawingObject.Visit(this);
			}
			return controls;
		}
		#region IDrawingObjectVisitor Members
		void IDrawingObjectVisitor.Visit(Picture picture) {
			if (picture.HasPictureFormula)
				this.controls.CameraTools.Add(picture);
		}
		void IDrawingObjectVisitor.Visit(Chart chart) {
		}
		void IDrawingObjectVisitor.Visit(ModelShape shape) {
		}
		/// <summary>
		/// Recurses into the group, so controls at any nesting depth are collected.
		/// </summary>
		void IDrawingObjectVisitor.Visit(GroupShape groupShape) {
			foreach (IDrawingObject drawingObject in groupShape.DrawingObjects) {
				drawingObject.Visit(this);
			}
		}
		void IDrawingObjectVisitor.Visit(ConnectionShape connectionShape) {
		}
		/// <summary>
		/// Whether a form control is included is left to the exporter.
		/// </summary>
		void IDrawingObjectVisitor.Visit(FormControlBase formControl) {
			if (exporter.ShouldExportEmbeddedControl(formControl))
				this.controls.FormControls.Add(formControl);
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
