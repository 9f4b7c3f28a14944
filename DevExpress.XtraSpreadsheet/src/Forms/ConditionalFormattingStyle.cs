/*
 * Holds the font, fill and border colors, border line style and fill pattern of a cell style used
 * in conditional formatting, plus a display name that ToString returns for list display.
 */
using System.Drawing;
using DevExpress.Export.Xl;

namespace DevExpress.XtraSpreadsheet.Forms {
	#region ConditionalFormattingStyle
	public class ConditionalFormattingStyle {
		public Color FontColor { get; set; }
		public Color FillBackColor { get; set; }
		public Color FillForeColor { get; set; }
		public Color BorderColor { get; set; }
		public DevExpress.Export.Xl.XlBorderLineStyle BorderLineStyle { get; set; }
		public DevExpress.Export.Xl.XlPatternType FillPatternType { get; set; }
		public string DisplayName { get; set; }
		public override string ToString() {
			return DisplayName;
		}
	}
	#endregion
}
