/*
 * Wraps a floating sheet object (picture, chart, slicer or shape) with its page bounds and a clip
 * rectangle, for painting by an IDrawingBoxVisitor. Each subclass overrides Visit with
 * visitor.Visit(this), so the overload for its own type is chosen. Constructors that take no clip
 * bounds use a rectangle at the origin with the box's size, so the whole box is visible in its own
 * coordinates. Bounds and clip bounds are fixed at construction.
 */
using System.Drawing;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.Drawing;
using DevExpress.Office.Utils;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public abstract class DrawingBox {
		readonly IDrawingObject drawing;
		Rectangle bounds;
		Rectangle clipBounds;
		protected DrawingBox(IDrawingObject drawing, Rectangle bounds, Rectangle clipBounds) {
			this.drawing = drawing;
			this.bounds = bounds;
			this.clipBounds = clipBounds;
		}
		protected internal IDrawingObject Drawing { get { return drawing; } }
		public Rectangle Bounds { get { return bounds; } }
		public Rectangle ClipBounds { get { return clipBounds; } }
		/// <summary>
		/// Direct cast, so it throws InvalidCastException for a drawing that does not implement
		/// ISupportsNoChangeAspect.
		/// </summary>
		public bool NoChangeAspect { get { return ((ISupportsNoChangeAspect)drawing).NoChangeAspect; } }
		public int DrawingIndex { get { return drawing.IndexInCollection; } }
		public DrawingObjectType DrawingType { get { return drawing.DrawingType; } }
		public abstract void Visit(IDrawingBoxVisitor visitor);
	}
	public class PictureBox : DrawingBox {
		public PictureBox(Picture picture, Rectangle bounds, Rectangle clipBounds)
			: base(picture, bounds, clipBounds) {
		}
		/// <summary>
		/// A direct cast is valid here because the only constructor accepts a Picture.
		/// </summary>
		protected internal Picture Picture { get { return (Picture)Drawing; } }
		public OfficeImage Image { get { return Picture.Image; } }
		public System.Drawing.Image NativeImage { get { return Image.NativeImage; } }
		public override void Visit(IDrawingBoxVisitor visitor) {
			visitor.Visit(this);
		}
		/// <summary>
		/// Ignores the position in Bounds. It returns a rectangle at (0,0) with the picture's
		/// cached size, for comparison with the placed size.
		/// </summary>
		public Rectangle GetCachedInitialBounds() {
			return new Rectangle(Point.Empty, Picture.GetCachedSize());
		}
	}
	public class ChartBox : DrawingBox {
		/// <summary>
		/// Without explicit clip bounds the box is fully visible. Bounds (100, 50, 200, 80) give
		/// clip bounds (0, 0, 200, 80).
		/// </summary>
		public ChartBox(Chart chart, Rectangle bounds)
			: base(chart, bounds, new Rectangle(0, 0, bounds.Width, bounds.Height)) {
		}
		public ChartBox(Chart chart, Rectangle bounds, Rectangle clipBounds)
			: base(chart, bounds, clipBounds) {
		}
		public Chart Chart { get { return Drawing as Chart; } }
		public override void Visit(IDrawingBoxVisitor visitor) {
			visitor.Visit(this);
		}
	}
	/// <summary>
	/// Accepts either a ChartEx or a plain Chart. Unlike ChartBox it exposes no typed accessor, so
	/// visitors see only the base members.
	/// </summary>
	public class UnsupportedChartBox : DrawingBox {
		public UnsupportedChartBox(ChartEx chartEx, Rectangle bounds) : base(chartEx, bounds, new Rectangle(0, 0, bounds.Width, bounds.Height)) {
		}
		public UnsupportedChartBox(ChartEx chartEx, Rectangle bounds, Rectangle clipBounds) : base(chartEx, bounds, clipBounds) {
		}
		public UnsupportedChartBox(Chart chart, Rectangle bounds) : base(chart, bounds, new Rectangle(0, 0, bounds.Width, bounds.Height)) {
		}
		public UnsupportedChartBox(Chart chart, Rectangle bounds, Rectangle clipBounds) : base(chart, bounds, clipBounds) {
		}
		public override void Visit(IDrawingBoxVisitor visitor) {
			visitor.Visit(this);
		}
	}
	public class SlicerBox : DrawingBox {
		public SlicerBox(SlicerFloatingObject slicer, Rectangle bounds) : base(slicer, bounds, new Rectangle(0, 0, bounds.Width, bounds.Height)) {
		}
		public SlicerBox(SlicerFloatingObject slicer, Rectangle bounds, Rectangle clipBounds) : base(slicer, bounds, clipBounds) {
		}
		public override void Visit(IDrawingBoxVisitor visitor) {
			visitor.Visit(this);
		}
	}
	public class ShapeBox : DrawingBox {
		public ShapeBox(ModelShapeBase shape, Rectangle bounds)
			: base(shape, bounds, new Rectangle(0, 0, bounds.Width, bounds.Height)) {
		}
		public ShapeBox(ModelShapeBase shape, Rectangle bounds, Rectangle clipBounds) : base(shape, bounds, clipBounds) {
		}
		public ModelShapeBase Shape { get { return Drawing as ModelShapeBase; } }
		public override void Visit(IDrawingBoxVisitor visitor) {
			visitor.Visit(this);
		}
		/// <summary>
		/// As in PictureBox, this gives the shape's cached size at the origin, independent of where
		/// Bounds places it.
		/// </summary>
		public Rectangle GetCachedInitialBounds() {
			return new Rectangle(Point.Empty, Shape.GetCachedSize());
		}
	}
}
