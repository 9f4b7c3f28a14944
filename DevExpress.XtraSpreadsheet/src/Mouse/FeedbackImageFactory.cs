/*
 * Builds a feedback image for a drawing layout box by double dispatch: CreateImage calls
 * box.Visit(this), the matching Visit overload stores an image in result, and CreateImage returns
 * it. Pictures, shapes and group shapes are rendered by the document's IShapeImageService, which
 * also supplies ActualBounds. Charts are drawn into a bitmap the size of the box. Simple drawings
 * go to a simple renderer, and unsupported charts and slicers to the unsupported-drawing renderer.
 * result and actualBounds persist between calls, and ActualBounds changes only in the
 * service-backed visits.
 */
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Services;
using System.Drawing;
namespace DevExpress.XtraSpreadsheet.Mouse {
	public class FeedbackImageFactory : IDrawingBoxVisitor {
		#region Fields
		OfficeImage result;
		/// <summary>
		/// Stays Empty until a service-backed visit succeeds; the chart and bitmap-drawn visits
		/// leave it as it was.
		/// </summary>
		Rectangle actualBounds = Rectangle.Empty;
		#endregion
		#region Properties
		public Rectangle ActualBounds { get { return actualBounds; } }
		#endregion
		/// <summary>
		/// On a fresh instance this returns null when the visited overload finds no service or no
		/// image result.
		/// </summary>
		public OfficeImage CreateImage(DrawingBox box) {
			box.Visit(this);
			return result;
		}
		public void Visit(PictureBox value) {
			Picture picture = value.Picture;
			IShapeImageService imageService = picture.DocumentModel.GetService<IShapeImageService>();
			if (imageService == null)
				return;
			// The service returns its own ActualBounds with the image, so the stored bounds need
			// not equal value.Bounds.
			ImageResult imageResult = imageService.GetImage(picture, value.Bounds);
			if (imageResult == null)
				return;
			result = DevExpress.Office.Utils.OfficeImage.CreateImage(imageResult.Image);
			this.actualBounds = imageResult.ActualBounds;
		}
		public void Visit(ChartBox value) {
			// Cleared first so a missing factory or controller yields null rather than an earlier
			// image.
			result = null;
			Chart chart = value.Chart;
			IChartControllerFactoryService service = chart.DocumentModel.GetService<IChartControllerFactoryService>();
			if (service == null || service.Factory == null || chart.Controller == null)
				return;
			Rectangle bounds = value.Bounds;
			// The bitmap takes only the box size and the chart is rendered from the origin; for
			// example, a 200x150 box at (300,120) gives a 200x150 bitmap and
			// ModelRect(0,0,200,150).
			Image image = new Bitmap(bounds.Width, bounds.Height);
			using (Graphics gr = Graphics.FromImage(image)) {
				DevExpress.Charts.Model.ModelRect modelBounds = new DevExpress.Charts.Model.ModelRect(0, 0, bounds.Width, bounds.Height);
				chart.Controller.RenderChart(service.Factory.CreateRenderContext(modelBounds, gr));
			}
			if (chart.Is3DChart)
				image.RotateFlip(RotateFlipType.Rotate180FlipX);
			result = DevExpress.Office.Utils.OfficeImage.CreateImage(image);
		}
		public void Visit(ShapeBox value) {
			ModelShapeBase shape = value.Shape;
			IShapeImageService imageService = shape.DocumentModel.GetService<IShapeImageService>();
			if (imageService == null)
				return;
			ImageResult imageResult = imageService.GetImage(shape, value.Bounds);
			if (imageResult == null)
				return;
			result = DevExpress.Office.Utils.OfficeImage.CreateImage(imageResult.Image);
			this.actualBounds = imageResult.ActualBounds;
		}
		public void Visit(GroupShapeBox value) {
			GroupShape shape = value.GroupShape;
			IShapeImageService imageService = shape.DocumentModel.GetService<IShapeImageService>();
			if (imageService == null)
				return;
			ImageResult imageResult = imageService.GetImage(shape, value.Bounds);
			if (imageResult == null)
				return;
			result = DevExpress.Office.Utils.OfficeImage.CreateImage(imageResult.Image);
			this.actualBounds = imageResult.ActualBounds;
		}
		public void Visit(SimpleDrawingBox value) {
			// Drawn from the origin at the box size, as for charts; actualBounds is not updated.
			Image image = new Bitmap(value.Bounds.Width, value.Bounds.Height);
			using (Graphics gr = Graphics.FromImage(image)) {
				DrawingObjectSimpleRenderer.Render(value.Drawing, gr, new Rectangle(0, 0, value.Bounds.Width, value.Bounds.Height));
			}
			result = DevExpress.Office.Utils.OfficeImage.CreateImage(image);
		}
		public void Visit(UnsupportedChartBox value) {
			Image image = new Bitmap(value.Bounds.Width, value.Bounds.Height);
			using (Graphics gr = Graphics.FromImage(image)) {
				UnsupportedDrawingRender.Render(gr, new Rectangle(0, 0, value.Bounds.Width, value.Bounds.Height), value.DrawingType);
			}
			result = DevExpress.Office.Utils.OfficeImage.CreateImage(image);
		}
		public void Visit(SlicerBox value) {
			// Slicers use the same unsupported-drawing renderer as unsupported charts, chosen by
			// DrawingType.
			Image image = new Bitmap(value.Bounds.Width, value.Bounds.Height);
			using (Graphics gr = Graphics.FromImage(image)) {
				UnsupportedDrawingRender.Render(gr, new Rectangle(0, 0, value.Bounds.Width, value.Bounds.Height), value.DrawingType);
			}
			result = DevExpress.Office.Utils.OfficeImage.CreateImage(image);
		}
	}
}
