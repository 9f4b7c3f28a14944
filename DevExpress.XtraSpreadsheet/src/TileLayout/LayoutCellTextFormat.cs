/*
 * Holds what is needed to draw a cell's text: its bounds, text, color, string format and
 * hyperlink.
 */
using System.Drawing;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.TileLayout {
	#region LayoutCellTextFormat
	public class LayoutCellTextFormat {
		public Rectangle TextBounds { get; set; }
		public string Text { get; set; }
		public Color TextColor { get; set; }
		public StringFormat StringFormat { get; set; }
		public ModelHyperlink Hyperlink { get; set; }
		/// <summary>
		/// Copies each property by assignment, so reference values such as the StringFormat are
		/// shared with the copy.
		/// </summary>
		public LayoutCellTextFormat Clone() {
			LayoutCellTextFormat result = new LayoutCellTextFormat();
			result.TextBounds = TextBounds;
			result.Text = Text;
			result.TextColor = TextColor;
			result.StringFormat = StringFormat;
			result.Hyperlink = Hyperlink;
			return result;
		}
	}
	#endregion
}
