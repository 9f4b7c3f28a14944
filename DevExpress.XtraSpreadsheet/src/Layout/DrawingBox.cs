/*
 * Wraps each drawing object on a sheet (picture, chart, unsupported chart, slicer, shape, group
 * shape or any other drawing) in a layout box with bounds, clip bounds and an index. Boxes are
 * dispatched to renderers through IDrawingBoxVisitor. Each box builds an inverse rotation matrix
 * at construction, so hit tests can compare points against unrotated bounds. Shape boxes first try
 * a hit-test processor obtained lazily from a document service, and group boxes cache boxes for
 * their inner objects on demand. Shifting clones a box and offsets its rectangles. Dispose
 * releases the matrix, any processor and any cached inner boxes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.Layout;
using DevExpress.XtraSpreadsheet.TileLayout;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Layout.Engine;
using DevExpress.Office.Drawing;
using DevExpress.XtraSpreadsheet.Services.Implementation;
using DevExpress.Office.Utils;
using DevExpress.Office.History;
namespace DevExpress.XtraSpreadsheet.Layout {
	#region DrawingBox
	public abstract class DrawingBox : IDrawingBox, IShiftableBox, IDisposable {
		#region Fields
		readonly IDrawingObject drawing;
		Rectangle bounds;
		Rectangle clipBounds;
		Matrix backwardTransformMatrix;
		readonly int drawingIndex;
		#endregion
		protected DrawingBox(IDrawingObject drawing, Rectangle bounds, Rectangle clipBounds)
			: this(drawing, bounds, clipBounds, drawing.IndexInCollection) {
		}
		/// <summary>
		/// With no clip given, the clip is a rectangle at the origin with the box's own size.
		/// </summary>
		protected DrawingBox(IDrawingObject drawing, Rectangle bounds, int drawingIndex)
			: this(drawing, bounds, new Rectangle(0, 0, bounds.Width, bounds.Height), drawingIndex) {
		}
		protected DrawingBox(IDrawingObject drawing, Rectangle bounds, Rectangle clipBounds, int drawingIndex) {
			this.drawing = drawing;
			this.bounds = bounds;
			this.clipBounds = clipBounds;
			float rotationAngleInDegrees = drawing.DrawingObject.GetActualRotationAngleInDegrees();
			// The matrix uses the negated rotation, so it maps a point on the rotated drawing back
			// into the unrotated frame of bounds.
			this.backwardTransformMatrix = TransformMatrixExtensions.CreateTransformUnsafe(-rotationAngleInDegrees, bounds);
			this.drawingIndex = drawingIndex;
		}
		#region Properties
		protected internal IDrawingObject Drawing { get { return drawing; } }
		public Rectangle Bounds { get { return bounds; } }
		public Rectangle ClipBounds { get { return clipBounds; } }
		/// <summary>
		/// This requires the drawing to implement ISupportsNoChangeAspect; otherwise the cast
		/// throws InvalidCastException.
		/// </summary>
		public bool NoChangeAspect { get { return ((ISupportsNoChangeAspect)drawing).NoChangeAspect; } }
		public int DrawingIndex { get { return drawingIndex; } }
		public Matrix BackwardTransformMatrix { get { return backwardTransformMatrix; } }
		public DrawingObjectType DrawingType { get { return drawing.DrawingType; } }
		#endregion
		public abstract void Visit(IDrawingBoxVisitor visitor);
		public Point TransformPointBackward(Point point) {
			// The matrix is null after Dispose, and points then pass through unrotated.
			if (backwardTransformMatrix == null)
				return point;
			return backwardTransformMatrix.TransformPoint(point);
		}
		/// <summary>
		/// The point is first rotated back by the inverse matrix, so a plain rectangle containment
		/// test is enough even for rotated drawings.
		/// </summary>
		public virtual bool HitTest(Point logicalPoint) {
			Point pt = TransformPointBackward(logicalPoint);
			return GetHitTestBounds().Contains(pt);
		}
		protected internal virtual Rectangle GetHitTestBounds() {
			return bounds;
		}
		public bool IsChild { get { return Drawing.DrawingObject.IsChild; } }
		protected internal virtual Rectangle GetSelectionBounds() {
			return bounds;
		}
		#region PrepareForExportToImageAsBitmap
		/// <summary>
		/// Returns a rotated copy of the image when the shape has a nonzero rotation, and sets
		/// imageShouldBeDisposed so the caller releases that new bitmap. If the size changes,
		/// bounds and clipBounds are rewritten to match. For example, 100x50 pixel bounds rotated
		/// 90 degrees become 50x100. A 100x50 clip then gets diffWidth -50 and diffHeight 50, and
		/// it moves by +25 and -25, keeping its centre.
		/// </summary>
		internal Image PrepareTransformationsForImage(Image image, DocumentModel documentModel, out bool imageShouldBeDisposed) {
			imageShouldBeDisposed = false;
			ShapePropertiesBase shapeProperties = this.GetShapeProperties();
			// Drawings without shape properties are never rotated here.
			if (shapeProperties == null)
				return image;
			float angleInDegrees = shapeProperties.Transform2D.GetRotationAngleInDegrees();
			if (angleInDegrees == 0)
				return image;
			imageShouldBeDisposed = true;
			Rectangle boundsInPixels = documentModel.LayoutUnitConverter.LayoutUnitsToPixels(this.Bounds);
			int oldWidth = boundsInPixels.Width;
			int oldHeight = boundsInPixels.Height;
			image = RotateImage(image, angleInDegrees, boundsInPixels);
			int newWidth = image.Width;
			int newHeight = image.Height;
			if (oldWidth != newWidth || oldHeight != newHeight) {
				this.bounds = new Rectangle(boundsInPixels.X, boundsInPixels.Y, newWidth, newHeight);
				// The new size is computed in pixels and converted back to layout units, keeping
				// the original pixel origin.
				this.bounds = documentModel.LayoutUnitConverter.PixelsToLayoutUnits(this.bounds);
				int diffWidth = (int)(((double)ClipBounds.Width * (newWidth - oldWidth)) / oldWidth);
				int diffHeight = (int)(((double)ClipBounds.Height * (newHeight - oldHeight)) / oldHeight);
				this.clipBounds = new Rectangle(ClipBounds.X - diffWidth / 2, ClipBounds.Y - diffHeight / 2,
					ClipBounds.Width + diffWidth, ClipBounds.Height + diffHeight);
			}
			return image;
		}
		/// <summary>
		/// Allocates a bitmap that fits the rotated rectangle, using the absolute cosine and sine.
		/// For example, 100x50 at 30 degrees gives round(86.6 + 25) = 112 by round(50 + 43.3) = 93.
		/// The drawing origin moves to the new centre, rotates, then steps back by half the
		/// original size. The source is drawn scaled to the bounds size, so it ends up centred.
		/// </summary>
		static Bitmap RotateImage(Image inputImage, float angleDegrees, Rectangle bounds) {
			double angleRadians = angleDegrees * Math.PI / 180.0;
			double cos = Math.Abs(Math.Cos(angleRadians));
			double sin = Math.Abs(Math.Sin(angleRadians));
			int newWidth = (int)Math.Round((bounds.Width * cos) + (bounds.Height * sin));
			int newHeight = (int)Math.Round((bounds.Width * sin) + (bounds.Height * cos));
			Bitmap rotatedBitmap = new Bitmap(newWidth, newHeight);
			rotatedBitmap.SetResolution(inputImage.HorizontalResolution, inputImage.VerticalResolution);
			using (Graphics g = Graphics.FromImage(rotatedBitmap)) {
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.PixelOffsetMode = PixelOffsetMode.HighQuality;
				g.SmoothingMode = SmoothingMode.HighQuality; 
				g.TranslateTransform(newWidth / 2.0f, newHeight / 2.0f);
				g.RotateTransform(angleDegrees);
				g.TranslateTransform(-bounds.Width / 2.0f, -bounds.Height / 2.0f);
				g.DrawImage(inputImage, 0, 0, bounds.Width, bounds.Height);
			}
			return rotatedBitmap;
		}
		#endregion
		/// <summary>
		/// The field is cleared so a second Dispose does nothing, and TransformPointBackward falls
		/// back to the identity.
		/// </summary>
		public virtual void Dispose() {
			if (backwardTransformMatrix != null) {
				backwardTransformMatrix.Dispose();
				backwardTransformMatrix = null;
			}
		}
		#region IShiftableBox implementation
		IShiftableBox IShiftableBox.CreateShifted(int offsetX, int offsetY) {
			return CreateShifted(offsetX, offsetY);
		}
		internal virtual DrawingBox CreateShifted(int offsetX, int offsetY) {
			// MemberwiseClone is shallow, so the clone shares the drawing, the matrix and every
			// other reference field. Rectangle is a struct, so offsetting the clone's rectangles
			// leaves the original unchanged.
			DrawingBox result = MemberwiseClone() as DrawingBox;
			result.bounds.Offset(offsetX, offsetY);
			result.clipBounds.Offset(offsetX, offsetY);
			return result;
		}
		#endregion
		protected abstract ShapePropertiesBase GetShapeProperties();
	}
	#endregion
	#region PictureBox
	public class PictureBox : ShapeBoxBase {
		#region Fields
		/// <summary>
		/// Optional, and null unless a constructor receives it. The box only stores it and exposes
		/// it through ColorMatrixElements.
		/// </summary>
		float[][] colorMatrixElements;
		#endregion
		public PictureBox(Picture picture, Rectangle bounds, Rectangle clipBounds)
			: this(picture, bounds, clipBounds, (float[][])null) {
		}
		public PictureBox(Picture picture, Rectangle bounds, Rectangle clipBounds, int drawingIndex)
			: this(picture, bounds, clipBounds, (float[][])null, drawingIndex) {
		}
		public PictureBox(Picture picture, Rectangle bounds, Rectangle clipBounds, float[][] colorMatrixElements)
			: this(picture, bounds, clipBounds, colorMatrixElements, picture.IndexInCollection) {
		}
		public PictureBox(Picture picture, Rectangle bounds, Rectangle clipBounds, float[][] colorMatrixElements, int drawingIndex)
			: base(picture, bounds, clipBounds, drawingIndex) {
			this.colorMatrixElements = colorMatrixElements;
		}
		#region Properties
		/// <summary>
		/// A direct cast, which holds because every constructor takes a Picture.
		/// </summary>
		public Picture Picture { get { return (Picture)Drawing; } }
		public OfficeImage Image { get { return Picture.Image; } }
		public System.Drawing.Image NativeImage { get { return Image.NativeImage; } }
		public float[][] ColorMatrixElements { get { return colorMatrixElements; } }
		#endregion
		public override void Visit(IDrawingBoxVisitor visitor) {
			visitor.Visit(this);
		}
		protected override ShapePropertiesBase GetShapeProperties() {
			return Picture.ShapeProperties;
		}
		protected override IShapeHitTestProcessor CreateHitTestProcessor(IShapeHitTestService service) {
			return service.CreateHitTestProcessor(Picture, Bounds);
		}
	}
	#endregion
	#region ChartBox
	public class ChartBox : DrawingBox {
		public ChartBox(Chart chart, Rectangle bounds)
			: base(chart, bounds, new Rectangle(0, 0, bounds.Width, bounds.Height)) {
		}
		public ChartBox(Chart chart, Rectangle bounds, Rectangle clipBounds)
			: base(chart, bounds, clipBounds) {
		}
		public ChartBox(Chart chart, Rectangle bounds, int drawingIndex)
			: base(chart, bounds, drawingIndex) {
		}
		#region Properties
		public Chart Chart { get { return Drawing as Chart; } }
		#endregion
		public override void Visit(IDrawingBoxVisitor visitor) {
			visitor.Visit(this);
		}
		protected override ShapePropertiesBase GetShapeProperties() {
			return Chart.ShapeProperties;
		}
	}
	#endregion
	#region UnsupportedChartBox
	/// <summary>
	/// Accepts either a ChartEx or a Chart. Its null shape properties mean
	/// PrepareTransformationsForImage never rotates its image.
	/// </summary>
	public class UnsupportedChartBox : DrawingBox {
		public UnsupportedChartBox(ChartEx chartEx, Rectangle bounds)
			: base(chartEx, bounds, new Rectangle(0, 0, bounds.Width, bounds.Height)) {
		}
		public UnsupportedChartBox(ChartEx chartEx, Rectangle bounds, Rectangle clipBounds)
			: base(chartEx, bounds, clipBounds) {
		}
		public UnsupportedChartBox(ChartEx chartEx, Rectangle bounds, int drawingIndex)
			: base(chartEx, bounds, drawingIndex) {
		}
		public UnsupportedChartBox(Chart chart, Rectangle bounds)
			: base(chart, bounds, new Rectangle(0, 0, bounds.Width, bounds.Height)) {
		}
		public UnsupportedChartBox(Chart chart, Rectangle bounds, Rectangle clipBounds)
			: base(chart, bounds, clipBounds) {
		}
		public UnsupportedChartBox(Chart chart, Rectangle bounds, int drawingIndex)
			: base(chart, bounds, drawingIndex) {
		}
		public override void Visit(IDrawingBoxVisitor visitor) {
			visitor.Visit(this);
		}
		protected override ShapePropertiesBase GetShapeProperties() {
			return null;
		}
	}
	#endregion
	#region SlicerBox
	public class SlicerBox : DrawingBox {
		public SlicerBox(SlicerFloatingObject slicer, Rectangle bounds)
			: base(slicer, bounds, new Rectangle(0, 0, bounds.Width, bounds.Height)) {
		}
		public SlicerBox(SlicerFloatingObject slicer, Rectangle bounds, Rectangle clipBounds)
			: base(slicer, bounds, clipBounds) {
		}
		public SlicerBox(SlicerFloatingObject slicer, Rectangle bounds, int drawingIndex)
			: base(slicer, bounds, drawingIndex) {
		}
		public override void Visit(IDrawingBoxVisitor visitor) {
			visitor.Visit(this);
		}
		protected override ShapePropertiesBase GetShapeProperties() {
			return null;
		}
	}
	#endregion
	#region ShapeBoxBase
	public abstract class ShapeBoxBase : DrawingBox {
		#region Fields
		IShapeHitTestProcessor hitTestProcessor;
		#endregion
		protected ShapeBoxBase(IDrawingObject drawing, Rectangle bounds, Rectangle clipBounds)
			: base(drawing, bounds, clipBounds) {
		}
		protected ShapeBoxBase(IDrawingObject drawing, Rectangle bounds)
			: base(drawing, bounds, drawing.IndexInCollection) {
		}
		protected ShapeBoxBase(IDrawingObject drawing, Rectangle bounds, Rectangle clipBounds, int drawingIndex)
			: base(drawing, bounds, clipBounds, drawingIndex) {
		}
		protected ShapeBoxBase(IDrawingObject drawing, Rectangle bounds, int drawingIndex)
			: base(drawing, bounds, drawingIndex) {
		}
		#region Properties
		protected IShapeHitTestProcessor HitTestProcessor {
			// Looks up IShapeImageService and uses it only if it also implements
			// IShapeHitTestService. If it is missing, the field stays null, the lookup is repeated
			// on the next access, and hit testing falls back to the rotated bounds. Once created,
			// the processor keeps the Bounds it was built with.
			get {
				if (this.hitTestProcessor == null) {
					IShapeHitTestService service = this.Drawing.DrawingObject.DocumentModel.GetService<IShapeImageService>() as IShapeHitTestService;
					if (service != null) {
						this.hitTestProcessor = CreateHitTestProcessor(service);
					}
				}
				return this.hitTestProcessor;
			}
		}
		#endregion
		public override bool HitTest(Point logicalPoint) {
			if (this.HitTestProcessor != null)
				return this.HitTestProcessor.HitTest(logicalPoint);
			return base.HitTest(logicalPoint);
		}
		public override void Dispose() {
			base.Dispose();
			if (this.hitTestProcessor != null) {
				this.hitTestProcessor.Dispose();
				this.hitTestProcessor = null;
			}
		}
		protected abstract IShapeHitTestProcessor CreateHitTestProcessor(IShapeHitTestService service);
	}
	#endregion
	#region ShapeBox
	public class ShapeBox : ShapeBoxBase {
		public ShapeBox(ModelShapeBase shape, Rectangle bounds)
			: base(shape, bounds) {
		}
		public ShapeBox(ModelShapeBase shape, Rectangle bounds, Rectangle clipBounds)
			: base(shape, bounds, clipBounds) {
		}
		public ShapeBox(ModelShapeBase shape, Rectangle bounds, int drawingIndex)
			: base(shape, bounds, drawingIndex) {
		}
		#region Properties
		public ModelShapeBase Shape { get { return Drawing as ModelShapeBase; } }
		#endregion
		public override void Visit(IDrawingBoxVisitor visitor) {
			visitor.Visit(this);
		}
		protected override ShapePropertiesBase GetShapeProperties() {
			return Shape.ShapeProperties;
		}
		protected internal override Rectangle GetHitTestBounds() {
			Rectangle bounds = base.GetHitTestBounds();
			// A connector lying flat along one axis has zero width or height and could never
			// contain a point. It is widened to an 8-pixel band centred on the line. For example,
			// a vertical connector at X gets X minus 4 pixels and a width of 8 pixels. This
			// matters only in the base HitTest, which runs when no processor is available.
			if (this.Shape.ShapeProperties.IsConnectionShape()) {
				DocumentLayoutUnitConverter converter = this.Shape.DocumentModel.LayoutUnitConverter;
				if (bounds.Width == 0 && bounds.Height != 0)
					bounds = new Rectangle(bounds.X - converter.PixelsToLayoutUnits(4), bounds.Y, converter.PixelsToLayoutUnits(8), bounds.Height);
				else if (bounds.Width != 0 && bounds.Height == 0)
					bounds = new Rectangle(bounds.X, bounds.Y - converter.PixelsToLayoutUnits(4), bounds.Width, converter.PixelsToLayoutUnits(8));
			}
			return bounds;
		}
		protected override IShapeHitTestProcessor CreateHitTestProcessor(IShapeHitTestService service) {
			return service.CreateHitTestProcessor(this.Shape, this.Bounds);
		}
	}
	#endregion
	#region GroupShapeBox
	public class GroupShapeBox : ShapeBoxBase {
		/// <summary>
		/// Converted to layout units in GetSelectionBounds and added to each side.
		/// </summary>
		internal const int SelectionMarginInPixels = 8;
		#region Fields
		public const int InvalidIndex = -1;
		/// <summary>
		/// Cache of inner boxes keyed by the inner object's index in GroupShape.GetInnerObjects().
		/// It is allocated by the first GetInnerDrawingBox call; HasInnerDrawingBoxes reads the
		/// field so checking does not allocate it.
		/// </summary>
		Dictionary<int, DrawingBox> innerDrawingBoxes;
		#endregion
		public GroupShapeBox(GroupShape groupShape, Rectangle bounds)
			: base(groupShape, bounds) {
		}
		public GroupShapeBox(GroupShape groupShape, Rectangle bounds, Rectangle clipBounds)
			: base(groupShape, bounds, clipBounds) {
		}
		public GroupShapeBox(GroupShape groupShape, Rectangle bounds, int drawingIndex)
			: base(groupShape, bounds, drawingIndex) {
		}
		#region Properties
		public GroupShape GroupShape { get { return Drawing as GroupShape; } }
		Dictionary<int, DrawingBox> InnerDrawingBoxes {
			get {
				if (innerDrawingBoxes == null)
					innerDrawingBoxes = new Dictionary<int, DrawingBox>();
				return innerDrawingBoxes;
			}
		}
		bool HasInnerDrawingBoxes { get { return innerDrawingBoxes != null; } }
		#endregion
		IGroupShapeHitTestProcessor GetGroupShapeHitTestProcessor() {
			return this.HitTestProcessor as IGroupShapeHitTestProcessor;
		}
		public int GetInnerDrawingIndex(Point logicalPoint) {
			// Stays InvalidIndex when the hit-test processor is missing or is not a group
			// processor.
			int result = InvalidIndex;
			IGroupShapeHitTestProcessor processor = GetGroupShapeHitTestProcessor();
			if (processor != null)
				result = processor.GetInnerDrawingIndex(logicalPoint);
			return result;
		}
		public DrawingBox GetInnerDrawingBox(int index) {
			DrawingBox result;
			// A cache miss builds the box through DrawingBoxFactory from the processor's bounds
			// for that index. A null result is not cached, so it is retried next time. Without a
			// group processor, null is returned.
			if (!InnerDrawingBoxes.TryGetValue(index, out result)) {
				IGroupShapeHitTestProcessor processor = GetGroupShapeHitTestProcessor();
				if (processor != null) {
					Rectangle drawingBounds = processor.GetInnerDrawingBounds(index);
					IDrawingObject drawingObject = GroupShape.GetInnerObjects()[index];
					DrawingBoxFactory factory = new DrawingBoxFactory(drawingBounds, index);
					drawingObject.Visit(factory);
					result = factory.Result;
					if (result != null) {
						InnerDrawingBoxes.Add(index, result);
					}
				}
			}
			return result;
		}
		public override void Visit(IDrawingBoxVisitor visitor) {
			visitor.Visit(this);
		}
		protected override ShapePropertiesBase GetShapeProperties() {
			return GroupShape.GroupShapeProperties;
		}
		protected internal override Rectangle GetSelectionBounds() {
			Rectangle bounds = base.GetSelectionBounds();
			IGroupShapeHitTestProcessor groupShapeHitTestProcessor = GetGroupShapeHitTestProcessor();
			if (groupShapeHitTestProcessor != null) {
				int groupShapeSelectionMargin = GroupShape.DocumentModel.LayoutUnitConverter.PixelsToLayoutUnits(SelectionMarginInPixels);
				// Inflate adds the margin on every side, so width and height each grow by twice
				// the converted 8 pixels.
				bounds.Inflate(groupShapeSelectionMargin, groupShapeSelectionMargin);
			}
			return bounds;
		}
		protected override IShapeHitTestProcessor CreateHitTestProcessor(IShapeHitTestService service) {
			return service.CreateHitTestProcessor(this.GroupShape, this.Bounds);
		}
		public override void Dispose() {
			base.Dispose();
			if (HasInnerDrawingBoxes) {
				foreach (DrawingBox innerBox in InnerDrawingBoxes.Values) {
					innerBox.Dispose();
				}
			}
		}
		internal override DrawingBox CreateShifted(int offsetX, int offsetY) {
			// The base clone would share this dictionary, so the clone gets its own dictionary of
			// inner boxes shifted by the same offsets. This leaves the original's cache untouched.
			GroupShapeBox result = base.CreateShifted(offsetX, offsetY) as GroupShapeBox;
			if (HasInnerDrawingBoxes) {
				Dictionary<int, DrawingBox> oldDrawingBoxes = innerDrawingBoxes;
				result.innerDrawingBoxes = new Dictionary<int, DrawingBox>();
				foreach (KeyValuePair<int, DrawingBox> item in oldDrawingBoxes) {
					result.innerDrawingBoxes.Add(item.Key, item.Value.CreateShifted(offsetX, offsetY));
				}
			}
			return result;
		}
	}
	#endregion
	#region SimpleDrawingBox
	public class SimpleDrawingBox : DrawingBox {
		public SimpleDrawingBox(IDrawingObject drawing, Rectangle bounds)
			: base(drawing, bounds, new Rectangle(0, 0, bounds.Width, bounds.Height)) {
		}
		public SimpleDrawingBox(IDrawingObject drawing, Rectangle bounds, Rectangle clipBounds)
			: base(drawing, bounds, clipBounds) {
		}
		public SimpleDrawingBox(IDrawingObject drawing, Rectangle bounds, int drawingIndex)
			: base(drawing, bounds, drawingIndex) {
		}
		#region Properties
		public IDrawingObject DrawingObject { get { return Drawing; } }
		#endregion
		public override void Visit(IDrawingBoxVisitor visitor) {
			visitor.Visit(this);
		}
		protected override ShapePropertiesBase GetShapeProperties() {
			return null;
		}
	}
	#endregion
}
