/*
 * Adapts the cached gridline painter to printing. Gridlines share one style, color and thickness,
 * so these are fixed at construction, and each DrawCore call supplies only position and extent
 * before it forwards to BorderExporter.ExportBorderBrick. The helper passed in sets the
 * orientation of each instance.
 */
using System.Diagnostics.CodeAnalysis;
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Drawing;
using DevExpress.XtraSpreadsheet.TileLayout;
using System.Drawing;
namespace DevExpress.XtraSpreadsheet.Printing {
	public class CachedGridLineExporter : CachedGridLinePainterBase {
		readonly BorderExporter borderExporter;
		readonly BorderLineBrickBoundsHelper helper;
		Color color;
		int lineThickness;
		XlBorderLineStyle lineStyle;
		public CachedGridLineExporter(BorderExporter borderExporter, BorderLineBrickBoundsHelper helper, XlBorderLineStyle lineStyle, Color color, int lineThickness) {
			this.borderExporter = borderExporter;
			this.helper = helper;
			this.color = color;
			this.lineThickness = lineThickness;
			this.lineStyle = lineStyle;
		}
		[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "False analysis.")]
		protected override void DrawCore(int linePosition, int start, int end) {
			borderExporter.ExportBorderBrick(lineStyle, color, lineThickness, linePosition, start, end, helper);
		}
	}
}
