/*
 * Builds path infos that paint and hit-test charts and drawing objects that cannot be rendered.
 * ChartPathInfo asks the document's IChartImageService for an image sized to its bounds and draws
 * it under an optional shape transform, then restores the previous transform.
 * UnsupportedDrawingPathInfo wraps a deferred renderer that paints a red-outlined white
 * placeholder with a message for the drawing type. Both hit-test the same way: the point is mapped
 * through the inverted shape transform and checked against the graphics path.
 */
namespace DevExpress.XtraSpreadsheet.Drawing {
	using System;
	using System.Drawing;
	using DevExpress.Office.Drawing;
	using DevExpress.Office.Layout;
	using DevExpress.Office.Utils;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Services;
	#region ChartPathInfo
	internal class ChartPathInfo : PathInfoBase {
		readonly Chart chart;
		readonly Rectangle bounds;
		public ChartPathInfo(Chart chart, Rectangle bounds, System.Drawing.Drawing2D.GraphicsPath graphicsPath)
			: base(graphicsPath, null, false) {
			this.chart = chart;
			this.bounds = bounds;
		}
		public override void Draw(System.Drawing.Graphics graphics, PenInfo penInfo, System.Drawing.Drawing2D.Matrix shapeTransform) {
			IChartImageService service = chart.DocumentModel.GetService<IChartImageService>();
			// When no chart image service is registered, nothing is drawn, and no error is raised.
			if (service == null)
				return;
			// The image is requested at the origin with only the bounds' size, then placed at the
			// bounds' position by DrawImage.
			Rectangle chartRec = new Rectangle(Point.Empty, bounds.Size);
			using (Image image = service.GetImage(chart, chartRec)) {
				System.Drawing.Drawing2D.Matrix previousTransform = null;
				if (shapeTransform != null) {
					// The current transform is saved before it is multiplied, so the finally block
					// can put it back even if DrawImage throws.
					previousTransform = graphics.Transform;
					graphics.MultiplyTransform(shapeTransform);
				}
				try {
					graphics.DrawImage(image, bounds);
				}
				finally {
					if (shapeTransform != null) {
						using (previousTransform) {
							graphics.Transform = previousTransform;
						}
					}
				}
			}
		}
		public override bool AllowHitTest { get { return true; } }
		public override bool HitTest(Point logicalPoint, Pen pen, System.Drawing.Drawing2D.Matrix invertedShapeTransform) {
			// Mapping the point back through the inverted transform lets a rotated or scaled chart
			// be tested against its untransformed path.
			if (invertedShapeTransform != null)
				logicalPoint = invertedShapeTransform.TransformPoint(logicalPoint);
			return GraphicsPath.IsVisible(logicalPoint);
		}
	}
	#endregion
	#region UnsupportedDrawingPathInfo
	internal class UnsupportedDrawingPathInfo : DrawingPathInfo {
		public static UnsupportedDrawingPathInfo Create(IDrawingObject drawingObject, Rectangle bounds, System.Drawing.Drawing2D.GraphicsPath boundingPath) {
			// The bitmap is built only when the delegate is invoked, using the captured drawing
			// object and bounds.
			Func<Bitmap> bitmapRenderer = () => {
				DocumentLayoutUnitConverter converter = drawingObject.DrawingObject.DocumentModel.LayoutUnitConverter;
				// Layout units become pixels rounded to the nearest integer; for example, a width
				// of 99.6 pixels gives a bitmap 100 pixels wide.
				Bitmap image = new Bitmap((int)Math.Round(converter.LayoutUnitsToPixelsF(bounds.Width)), (int)Math.Round(converter.LayoutUnitsToPixelsF(bounds.Height)));
				using (Graphics gr = image.PrepareGraphicsFromImage(converter.GraphicsPageUnit, converter.GraphicsPageScale)) {
					gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
					int border = converter.PixelsToLayoutUnits(1);
					int padding = converter.PixelsToLayoutUnits(10);
					// The border is inset by one pixel on every side, so the outline stays inside
					// the bitmap.
					Rectangle borderRect = new Rectangle(border, border, bounds.Width - 2 * border, bounds.Height - 2 * border);
					gr.DrawRectangle(Pens.Red, borderRect);
					gr.FillRectangle(Brushes.White, borderRect);
					string text = UnsupportedDrawingRender.GetMessage(drawingObject.DrawingType);
					// The text area sits 10 pixels inside the border on each side.
					Rectangle textRect = new Rectangle(borderRect.X + padding, borderRect.Y + padding, borderRect.Width - 2 * padding, borderRect.Height - 2 * padding);
					using (Font font = UnsupportedDrawingRender.GetFont(1f))
						gr.DrawString(text, font, Brushes.Black, textRect);
				}
				// The bitmap is returned without being disposed, so whoever invokes the renderer
				// holds it.
				return image;
			};
			UnsupportedDrawingPathInfo result = new UnsupportedDrawingPathInfo(boundingPath, bitmapRenderer, bounds);
			result.RotateWithShape = true;
			return result;
		}
		public UnsupportedDrawingPathInfo(System.Drawing.Drawing2D.GraphicsPath graphicsPath, Func<Bitmap> bitmapRenderer, Rectangle boundsInLayoutUnits)
			: base(graphicsPath, bitmapRenderer, boundsInLayoutUnits) {
		}
		public override bool AllowHitTest { get { return true; } }
		public override bool HitTest(Point logicalPoint, Pen pen, System.Drawing.Drawing2D.Matrix invertedShapeTransform) {
			if (invertedShapeTransform != null)
				logicalPoint = invertedShapeTransform.TransformPoint(logicalPoint);
			return GraphicsPath.IsVisible(logicalPoint);
		}
	}
	#endregion
}
