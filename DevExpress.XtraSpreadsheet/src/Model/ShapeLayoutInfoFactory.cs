/*
 * Picks the layout info class for a shape or a picture, giving metafile pictures their own picture
 * layout type.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	using DevExpress.Office.Drawing;
	public static class ShapeLayoutInfoFactory {
		public static ShapeLayoutInfo GetShapeLayoutInfo(ModelShapeBase modelShape) {
			// Shapes get their layout info from their shape properties, with false passed as the
			// second argument.
			return ShapeLayoutInfo.GetShapeLayoutInfo(modelShape.ShapeProperties, false);
		}
		public static ShapeLayoutInfo GetShapeLayoutInfo(Picture picture) {
			if (ShapeRenderHelper.RenderAsMetafile(picture.PictureFill))
				return new PictureImageLayoutInfo();
			return new ShapeLayoutInfo();
		}
	}
}
