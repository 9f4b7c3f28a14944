/*
 * Holds a header/footer picture together with its clip size and its crop-adjusted image bounds.
 */
using DevExpress.XtraSpreadsheet.Model;
using System.Drawing;

namespace DevExpress.XtraSpreadsheet.TileLayout.Print {
	#region HeaderFooterPictureBox
	public class HeaderFooterPictureBox {
		/// <summary>
		/// Visible area of the picture; the image bounds may extend outside it when cropped.
		/// </summary>
		readonly SizeF clipSize;
		readonly RectangleF imageBounds;
		readonly HFPicture picture;
		public HeaderFooterPictureBox(SizeF clipSize, RectangleF imageBounds, HFPicture picture) {
			this.clipSize = clipSize;
			this.imageBounds = imageBounds;
			this.picture = picture;
		}
		public SizeF ClipSize { get { return clipSize; } }
		public RectangleF ImageBounds { get { return imageBounds; } }
		public HFPicture Picture { get { return picture; } }
	}
	#endregion
}
