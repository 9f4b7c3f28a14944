/*
 * Caches per-shape results from the document's shape image service so that drawing code does not
 * have to compute them again on every pass. The bounds helpers turn the service's actual drawn
 * bounds into sheet anchor points, and rebuild them only when the shape's model position or size
 * changes. The image helpers keep one rendered image per shape and rebuild it only when its size,
 * zoom or rotation changes; for a pure move they shift the cached bounds instead. Both fetch the
 * service from the document model on each call. The subclasses only route the call to the service
 * overload for their shape type.
 */
using DevExpress.Office;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Services;
using System;
using System.Diagnostics;
using System.Drawing;

namespace DevExpress.XtraSpreadsheet.Model {
	internal class ShapeCachedBoundsHelper : ShapeCachedBoundsHelperBase<ModelShapeBase> {
		public ShapeCachedBoundsHelper(ModelShapeBase shape)
			: base(shape) {
		}
		/// <summary>
		/// Reached only through Initialize, after GetActualAnchorPoints has checked that the
		/// service exists.
		/// </summary>
		protected override Rectangle GetActualBounds(Rectangle bounds) {			
			IShapeActualBoundsService service = GetService();
			return service.GetActualBounds(Shape, bounds);
		}
	}

	internal class GroupShapeCachedBoundsHelper : ShapeCachedBoundsHelperBase<GroupShape> {
		public GroupShapeCachedBoundsHelper(GroupShape groupShape)
			: base(groupShape) {
		}
		protected override Rectangle GetActualBounds(Rectangle bounds) {
			IShapeActualBoundsService service = GetService();
			return service.GetActualBounds(Shape, bounds);
		}
	}

	internal class PictureCachedBoundsHelper : ShapeCachedBoundsHelperBase<Picture> {
		public PictureCachedBoundsHelper(Picture picture) : base(picture) { }

		protected override Rectangle GetActualBounds(Rectangle bounds) {
			IShapeActualBoundsService service = GetService();
			return service.GetActualBounds(Shape, bounds);
		}
	}

	/// <summary>
	/// Holds the model position and size last seen, plus the anchor points derived from them.
	/// actualFrom and actualTo are null until computed, and Invalidate resets them.
	/// </summary>
	internal abstract class ShapeCachedBoundsHelperBase<T> where T : IDrawingObject {
		#region Fields
		readonly T shape;
		float cachedX;
		float cachedY;
		float cachedModelWidth;
		float cachedModelHeight;
		int cachedLayoutWidth;
		int cachedLayoutHeight;
		AnchorPoint actualFrom;
		AnchorPoint actualTo;
		#endregion

		protected DocumentModel DocumentModel { [DebuggerStepThrough] get { return shape.DrawingObject.DocumentModel; } }
		protected T Shape { [DebuggerStepThrough] get { return shape; } }

		/// <summary>
		/// FillCachedValues reads the document model through shape.DrawingObject, so the shape must
		/// already have a drawing object.
		/// </summary>
		protected ShapeCachedBoundsHelperBase(T shape) {
			this.shape = shape;
			FillCachedValues();
		}

		/// <summary>
		/// Without the bounds service, this returns the shape's own anchors and caches nothing.
		/// Otherwise any change in X, Y, width or height since the last fill clears the anchors,
		/// and the null check then recomputes them. Unchanged values return the cached pair.
		/// </summary>
		public AnchorPointPair GetActualAnchorPoints() {
			if (!CanProcess())
				return new AnchorPointPair(shape.From, shape.To);
			if ((cachedX != shape.CoordinateX) || (cachedY != shape.CoordinateY) || (cachedModelWidth != shape.Width) || (cachedModelHeight != shape.Height))
				Invalidate();
			if (actualFrom == null || actualTo == null)
				Initialize();
			return new AnchorPointPair(actualFrom, actualTo);
		}

