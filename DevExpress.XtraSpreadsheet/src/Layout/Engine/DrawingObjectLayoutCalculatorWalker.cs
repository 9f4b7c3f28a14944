/*
 * Runs the final layout pass for a page's drawing objects. Walk goes through the list in order,
 * skips objects marked hidden, and lets each remaining object call back the Visit overload for its
 * own type. Each overload except the one for simple text boxes forwards the object to the matching
 * Process method of the final layout calculator. It passes along the column grid, row grid and
 * page fixed at construction, so every object handled by one walker shares one page context.
 */
using DevExpress.XtraSpreadsheet.Model;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Layout.Engine {
	public class DrawingObjectLayoutCalculatorWalker : IDrawingObjectVisitor {
		readonly FinalDocumentLayoutCalculatorBase finalDocumentLayoutCalculator;
		readonly PageGrid gridColumn;
		readonly PageGrid gridRow;
		readonly Page page;
		readonly List<IDrawingObject> drawingObjects;
		public DrawingObjectLayoutCalculatorWalker(List<IDrawingObject> drawingObjects, FinalDocumentLayoutCalculatorBase finalDocumentLayoutCalculator, PageGrid gridColumn, PageGrid gridRow, Page page) {
			this.finalDocumentLayoutCalculator = finalDocumentLayoutCalculator;
			this.drawingObjects = drawingObjects;
			this.gridColumn = gridColumn;
			this.gridRow = gridRow;
			this.page = page;
		}
		public void Walk() {
			drawingObjects.ForEach((o) => {
				if (o.DrawingObject.Properties.Hidden)
					return;
				// Double dispatch: the object selects the typed overload below, so no type checks
				// are needed here.
				o.Visit(this); 
			});
		}
		public void Visit(Picture picture) {
			finalDocumentLayoutCalculator.ProcessPicture(gridColumn, gridRow, page, picture);
		}
		public void Visit(Chart chart) {
			finalDocumentLayoutCalculator.ProcessChart(gridColumn, gridRow, page, chart);
		}
		public void Visit(ModelShape shape) {
			finalDocumentLayoutCalculator.ProcessShape(gridColumn, gridRow, page, shape);
		}
		public void Visit(GroupShape groupShape) {
			finalDocumentLayoutCalculator.ProcessGroupShape(gridColumn, gridRow, page, groupShape);
		}
		public void Visit(ConnectionShape connectionShape) {
			// Connection shapes are laid out through the same ProcessShape path as ordinary
			// shapes.
			finalDocumentLayoutCalculator.ProcessShape(gridColumn, gridRow, page, connectionShape);
		}
		public void Visit(FormControlBase formControl) {
			finalDocumentLayoutCalculator.ProcessFormControl(gridColumn, gridRow, page, formControl);
		}
		public void Visit(SmartArtDiagram smartArt) {
			finalDocumentLayoutCalculator.ProcessSmartArt(gridColumn, gridRow, page, smartArt);
		}
		public void Visit(SlicerFloatingObject slicerFloatingObject) {
			finalDocumentLayoutCalculator.ProcessSlicer(gridColumn, gridRow, page, slicerFloatingObject);
		}
		public void Visit(ChartEx chartEx) {
			finalDocumentLayoutCalculator.ProcessChartEx(gridColumn, gridRow, page, chartEx);
		}
		/// <summary>
		/// Simple text boxes get no layout processing in this pass.
		/// </summary>
		public void Visit(SimpleTextBox simpleTextBox) {
		}
	}
}
