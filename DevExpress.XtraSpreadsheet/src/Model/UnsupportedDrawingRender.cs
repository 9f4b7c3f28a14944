/*
 * Draws a placeholder for drawing types that are not rendered: a red-outlined white box holding a
 * localized message in Calibri 12 pt times a scale factor. Chart and ChartEx get one message,
 * Slicer gets another, and any other type gets an empty string.
 */
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using DevExpress.Utils.Text;

namespace DevExpress.XtraSpreadsheet.Model {
	public static class UnsupportedDrawingRender {
		#region Fields
		const int offset = 10;
		#endregion
		public static string GetMessage(DrawingObjectType type) {
			XtraSpreadsheet.Localization.XtraSpreadsheetStringId stringId;
			if (type == DrawingObjectType.ChartEx || type == DrawingObjectType.Chart)
				stringId = XtraSpreadsheet.Localization.XtraSpreadsheetStringId.Msg_UnsupportedChart;
			else if (type == DrawingObjectType.Slicer)
				stringId = XtraSpreadsheet.Localization.XtraSpreadsheetStringId.Msg_UnsupportedSlicer;
			else
				return string.Empty;
			return Localization.XtraSpreadsheetLocalizer.GetString(stringId);
		}
		public static Font GetFont(float scaleFactor) {
			return new Font("Calibri", 12 * scaleFactor, FontStyle.Regular, GraphicsUnit.Point);
		}
		public static void Render(Graphics graphics, Rectangle bounds, DrawingObjectType type) {
			graphics.DrawRectangle(Pens.Red, bounds);
			graphics.FillRectangle(Brushes.White, bounds);
			// Shrinks each side by offset, so bounds of 200 by 100 at (0,0) become 180 by 80 at
			// (10,10) for the text.
			bounds.Inflate(-offset, -offset);
			StringFormat stringFormat = new StringFormat(StringFormat.GenericTypographic) ;
			var message = GetMessage(type);
			// The placeholder text always uses scale factor 1 here; only direct callers of GetFont
			// use other factors.
			var font = GetFont(1);
			TextUtils.DrawString(graphics, message, font, Color.Black, bounds, Rectangle.Empty, stringFormat, null, new DevExpress.Office.Drawing.ShapesWordBreakProvider ());
		}
	}
}
