/*
 * Builds the layout box for one drawing object: the Visit overload that matches the object's type
 * takes the bounds fixed at construction, rounds them to whole units, and stores a picture, chart,
 * shape, group or slicer box in Result. Callers read Result after dispatch. Types with empty
 * overloads, and placeholders hidden by view options, leave Result untouched.
 */
using DevExpress.Office.Drawing;
using DevExpress.Office.Model;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpreadsheet.Model;
using System.Drawing;

namespace DevExpress.XtraSpreadsheet.Layout.Engine {
	public class DrawingBoxFactory : IDrawingObjectVisitor {
		readonly RectangleF bounds;
		/// <summary>
		/// -1 means no override, so GetDrawingIndex falls back to the object's own
		/// IndexInCollection; the single-argument constructor keeps this value.
		/// </summary>
		readonly int drawingIndex = -1;

		public DrawingBoxFactory(RectangleF bounds) {
			this.bounds = bounds;
		}
		public DrawingBoxFactory(RectangleF bounds, int drawingIndex) {
			this.bounds = bounds;
			this.drawingIndex = drawingIndex;
		}
		/// <summary>
		/// Null until a Visit overload assigns it, and it is never cleared between visits.
		/// </summary>
		public DrawingBox Result { get; private set; }
		int GetDrawingIndex(IDrawingObject drawingObject) {
			if(drawingIndex != -1) return drawingIndex;
			return drawingObject.IndexInCollection;
		}
		void IDrawingObjectVisitor.Visit(Picture picture) {
			Image image = picture.Image.NativeImage;
			RectangleOffset sourceRectangle = picture.PictureFill.SourceRectangle;
			// The clip rectangle is measured against the native image's width and height, while
			// the box itself is placed at the layout bounds.
			RectangleF clipBounds = CalculatePictureClipBounds(sourceRectangle, image.Width, image.Height);
			Result = new PictureBox(picture, Rectangle.Round(bounds), Rectangle.Round(clipBounds), GetDrawingIndex(picture));
		}
		/// <summary>
		/// Each converted offset scales the image size and is trimmed from its side. Example: a
		/// 200-wide image with converted left and right offsets 0.1 and 0.2 gives clipX 20,
		/// clipRight 40 and width 200 - 20 - 40 = 140.
		/// </summary>
		RectangleF CalculatePictureClipBounds(RectangleOffset sourceRectangle, int imageWidth, int imageHeight) {
			float clipX = imageWidth * (float)DrawingValueConverter.FromPercentage(sourceRectangle.LeftOffset);
			float clipY = imageHeight * (float)DrawingValueConverter.FromPercentage(sourceRectangle.TopOffset);
			float clipRight = imageWidth * (float)DrawingValueConverter.FromPercentage(sourceRectangle.RightOffset);
			float clipBottom = imageHeight * (float)DrawingValueConverter.FromPercentage(sourceRectangle.BottomOffset);
			return new RectangleF(clipX, clipY, imageWidth - clipX - clipRight, imageHeight - clipY - clipBottom);
		}
		void IDrawingObjectVisitor.Visit(Chart chart) {
			// An unsupported chart gets a placeholder box only when the document shows
			// placeholders; otherwise no box is produced.
			if (chart.IsSupported) {
				Result = new ChartBox(chart, Rectangle.Round(bounds), GetDrawingIndex(chart));
			}
			else if (chart.DrawingObject.DocumentModel.ViewOptions.ShowPlaceholders) {
				Result = new UnsupportedChartBox(chart, Rectangle.Round(bounds), GetDrawingIndex(chart));
			}
		}
		void IDrawingObjectVisitor.Visit(ModelShape shape) {
			Result = new ShapeBox(shape, Rectangle.Round(bounds), GetDrawingIndex(shape));
		}
		public void Visit(GroupShape groupShape) {
			Result = new GroupShapeBox(groupShape, Rectangle.Round(bounds), GetDrawingIndex(groupShape));
		}
		public void Visit(ConnectionShape connectionShape) {
			// Connection shapes reuse the plain ShapeBox rather than a box type of their own.
			Result = new ShapeBox(connectionShape, Rectangle.Round(bounds), GetDrawingIndex(connectionShape));
		}
		public void Visit(FormControlBase formControl) {
		}
		public void Visit(SmartArtDiagram smartArt) {
		}
		public void Visit(SlicerFloatingObject slicerFloatingObject) {
			if (slicerFloatingObject.DrawingObject.DocumentModel.ViewOptions.ShowPlaceholders)
				Result = new SlicerBox(slicerFloatingObject, Rectangle.Round(bounds), GetDrawingIndex(slicerFloatingObject));
		}
		public void Visit(ChartEx chartEx) {
			if(chartEx.DrawingObject.DocumentModel.ViewOptions.ShowPlaceholders) {
				Result = new UnsupportedChartBox(chartEx, Rectangle.Round(bounds), GetDrawingIndex(chartEx));
			}
		}
		public void Visit(SimpleTextBox simpleTextBox) {
		}
	}
}
