/*
 * Layout box for a group shape that holds its bounds and clip bounds and passes itself to a
 * drawing box visitor.
 */
using System.Drawing;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region GroupShapeBox
	public class GroupShapeBox : DrawingBox {
		/// <summary>
		/// Clips to the box's own size, placed at the origin.
		/// </summary>
		public GroupShapeBox(GroupShape groupShape, Rectangle bounds)
			: base(groupShape, bounds, new Rectangle(0, 0, bounds.Width, bounds.Height)) {
		}
		public GroupShapeBox(GroupShape groupShape, Rectangle bounds, Rectangle clipBounds)
			: base(groupShape, bounds, clipBounds) {
		}
		public GroupShape GroupShape { get { return Drawing as GroupShape; } }
		public override void Visit(IDrawingBoxVisitor visitor) {
			visitor.Visit(this);
		}
		/// <summary>
		/// Uses the group shape's cached size at the origin rather than the box's current bounds.
		/// </summary>
		public Rectangle GetCachedInitialBounds() {
			return new Rectangle(Point.Empty, GroupShape.GetCachedSize());
		}
	}
	#endregion
}
