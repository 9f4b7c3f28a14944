/*
 * Walks the drawings of a spreadsheet group shape in z-order and feeds the base calculator the
 * fill inputs of each picture, shape and connection shape. For each of these it works out
 * layout-unit bounds against the current bounds, converts width and height to model units to get
 * the calculated geometry, and passes the shape properties, geometry and bounds to VisitCore.
 * Nested groups go to VisitGroup. Charts, form controls, SmartArt, slicers, extended charts and
 * simple text boxes add nothing.
 */
namespace DevExpress.XtraSpreadsheet.Drawing {
	using DevExpress.Office;
	using DevExpress.Office.Drawing;
	using DevExpress.Office.Utils;
	using DevExpress.XtraSpreadsheet.Model;
	using System.Drawing;
	#region GroupFillEntriesCalculator
	internal class GroupFillEntriesCalculator : GroupFillEntriesCalculatorBase<GroupShape>, IDrawingObjectVisitor {
		protected override void EnumerateDrawings(GroupShape groupShape) {
			// Iterating DrawingObjectsByZOrderCollections keeps entries in z-order, and each Visit
			// call comes back into one of the interface overloads below.
			foreach (IDrawingObject drawing in groupShape.DrawingObjectsByZOrderCollections)
				drawing.Visit(this);
		}
		protected override GroupShapeProperties GetGroupShapeProperties(GroupShape groupShape) {
			return groupShape.GroupShapeProperties;
		}
		void VisitPicture(Picture picture) {
			// Bounds are resolved against CurrentBounds, so the result depends on the base
			// calculator's state at the moment of the visit.
			Rectangle bounds = GetDrawingObjectBoundsInLayoutUnits(picture.DrawingObject.Transform2D, CurrentBounds);
			DocumentModelUnitToLayoutUnitConverter unitConverter = picture.DocumentModel.ToDocumentLayoutUnitConverter;
			// The geometry needs model units while the bounds are in layout units, so width and
			// height go through the document's converter first.
			VisitCore(picture.ShapeProperties, picture.GetCalculatedGeometry(unitConverter.ToModelUnits(bounds.Width), unitConverter.ToModelUnits(bounds.Height)), bounds);
		}
		void VisitShape(ModelShapeBase shape) {
			Rectangle bounds = GetDrawingObjectBoundsInLayoutUnits(shape.DrawingObject.Transform2D, CurrentBounds);
			DocumentModelUnitToLayoutUnitConverter unitConverter = shape.DocumentModel.ToDocumentLayoutUnitConverter;
			VisitCore(shape.ShapeProperties, shape.GetCalculatedGeometry(unitConverter.ToModelUnits(bounds.Width), unitConverter.ToModelUnits(bounds.Height)), bounds);
		}
		#region IDrawingObjectVisitor implementation
		void IDrawingObjectVisitor.Visit(Picture picture) {
			VisitPicture(picture);
		}
		/// <summary>
		/// Empty visit bodies mean these kinds of object add no fill entry to the group.
		/// </summary>
		void IDrawingObjectVisitor.Visit(Chart chart) {
			;
		}
		void IDrawingObjectVisitor.Visit(ModelShape shape) {
			VisitShape(shape);
		}
		void IDrawingObjectVisitor.Visit(GroupShape groupShape) {
			VisitGroup(groupShape);
		}
		void IDrawingObjectVisitor.Visit(ConnectionShape connectionShape) {
			VisitShape(connectionShape);
		}
		void IDrawingObjectVisitor.Visit(FormControlBase formControl) {
			;
		}
		void IDrawingObjectVisitor.Visit(SmartArtDiagram smartArt) {
			;
		}
		void IDrawingObjectVisitor.Visit(SlicerFloatingObject slicerFloatingObject) {
			;
		}
		void IDrawingObjectVisitor.Visit(ChartEx chartEx) {
			;
		}
		void IDrawingObjectVisitor.Visit(SimpleTextBox simpleTextBox) {
			;
		}
		#endregion
	}
	#endregion
}
