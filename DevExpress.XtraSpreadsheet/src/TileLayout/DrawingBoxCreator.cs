/*
 * Turns a drawing object into the matching DrawingBox by visiting it. Create dispatches to the
 * Visit overload for the object's type, which stores a box in result when one can be built.
 * Pictures and shapes are rendered through IShapeImageService and take the bounds it reports,
 * while supported charts are rendered through IChartImageService at the requested bounds.
 * Unsupported charts, ChartEx objects and slicers get image-less placeholder boxes only when
 * placeholders are both shown and printed. Form controls, SmartArt and simple text boxes produce
 * no box.
 */
namespace DevExpress.XtraSpreadsheet.TileLayout {
	using System.Drawing;
	using DevExpress.Utils;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Services;
	internal class DrawingBoxCreator : IDrawingObjectVisitor {
		readonly DocumentModel documentModel;
		readonly Rectangle bounds;
		DrawingBox result;
		public DrawingBoxCreator(DocumentModel documentModel, Rectangle bounds) {
			this.documentModel = documentModel;
			this.bounds = bounds;
		}
		/// <summary>
		/// Returns the box stored by a visit, or null if no visit has stored one.
		/// </summary>
		public DrawingBox Create(IDrawingObject drawingObject) {
			Guard.ArgumentNotNull(drawingObject, "drawingObject");
			drawingObject.Visit(this);
			return result;
		}
		/// <summary>
		/// No box is produced when the document has no shape image service or the service returns
		/// no image; the box takes ActualBounds, which may differ from the requested bounds.
		/// </summary>
		public void Visit(Picture picture) {
			IShapeImageService shapeImageService = this.documentModel.GetService<IShapeImageService>();
			if(shapeImageService == null)
				return;
			ImageResult imageResult = shapeImageService.GetImage(picture, this.bounds);
			if(imageResult == null)
				return;
			this.result = new PictureBox(picture, imageResult.ActualBounds, imageResult.Image);
		}
		public void Visit(Chart chart) {
			if(chart.IsSupported) {
				IChartImageService imageService = this.documentModel.GetService<IChartImageService>();
				if(imageService == null)
					return;
				// Unlike shapes, a chart box keeps the requested bounds and accepts whatever image
				// the service returns.
				Image image = imageService.GetImage(chart, bounds);
				this.result = new ChartBox(chart, this.bounds, image);
			} else {
				if(this.ShouldPrintPlaceholder(chart))
					this.result = new UnsupportedChartBox(chart, this.bounds);
			}
		}
		public void Visit(ModelShape shape) {
			IShapeImageService shapeImageService = this.documentModel.GetService<IShapeImageService>();
			if(shapeImageService == null)
				return;
			ImageResult imageResult = shapeImageService.GetImage(shape, this.bounds);
			if(imageResult == null)
				return;
			this.result = new ShapeBox(shape, imageResult.ActualBounds, imageResult.Image);
		}
		public void Visit(GroupShape groupShape) {
			IShapeImageService shapeImageService = this.documentModel.GetService<IShapeImageService>();
			if(shapeImageService == null)
				return;
			ImageResult imageResult = shapeImageService.GetImage(groupShape, this.bounds);
			if(imageResult == null)
				return;
			this.result = new GroupShapeBox(groupShape, imageResult.ActualBounds, imageResult.Image);
		}
		public void Visit(ConnectionShape connectionShape) {
			IShapeImageService shapeImageService = this.documentModel.GetService<IShapeImageService>();
			if(shapeImageService == null)
				return;
			ImageResult imageResult = shapeImageService.GetImage(connectionShape, this.bounds);
			if(imageResult == null)
				return;
			this.result = new ShapeBox(connectionShape, imageResult.ActualBounds, imageResult.Image);
		}
		public void Visit(FormControlBase formControl) {
		}
		public void Visit(SmartArtDiagram smartArt) {
			return;
		}
		public void Visit(SlicerFloatingObject slicerFloatingObject) {
			if(this.ShouldPrintPlaceholder(slicerFloatingObject))
				this.result = new SlicerBox(slicerFloatingObject, this.bounds);
		}
		public void Visit(ChartEx chartEx) {
			if(this.ShouldPrintPlaceholder(chartEx))
				this.result = new UnsupportedChartBox(chartEx, this.bounds);
		}
		public void Visit(SimpleTextBox simpleTextBox) {
		}
		/// <summary>
		/// Reads the options from the drawing's own document model rather than the one given to the
		/// constructor; both flags must be set.
		/// </summary>
		private bool ShouldPrintPlaceholder(IDrawingObject drawing) {
			DocumentModel documentModel = drawing.DrawingObject.DocumentModel;
			return documentModel.ViewOptions.ShowPlaceholders && documentModel.PrintOptions.PrintPlaceholders;
		}
	}
}
