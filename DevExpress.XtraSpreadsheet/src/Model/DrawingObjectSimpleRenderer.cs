/*
 * Paints a framed label for any drawing object with GDI+; each call creates its own pen, font and
 * string format and disposes them before returning, so nothing is kept between calls.
 */
using System.Drawing;
using DevExpress.Office.Drawing;
using DevExpress.Utils.Text;
namespace DevExpress.XtraSpreadsheet.Model {
	public static class DrawingObjectSimpleRenderer {
		/// <summary>
		/// Fallback painting: a one-pixel black frame with the object's type and name written
		/// inside the bounds.
		/// </summary>
		public static void Render(IDrawingObject drawingObject, Graphics graphics, Rectangle bounds) {
			Color red = Color.Black;
			using (Pen blackPen = new Pen(red, 1)) {
				graphics.DrawRectangle(blackPen, bounds);
				// A null name concatenates as empty text, so the label is still built.
				string name = drawingObject.DrawingObject.Properties.Name;
				// This is the runtime class of the passed object, not of its inner DrawingObject.
				string typeName = drawingObject.GetType().Name;
				string clippedText = "Type: \"" + typeName + "\", Name: \"" + name + "\"";
				using (Font font = new Font("Calibri", 10, FontStyle.Regular)) {
					using (StringFormat stringFormat = new StringFormat(StringFormat.GenericTypographic)) {
						DevExpress.Utils.Text.TextUtils.DrawString(graphics, clippedText, font, red, bounds, Rectangle.Empty, stringFormat, null, new ShapesWordBreakProvider());
					}
				}
			}
		}
	}
}
