/*
 * Adapts the cached border painter to printing. Each border segment passed to DrawCore becomes a
 * brick through BorderExporter.ExportBorderBrick, and the helper fixes whether the segment is
 * horizontal or vertical. Skin colors come from the same BorderExporter.
 */
using System.Drawing;

using DevExpress.Export.Xl;

using DevExpress.XtraSpreadsheet.TileLayout;
using DevExpress.XtraSpreadsheet.Drawing;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Printing {
	public class CachedBorderExporter : CachedBorderPainterBase {
		readonly BorderExporter borderExporter;
		readonly BorderLineBrickBoundsHelper helper;
		public CachedBorderExporter(DocumentModel documentModel, TileLayout.TileLayout layout,
			BorderExporter borderExporter, BorderLineBrickBoundsHelper helper)
			: base(documentModel, layout) {
			this.helper = helper;
			this.borderExporter = borderExporter;
		}
		protected override IDocumentModelSkinColorProvider SkinColorProvider { get { return borderExporter; } }
		protected override void DrawCore(XlBorderLineStyle lineStyle, Color color, int lineThickness, int linePosition, int start, int end) {
			borderExporter.ExportBorderBrick(lineStyle, color, lineThickness, linePosition, start, end, helper);
		}		
	}
}
