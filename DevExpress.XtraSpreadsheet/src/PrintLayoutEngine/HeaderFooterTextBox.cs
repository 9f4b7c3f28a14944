/*
 * Header or footer text with its bounds; the total page count tag is filled in once the page count
 * is known.
 */
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region HeaderFooterTextBox
	public class HeaderFooterTextBox {
		readonly Rectangle bounds;
		string text;
		public HeaderFooterTextBox(Rectangle bounds, string text) {
			// Null or empty text is rejected here.
			Guard.ArgumentIsNotNullOrEmpty(text, "text");
			this.bounds = bounds;
			this.text = text;
		}
		public Rectangle Bounds { get { return bounds; } }
		public string Text { get { return text; } }
		/// <summary>
		/// Replaces the "&amp;N" tag in the text with the count and keeps the result, so a later
		/// call works on the already-replaced text.
		/// </summary>
		protected internal void UpdateTotalPageTag(int totalPagesCount) {
			this.text = HFTagConverter.ReplaceTags(text, "&N", totalPagesCount.ToString());
		}
	}
	#endregion
}