		void Initialize() {
			FillCachedValues();
			// The service is asked about a rectangle at the origin, so a different result gives
			// the drawn offset from the shape's position as well as its drawn size.
			Rectangle initialBounds = new Rectangle(0, 0, cachedLayoutWidth, cachedLayoutHeight);
			Rectangle actualBounds = GetActualBounds(initialBounds);
			// Equal bounds mean the drawing matches the model frame, so the stored anchors are
			// used directly.
			if (initialBounds == actualBounds) {
				FillModelAnchorPoints();
				return;
			}
			DocumentModelUnitToLayoutUnitConverter toDocumentLayoutUnitConverter = DocumentModel.ToDocumentLayoutUnitConverter;
			// Offsets are relative to the shape. For example, an actualBounds.X of -4 puts x the
			// model equivalent of 4 layout units to the left of CoordinateX.
			float x = shape.CoordinateX + toDocumentLayoutUnitConverter.ToModelUnits(actualBounds.X);
			float y = shape.CoordinateY + toDocumentLayoutUnitConverter.ToModelUnits(actualBounds.Y);
			float width = toDocumentLayoutUnitConverter.ToModelUnits(actualBounds.Width);
			float height = toDocumentLayoutUnitConverter.ToModelUnits(actualBounds.Height);
			InternalSheetBase sheet = shape.DrawingObject.Sheet;
			actualFrom = AnchorData.AnchorPointCalculator(sheet, new AnchorPoint(), x, y);
			// The end anchor is found by walking the width and height out from the start anchor,
			// not from the sheet origin.
			actualTo = AnchorData.AnchorPointCalculator(sheet, actualFrom, width, height);
		}

		void FillModelAnchorPoints() {
			this.actualFrom = shape.From;
			this.actualTo = shape.To;
		}

		void FillCachedValues() {
			this.cachedX = shape.CoordinateX;
			this.cachedY = shape.CoordinateY;
			this.cachedModelWidth = shape.Width;
			this.cachedModelHeight = shape.Height;
			DocumentModelUnitToLayoutUnitConverter toDocumentLayoutUnitConverter = DocumentModel.ToDocumentLayoutUnitConverter;
			// The layout size is rounded to whole units because the rectangle passed to the
			// service uses integers.
			this.cachedLayoutWidth = (int)Math.Round(toDocumentLayoutUnitConverter.ToLayoutUnits(shape.Width));
			this.cachedLayoutHeight = (int)Math.Round(toDocumentLayoutUnitConverter.ToLayoutUnits(shape.Height));
		}

		protected abstract Rectangle GetActualBounds(Rectangle bounds);

		/// <summary>
		/// Returns the layout size captured at construction or at the last Initialize, not a fresh
		/// conversion.
		/// </summary>
		public Size GetCachedInitialSize() {
			return new Size(cachedLayoutWidth, cachedLayoutHeight);
		}
		/// <summary>
		/// The null anchors force Initialize on the next GetActualAnchorPoints call, and Initialize
		/// refills all cached values.
		/// </summary>
		public void Invalidate() {
			actualFrom = null;
			actualTo = null;
			cachedX = 0;
			cachedY = 0;
			cachedModelWidth = 0;
			cachedModelHeight = 0;
		}
		bool CanProcess() {
			IShapeActualBoundsService actualBoundsService = GetService();
			return actualBoundsService != null;
		}
		/// <summary>
		/// The as cast yields null when the registered image service does not also implement
		/// IShapeActualBoundsService, and CanProcess treats that as no service.
		/// </summary>
		protected IShapeActualBoundsService GetService() {
			return DocumentModel.GetService<Services.IShapeImageService>() as IShapeActualBoundsService;
		}
	}

	/// <summary>
	/// Keeps the last rendered image, the bounds, zoom and rotation it was made for, and the actual
	/// render bounds the service reported.
	/// </summary>
	internal abstract class ShapeCachedImageHelperBase<T> where T : IDrawingObject {
		#region Fields
		readonly T shape;
		int cachedScaleFactor;
		int cachedRotation;
		Rectangle cachedBounds;
		RectangleF cachedActualBounds;
		OfficeImage cachedImage;
		#endregion

		protected ShapeCachedImageHelperBase(T shape) {
			this.shape = shape;
		}

		protected T Shape { [DebuggerStepThrough] get { return shape; } }

		/// <summary>
		/// A mismatch in size, zoom or rotation disposes the old image. An empty cache then records
		/// the new key values and asks the service again. If the service is missing or returns
		/// null, the cache stays empty and the next call tries again. The zoom is passed as a
		/// factor, so 150 becomes 1.5.
		/// </summary>
		public OfficeImage GetCachedImage(Rectangle bounds) {
			int scaleFactor = GetZoomScale();
			int rotation = this.shape.DrawingObject.Transform2D.Rotation;
			if (!Validate(bounds, scaleFactor, rotation))
				ClearCachedImage();
			if (cachedImage == null) {
				FillCachedValues(bounds, scaleFactor, rotation);
				CreateCachedImage(bounds, scaleFactor / 100f);
			}
			return cachedImage;
		}

