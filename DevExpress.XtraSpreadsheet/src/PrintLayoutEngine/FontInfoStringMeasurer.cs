/*
 * Measures text width for number formatting by passing each string, together with the current
 * FontInfo, to a FontInfoMeasurer. FontInfo must be set (null is rejected) before MaxDigitWidth or
 * MeasureStringWidth is used.
 */
using DevExpress.Utils;
using DevExpress.Office.Drawing;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class FontInfoStringMeasurer : INumberFormatStringMeasurer {
		readonly FontInfoMeasurer measurer;
		FontInfo fontInfo;
		public FontInfoStringMeasurer(FontInfoMeasurer measurer) {
			Guard.ArgumentNotNull(measurer, "measurer");
			this.measurer = measurer;
		}
		public FontInfo FontInfo {
			get { return fontInfo; }
			set {
				Guard.ArgumentNotNull(value, "fontInfo");
				fontInfo = value;
			}
		}
		public float MaxDigitWidth { get { return FontInfo.MaxDigitWidth; } }   
		public virtual int MeasureStringWidth(string text) {
			return measurer.MeasureString(text, FontInfo).Width;
		}
	}
}
