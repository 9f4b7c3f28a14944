/*
 * Hit-tests a drawing object. Setup builds its layout through the subclass's CreateLayout and
 * gives it a 6-pixel hit-test pen and a selection margin, both converted to layout units. It then
 * precomputes the actual bounds and margin-inflated selection bounds. HitTest rejects points
 * outside these bounds first, then tests the selection for a selected shape, then the shape
 * itself. HitTest must not be called after Dispose, which nulls the layout.
 */
using System;
using System.Drawing;
using System.Linq;
using DevExpress.Office.Drawing;
using DevExpress.Office.Utils;
using DevExpress.Office.Layout;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Layout {
	public abstract class WinShapeHitTestProcessorBase<T> : IShapeHitTestProcessor, IDisposable
			where T : IDrawingObject {
		const int ExtendedPenWidthInPixels = 6;
		Rectangle actualBounds;
		Rectangle possibleSelectionBounds;
		protected IShapeLayoutInfo ShapeLayoutInfo { get; private set; }
		protected T Shape { get; private set; }
		protected WinShapeHitTestProcessorBase(T shape, Rectangle bounds) {
			// Runs inside the base constructor, so CreateLayout and SelectionMargin overrides run
			// before derived constructor bodies and must not rely on fields those bodies set.
			Initialize(shape, bounds);
		}
		void Initialize(T shape, Rectangle bounds) {
			this.Shape = shape;
			this.ShapeLayoutInfo = CreateLayout(shape, bounds);
			this.ShapeLayoutInfo.SetupHitTestPen(CalculateExtendedPenWidth(shape));
			int selectionMargin = CalculateSelectionMargin(shape);
			this.ShapeLayoutInfo.SetSelectionMargin(selectionMargin);
			actualBounds = this.ShapeLayoutInfo.GetBounds();
			Rectangle initialBounds = ShapeLayoutInfo.InitialBounds;
			// For example, 100x50 bounds with a margin of 4 become 108x58 before the transform.
			// The bounding rectangle of the transformed result keeps rotated shapes covered by an
			// axis-aligned box.
			initialBounds.Inflate(selectionMargin, selectionMargin);
			possibleSelectionBounds = RectangleUtils.BoundingRectangle(initialBounds, ShapeLayoutInfo.ShapeTransform);
		}
		protected abstract IShapeLayoutInfo CreateLayout(T shape, Rectangle bounds);
		public bool HitTest(Point logicalPoint) {
			bool selected = IsSelected();
			if (!CheckHitTestBounds(logicalPoint, selected))
				return false;
			if (selected && SelectionHitTest(logicalPoint))
				return true;
			return ShapeLayoutInfo.HitTest(logicalPoint);
		}
		bool CheckHitTestBounds(Point logicalPoint, bool isSelected) {
			if (actualBounds.Contains(logicalPoint))
				return true;
			// The wider selection bounds count only while the shape is selected.
			return isSelected && possibleSelectionBounds.Contains(logicalPoint);
		}
		protected virtual bool SelectionHitTest(Point logicalPoint) {
			return ShapeLayoutInfo.SelectionHitTest(logicalPoint);
		}
		#region IDisposable Members
		public void Dispose() {
			if (ShapeLayoutInfo != null) {
				ShapeLayoutInfo.Dispose();
				ShapeLayoutInfo = null;
			}
		}
		#endregion
		/// <summary>
		/// With the default of 0, no margin is applied.
		/// </summary>
		protected virtual int SelectionMargin { get { return 0; } }
		float CalculateExtendedPenWidth(T shape) {
			DocumentLayoutUnitConverter converter = shape.DrawingObject.DocumentModel.LayoutUnitConverter;
			return converter.PixelsToLayoutUnitsF(ExtendedPenWidthInPixels);
		}
		int CalculateSelectionMargin(T shape) {
			DocumentLayoutUnitConverter converter = shape.DrawingObject.DocumentModel.LayoutUnitConverter;
			return converter.PixelsToLayoutUnits(SelectionMargin);
		}
		protected virtual bool IsSelected() {
			SheetViewSelectionBase selection = Shape.DrawingObject.Sheet.Selection;
			// Uses reference identity through object casts, so an equal but distinct object does
			// not count as selected.
			return selection.SelectedDrawingIndexes.Exists(index => 
				(object)selection.CurrentContainer.GetDrawingObject(index) == (object)Shape);
		}
	}
}