		/// <summary>
		/// A non-default ZoomScaleNormal takes precedence over ZoomScale. Without a worksheet the
		/// scale is 100, which means no zoom.
		/// </summary>
		int GetZoomScale() {
			Worksheet sheet = this.Shape.Worksheet;
			if (sheet == null)
				return 100;
			ModelWorksheetView activeView = sheet.ActiveView;
			if (activeView.ZoomScaleNormal != ModelWorksheetView.DefaultItem.ZoomScaleNormal)
				return activeView.ZoomScaleNormal;
			return activeView.ZoomScale;
		}

		public RectangleF GetRenderBounds() {
			return cachedActualBounds;
		}
		public void ClearCachedImage() {
			if (cachedImage != null) {
				cachedImage.Dispose();
				cachedImage = null;
			}
			// Rectangle.Empty converts implicitly to an empty RectangleF, so GetRenderBounds
			// reports empty bounds until a new image is made.
			cachedActualBounds = Rectangle.Empty;
		}

		/// <summary>
		/// When only the location differs, the image is kept and both bounds are shifted. For
		/// example, a move of dx = 10 at zoom 150 offsets the render bounds by 15 and the cached
		/// bounds by 10.
		/// </summary>
		bool Validate(Rectangle bounds, int scaleFactor, int rotation) {
			bool result = ValidateCore(bounds, scaleFactor, rotation);
			if (result && bounds.Location != cachedBounds.Location) {
				int dx = bounds.X - cachedBounds.X;
				int dy = bounds.Y - cachedBounds.Y;
				cachedActualBounds.Offset(dx * scaleFactor / 100f, dy * scaleFactor / 100f);
				cachedBounds.Offset(dx, dy);
			}
			return result;
		}
		bool ValidateCore(Rectangle bounds, int scaleFactor, int rotation) {
			return (bounds.Width == cachedBounds.Width) && (bounds.Height == cachedBounds.Height) && (scaleFactor == cachedScaleFactor) && (rotation == cachedRotation);
		}

		void FillCachedValues(Rectangle bounds, int scaleFactor, int rotation) {
			cachedBounds = bounds;
			cachedScaleFactor = scaleFactor;
			cachedRotation = rotation;
		}
		void CreateCachedImage(Rectangle bounds, float scaleFactor) {
			// Uses the same registered service as the bounds helpers, cast to the image interface.
			IShapeCachedImageService shapeImageService = shape.DrawingObject.DocumentModel.GetService<Services.IShapeImageService>() as IShapeCachedImageService;
			if (shapeImageService == null)
				return;
			ImageResult result = GetImage(shapeImageService, bounds, scaleFactor);
			if (result == null)
				return;
			// This helper owns the image, and ClearCachedImage disposes it.
			cachedImage = OfficeImage.CreateImage(result.Image);
			cachedActualBounds = result.ActualBounds;
		}

		protected abstract ImageResult GetImage(IShapeCachedImageService service, Rectangle bounds, float scaleFactor);
	}

	internal class ShapeCachedImageHelper : ShapeCachedImageHelperBase<ModelShapeBase> {
		public ShapeCachedImageHelper(ModelShapeBase shape)
			: base(shape) {
		}
		protected override Services.ImageResult GetImage(IShapeCachedImageService service, Rectangle bounds, float scaleFactor) {
			return service.GetImage(Shape, bounds, scaleFactor);
		}
	}

	internal class PictureCachedImageHelper : ShapeCachedImageHelperBase<Picture> {
		public PictureCachedImageHelper(Picture picture)
			: base(picture) {
		}

		protected override ImageResult GetImage(IShapeCachedImageService service, Rectangle bounds, float scaleFactor) {
			return service.GetImage(Shape, bounds, scaleFactor);
		}
	}

	internal class GroupShapeCachedImageHelper : ShapeCachedImageHelperBase<GroupShape> {
		public GroupShapeCachedImageHelper(GroupShape shape)
			: base(shape) {
		}
		protected override ImageResult GetImage(IShapeCachedImageService service, Rectangle bounds, float scaleFactor) {
			return service.GetImage(Shape, bounds, scaleFactor);
		}
	}
}
