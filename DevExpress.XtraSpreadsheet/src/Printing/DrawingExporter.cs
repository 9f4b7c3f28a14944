/*
 * Turns the drawing objects of a printed pane into bricks in a shared container by visiting each
 * box. Pictures, charts, shapes and group shapes that carry an image become stretched image
 * bricks, while unsupported charts and slicers become a text placeholder. Each brick's bounds are
 * shifted by the negated pane offset so they are relative to the container.
 */
#region Using Directives

using System.Drawing;
using System.Diagnostics.CodeAnalysis;

using DevExpress.Office.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.TileLayout;
using td = DevExpress.Office.Drawing;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Localization;

#endregion

namespace DevExpress.XtraSpreadsheet.Printing {
	public class DrawingExporter : IDrawingBoxVisitor {
		readonly IPrintingExporter baseExporter;
		readonly TransformationBrick drawingContainer;
		Point paneOffset;
		float scaleFactor;
		public DrawingExporter(TransformationBrick drawingContainer, Point paneOffset, float scaleFactor, IPrintingExporter baseExporter) {
			this.drawingContainer = drawingContainer;
			this.paneOffset = paneOffset;
			this.scaleFactor = scaleFactor;
			this.baseExporter = baseExporter;
		}
		public void ExportDrawingBox(DrawingBox box) {
			box.Visit(this);
		}
		#region IDrawingBoxVisitor Members
		/// <summary>
		/// A box without an image produces no brick.
		/// </summary>
		void IDrawingBoxVisitor.Visit(PictureBox box) {
			if (box.Image != null)
				ExportDrawingBrick(box.Bounds, box.Image, true);
		}
		void IDrawingBoxVisitor.Visit(ChartBox box) {
			if (box.Image != null)
				ExportDrawingBrick(box.Bounds, box.Image, true);
		}
		void IDrawingBoxVisitor.Visit(ShapeBox box) {
			if (box.Image != null)
				ExportDrawingBrick(box.Bounds, box.Image, true);
		}
		void IDrawingBoxVisitor.Visit(GroupShapeBox box) {
			if (box.Image != null)
				ExportDrawingBrick(box.Bounds, box.Image, true);
		}
		void IDrawingBoxVisitor.Visit(UnsupportedChartBox box) {
			ExportUnsupportedDrawingBrick(box.Bounds, box.DrawingType);
		}
		void IDrawingBoxVisitor.Visit(SlicerBox box) {
			ExportUnsupportedDrawingBrick(box.Bounds, box.DrawingType);
		}
		void ExportUnsupportedDrawingBrick(Rectangle boxBounds, DrawingObjectType type) {
			// Inflated by one unit on each side, so the placeholder is 2 wider and 2 taller than
			// the box. For example, a 100x40 box at (120,50) with pane offset (20,10) becomes a
			// 102x42 placeholder at (99,39).
			boxBounds.Offset(-paneOffset.X, -paneOffset.Y);
			boxBounds.Inflate(1, 1);
			SpreadsheetTextBrick brick = baseExporter.CreateSpreadsheetTextBrick(boxBounds);
			brick.BackColor = Color.White;
			brick.BorderColor = Color.Red;
			brick.BorderWidth = 1;
			brick.Padding = new PaddingInfo(10, 10, 10, 10);
			brick.Text = UnsupportedDrawingRender.GetMessage(type);
			// The font follows the print scale factor.
			brick.Font = UnsupportedDrawingRender.GetFont(scaleFactor);
			drawingContainer.Bricks.Add(brick);
		}
		void ExportDrawingBrick(Rectangle boxBounds, Image image, bool disposeImage) {
			boxBounds.Offset(-paneOffset.X, -paneOffset.Y);
			OfficeImageBrick brick = baseExporter.CreateOfficeImageBrick(boxBounds);
			brick.Image = image;
			// Every visitor here passes true, so the brick is flagged as owning the image.
			brick.DisposeImage = disposeImage;
			brick.BackColor = Color.Transparent;
			brick.SizeMode = ImageSizeMode.StretchImage;
			drawingContainer.Bricks.Add(brick);
		}
		#endregion
	}
}
