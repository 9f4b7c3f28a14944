namespace DevExpress.Pdf.Drawing {
	using System.Drawing;

	/// <summary>
	/// Pairs a page tile with the bitmap that receives its rendered pixels; both are fixed at
	/// construction.
	/// </summary>
	public class PdfPageTileInfo {
		readonly PdfPageTile tile;
		readonly Bitmap bitmap;

		public PdfPageTile Tile { get { return tile; } }
		public Bitmap Bitmap { get { return bitmap; } }
		
		public PdfPageTileInfo(PdfPageTile tile, Bitmap bitmap) {
			this.tile = tile;
			this.bitmap = bitmap;
		}
	}
}
