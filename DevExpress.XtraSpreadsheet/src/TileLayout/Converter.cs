/*
 * Converts layout units to document units and multiplies by a scale factor, for single int or
 * float values and for rectangles. The overloads without a scale factor take the current
 * ScaleFactor from the layout given to the constructor. The rectangle overloads convert X, Y,
 * Width and Height one by one.
 */
using System;
using System.Drawing;
namespace DevExpress.XtraSpreadsheet.TileLayout {
	#region Converter
	public class Converter : IConverter {
		#region Fields
		readonly TileLayout layout;
		#endregion
		public Converter(TileLayout layout) {
			this.layout = layout;
		}
		#region IConverter Members
		public RectangleF Convert(Rectangle value) {
			return Convert(value, layout.ScaleFactor);
		}
		public RectangleF Convert(RectangleF value) {
			return Convert(value, layout.ScaleFactor);
		}
		public RectangleF Convert(Rectangle value, float scaleFactor) {
			return new RectangleF(
				Convert(value.X, scaleFactor), Convert(value.Y, scaleFactor),
				Convert(value.Width, scaleFactor), Convert(value.Height, scaleFactor));
		}
		public RectangleF Convert(RectangleF value, float scaleFactor) {
			return new RectangleF(
				Convert(value.X, scaleFactor), Convert(value.Y, scaleFactor),
				Convert(value.Width, scaleFactor), Convert(value.Height, scaleFactor));
		}
		public float Convert(int value) {
			return Convert(value, layout.ScaleFactor);
		}
		public float Convert(int value, float scaleFactor) {
			return layout.Worksheet.Workbook.LayoutUnitConverter.LayoutUnitsToDocuments(value) * scaleFactor;
		}
		public float Convert(float value) {
			return Convert(value, layout.ScaleFactor);
		}
		public float Convert(float value, float scaleFactor) {
			// The float is multiplied by 1000 and truncated to int so the integer-only converter
			// keeps three decimals; 2.5 becomes 2500, is converted, then divided by 1000 before
			// scaling.
			return layout.Worksheet.Workbook.LayoutUnitConverter.LayoutUnitsToDocuments((int)(value * 1000f)) / 1000f * scaleFactor;
		}
		#endregion
	}
	#endregion
}
