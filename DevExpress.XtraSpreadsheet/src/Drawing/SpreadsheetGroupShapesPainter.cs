/*
 * Paints a spreadsheet group shape in one of two ways: it builds a layout through
 * InnerDrawingObjectsGroupRenderWalker and draws it, or it draws an image the group has already
 * cached. The two-argument Draw builds a temporary layout and passes it to the layout Draw, which
 * handles smoothing.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Office.Drawing;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Drawing {
	public static class SpreadsheetGroupShapesPainter {
		public static void Draw(Graphics graphics, GroupShape groupShape, Rectangle bounds) {
			// Returns only when both sides are zero, so a box with zero width but nonzero height
			// is still laid out.
			if (bounds.Width == 0 && bounds.Height == 0)
				return;
			// The layout is disposed after drawing, and it is built with no parent transform and
			// scale 1.
			using (GroupShapeLayoutInfo groupShapeLayoutInfo = CreateLayout(groupShape, bounds, null, false))
				Draw(graphics, groupShapeLayoutInfo);
		}
		public static void DrawCached(Graphics graphics, GroupShape groupShape, Rectangle bounds) {
			OfficeImage cachedImage = groupShape.GetCachedImage(bounds);
			if (cachedImage == null)
				return;
			// The image is placed at the group's render bounds, not at the bounds passed in.
			PointF offset = groupShape.GetRenderBounds().Location;
			SpreadsheetShapesPainter.DrawCachedUnscaled(graphics, cachedImage, offset);
		}
		public static GroupShapeLayoutInfo CreateLayout(GroupShape groupShape, Rectangle bounds, Matrix parentTransform, bool feedbackMode) {
			return CreateLayout(groupShape, bounds, parentTransform, 1.0f, feedbackMode);
		}
		public static GroupShapeLayoutInfo CreateLayout(GroupShape groupShape, Rectangle bounds, Matrix parentTransform, float scaleFactor, bool feedbackMode) {
			InnerDrawingObjectsGroupRenderWalker walker = new InnerDrawingObjectsGroupRenderWalker(feedbackMode, scaleFactor);
			return walker.CreateLayout(groupShape, bounds, parentTransform);
		}
		public static void Draw(Graphics graphics, GroupShapeLayoutInfo groupShapeLayoutInfo) {
			SmoothingMode oldSmoothingMode = graphics.SmoothingMode;
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			try {
				groupShapeLayoutInfo.Draw(graphics);
			}
			finally {
				// This runs in finally, so the caller's Graphics gets its smoothing mode back even
				// if drawing throws.
				graphics.SmoothingMode = oldSmoothingMode;
			}
		}
	}
}
