/*
 * Holds one header/footer section's text and optional picture, and produces the printed text by
 * substituting the page-number tags.
 */
using DevExpress.Office.Model;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.TileLayout.Print {
	#region HeaderFooterItem
	public class HeaderFooterItem {
		string text;
		readonly HeaderFooterPictureBox pictureBox;
		public HeaderFooterItem(string text, HeaderFooterPictureBox pictureBox) {
			this.text = text;
			this.pictureBox = pictureBox;
		}

		public HeaderFooterPictureBox PictureBox { get { return pictureBox; } }
		internal string Text { get { return text; } }
		public string GetPlainText(int currentPageIndex) {
			string headerFooterPlainText = text ?? string.Empty;
			// The index is inserted exactly as passed, with no offset added here.
			return HFTagConverter.ReplaceTags(headerFooterPlainText, "&P", currentPageIndex.ToString());
		}
		/// <summary>
		/// Rewrites the stored text in place, so it must run before GetPlainText. After it, no
		/// "&amp;N" remains, and a second call with another count changes nothing.
		/// </summary>
		public void UpdateTotalPageTag(int totalPagesCount) {
			if (!string.IsNullOrEmpty(text))
				text = HFTagConverter.ReplaceTags(text, "&N", totalPagesCount.ToString());
		}
	}
	#endregion
}
