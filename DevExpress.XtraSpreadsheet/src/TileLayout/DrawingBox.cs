/*
 * Layout boxes for drawing objects on a tile. Each box keeps the model object and its pixel
 * bounds, and pictures, charts, shapes and group shapes also keep a rendered image. Each subclass
 * overrides Visit to call the visitor overload for its own type, so a visitor handles boxes by
 * concrete type without casts. Boxes can be moved through IShiftableBox without changing the
 * original.
 */
using System.Drawing;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.TileLayout {
	public abstract class DrawingBox : IDrawingBox, IShiftableBox {
		readonly IDrawingObject drawing;
		Rectangle bounds;
		Image image;
		/// <summary>
		/// Boxes built with this constructor carry no image, so Image returns null.
		/// </summary>
		protected DrawingBox(IDrawingObject drawing, Rectangle bounds) {
			this.drawing = drawing;
			this.bounds = bounds;
		}
		protected DrawingBox(IDrawingObject drawing, Rectangle bounds, Image image) {
			this.drawing = drawing;
			this.bounds = bounds;
			this.image = image;
		}
		protected internal IDrawingObject Drawing { get { return this.drawing; } }
		public Rectangle Bounds { get { return this.bounds; } }
		public DrawingObjectType DrawingType { get { return this.drawing.DrawingType; } }
		public Image Image { get { return this.image; } }
		public abstract void Visit(IDrawingBoxVisitor visitor);
		/// <summary>
		/// MemberwiseClone copies the Rectangle struct into the clone, so offsetting the clone's
		/// bounds field in place moves only the copy; the drawing object and image references are
		/// shared by both boxes.
		/// </summary>
		IShiftableBox IShiftableBox.CreateShifted(int offsetX, int offsetY) {
			DrawingBox result = (DrawingBox)this.MemberwiseClone();
			result.bounds.Offset(offsetX, offsetY);
			return result;
		}
	}
	public class PictureBox : DrawingBox {
		public PictureBox(Picture picture, Rectangle bounds, Image image)
			: base(picture, bounds, image) {
		}
		/// <summary>
		/// The cast matches what the constructor accepts, which is only a Picture.
		/// </summary>
		protected internal Picture Picture { get { return (Picture)this.Drawing; } }
		public override void Visit(IDrawingBoxVisitor visitor) { visitor.Visit(this); }
	}
	public class ChartBox : DrawingBox {
		public ChartBox(Chart chart, Rectangle bounds, Image image)
			: base(chart, bounds, image) {
		}
		public Chart Chart { get { return this.Drawing as Chart; } }
		public override void Visit(IDrawingBoxVisitor visitor) {
			visitor.Visit(this);
		}
	}
	/// <summary>
	/// Placeholder box for a Chart or ChartEx; it carries no image.
	/// </summary>
	public class UnsupportedChartBox : DrawingBox {
		public UnsupportedChartBox(Chart chart, Rectangle bounds)
			: base(chart, bounds) {
		}
		public UnsupportedChartBox(ChartEx chartEx, Rectangle bounds)
			: base(chartEx, bounds) {
		}
		public override void Visit(IDrawingBoxVisitor visitor) {
			visitor.Visit(this);
		}
	}
	public class SlicerBox : DrawingBox {
		public SlicerBox(SlicerFloatingObject slicer, Rectangle bounds)
			: base(slicer, bounds) {
		}
		public override void Visit(IDrawingBoxVisitor visitor) {
			visitor.Visit(this);
		}
	}
	public class ShapeBox : DrawingBox {
		public ShapeBox(ModelShapeBase shape, Rectangle bounds, Image image)
			: base(shape, bounds, image) {
		}
		public ModelShapeBase Shape { get { return this.Drawing as ModelShapeBase; } }
		public override void Visit(IDrawingBoxVisitor visitor) {
			visitor.Visit(this);
		}
	}
	public class GroupShapeBox : DrawingBox {
		public GroupShapeBox(GroupShape groupShape, Rectangle bounds, Image image)
			: base(groupShape, bounds, image) {
		}
		public GroupShape GroupShape { get { return this.Drawing as GroupShape; } }
		public override void Visit(IDrawingBoxVisitor visitor) {
			visitor.Visit(this);
		}
	}
}
