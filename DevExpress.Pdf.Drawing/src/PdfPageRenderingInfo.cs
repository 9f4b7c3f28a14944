/*
 * Describes a page render request made of tiles. The requested area is the union of the tiles'
 * user-space boxes, and the annotation states are those collected from all the tiles.
 */
namespace DevExpress.Pdf.Drawing {
	using System.Collections.Generic;
	using DevExpress.Pdf.Native;

	public class PdfPageRenderingInfo : PdfPageRenderingInfoBase {
		public PdfPageTileInfoList Tiles { get; }
		public PdfRgbaColor ActualHighlightColor { get; }
		public override IEnumerable<PdfAnnotationState> AnnotationStates { get { return Tiles.Annotations; } }

		public PdfPageRenderingInfo(PdfPage page, float scale, int rotationAngle, PdfRenderMode renderMode, PdfPageTileInfoList tiles, PdfRgbaColor actualHighlightColor) : base(page, scale, rotationAngle, renderMode, tiles.RequestedRectangle) {
			Tiles = tiles;
			ActualHighlightColor = actualHighlightColor;
		}
	}
}
