/*
 * Decides which border or gridline each cell edge of a printed pane gets and passes the lines to
 * BorderExporter. DrawBorders and DrawGridLines each build a horizontal and a vertical painter and
 * hand them to the inherited DrawBordersCore over the pane's range. GetCellBorder is overridden so
 * that gridline passes follow their own rules and border passes ignore positions outside the pane.
 * Diagonal borders are handled separately for each cell and sent to a clip brick that the caller
 * supplies.
 */
using DevExpress.Export.Xl;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpreadsheet.Drawing;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.TileLayout;
using DevExpress.XtraSpreadsheet.TileLayout.Print;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
namespace DevExpress.XtraSpreadsheet.Printing {
	public class CellBorderPrinting : CellBorderPainterBase {
		readonly BorderExporter exporter;
		readonly IPane pane;
		public CellBorderPrinting(WorksheetLayout layout, IPane pane, BorderExporter exporter)
			: base(layout) {
			this.exporter = exporter;
			this.pane = pane;
		}
		/// <summary>
		/// A fresh removed-border marker on each read, used to suppress a gridline.
		/// </summary>
		SingleBorder RemovedBorder { get { return SingleBorder.CreateRemovedBorder(); } }
		/// <summary>
		/// True only while DrawGridLines runs; it switches GetCellBorder to the gridline rules.
		/// </summary>
		bool IsGridlinesExport { get; set; }
		public void DrawGridLines() {
			DrawGridLines(pane, Layout);
		}
		public void DrawBorders() {
			DrawBorders(pane, Layout);
		}
		public override void DrawGridLines(IPane page, TileLayout.TileLayout layout) {
			// Gridline color and style come from the print gridline settings of the active view,
			// and thickness comes from the layout's table for that style.
			DefaultGridBorder gridBorder = Layout.Worksheet.ActiveView.PrintGridBorder;
			System.Drawing.Color color = gridBorder.CalculateActualGridlineColor();
			XlBorderLineStyle lineStyle = gridBorder.CalculateActualBorderLineStyle();
			int lineThickness = Layout.LineThicknessTable[lineStyle];
			IsGridlinesExport = true;
			CachedGridLineExporter horzPainter = new CachedGridLineExporter(exporter, BorderLineBrickBoundsHelper.Horizontal, lineStyle, color, lineThickness);
			CachedGridLineExporter vertPainter = new CachedGridLineExporter(exporter, BorderLineBrickBoundsHelper.Vertical, lineStyle, color, lineThickness);
			DrawBordersCore(horzPainter, vertPainter, page.Bounds, layout, page.TopLeft, page.BottomRight);
			IsGridlinesExport = false;
		}
		public override void DrawBorders(IPane pane, TileLayout.TileLayout layout) {
			CachedLinePainter horzPainter = new CachedBorderExporter(this.DocumentModel, layout, this.exporter, BorderLineBrickBoundsHelper.Horizontal);
			CachedLinePainter vertPainter = new CachedBorderExporter(this.DocumentModel, layout, this.exporter, BorderLineBrickBoundsHelper.Vertical);
			DrawBordersCore(horzPainter, vertPainter, pane.Bounds, layout, pane.TopLeft, pane.BottomRight);
		}
		[SuppressMessage("StyleCop.CSharp.NamingRules", "SA1305:FieldNamesMustNotUseHungarianNotation", Justification = "False analysis.")]
		protected override SingleBorder GetCellBorder(LayoutTile tile, LayoutPosition position, Function<SingleBorder, CellBordersInfo> getCellBorder, Function<SingleBorder, LayoutRangeFormat> getRangeFormatBorder) {
			if (IsGridlinesExport)
				return GetGridLineBorder(tile, position, getCellBorder, getRangeFormatBorder);
			if (pane.TopLeft <= position && position <= pane.BottomRight)
				return base.GetCellBorder(tile, position, getCellBorder, getRangeFormatBorder);
			return new SingleBorder();
		}
		/// <summary>
		/// Priority: a defined border on the cell's own format wins, then the first defined border
		/// among range formats. Next, a visible fill on the cell or on any range format checked so
		/// far removes the gridline. If some format had borders but none was defined, an empty
		/// border results. A missing cell, or one without borders or fill, falls back to the
		/// empty-cell format, which gives its border unless it is filled.
		/// </summary>
		SingleBorder GetGridLineBorder(LayoutTile tile, LayoutPosition position, Function<SingleBorder, CellBordersInfo> getCellBorder, Function<SingleBorder, LayoutRangeFormat> getRangeFormatBorder) {
			if (tile == null)
				return new SingleBorder();
			LayoutTileCell tileCell = tile[position.TileCellY, position.TileCellX];
			if (tileCell != null) {
				bool fill = false;
				bool haveCellFormat = false;
				if (tileCell.DisplayFormat != null) {
					if (tileCell.DisplayFormat.Borders != null) {
						haveCellFormat = true;
						SingleBorder cellBorder = getCellBorder(tileCell.DisplayFormat.Borders);
						if (!cellBorder.Undefined)
							return cellBorder;
					}
					fill = HasFill(tileCell.DisplayFormat.Fill);
				}
				bool haveRangeFormat = false;
				if (tileCell.HasRangeFormat) {
					IEnumerable<LayoutRangeFormat> rangeFormats = tile.GetRangeFormats(position);
					foreach (LayoutRangeFormat format in rangeFormats) {
						fill |= HasFill(format.Fill);
						if (format.Borders != null) {
							SingleBorder rangeBorder = getRangeFormatBorder(format);
							haveRangeFormat = true;
							if (!rangeBorder.Undefined)
								return rangeBorder;
						}
					}
				}
				if (fill)
					return RemovedBorder;
				if (haveCellFormat || haveRangeFormat)
					return new SingleBorder();
			}
			// Reached when the tile cell is missing or carries no border or fill information.
			PrecalculatedFormatting emptyCell = Layout.EmptyCell.DisplayFormat;
			if (!HasFill(emptyCell.Fill))
				return getCellBorder(emptyCell.Borders);
			return RemovedBorder;
		}
		bool HasFill(LayoutCellFill fill) {
			return fill != null && fill.IsVisible;
		}
		/// <summary>
		/// Cells without borders, or without diagonals, are skipped. The up diagonal runs from
		/// bottom-left to top-right and the down diagonal from top-left to bottom-right. A cell may
		/// have both, drawn with the same style and color.
		/// </summary>
		public void DrawDiagonalBorders(PanelBrick clipBrick, LayoutTileCell layoutCell, Rectangle cellBounds) {
			if (layoutCell.DisplayFormat == null || layoutCell.DisplayFormat.Borders == null)
				return;
			DiagonalBorders diagBorders = layoutCell.DisplayFormat.Borders.DiagonalBorders;
			if (diagBorders.IsEmpty)
				return;
			XlBorderLineStyle style = diagBorders.Style;
			Color color = PrepareBorderColor(this.DocumentModel, diagBorders.ColorIndex);
			if (diagBorders.HasUp) {
				PointF from = new PointF(cellBounds.Left, cellBounds.Bottom);
				PointF to = new PointF(cellBounds.Right, cellBounds.Top);
				DrawDiagonalBorderCore(clipBrick, from, to, style, color);
			}
			if (diagBorders.HasDown) {
				PointF from = cellBounds.Location;
				PointF to = new PointF(cellBounds.Right, cellBounds.Bottom);
				DrawDiagonalBorderCore(clipBrick, from, to, style, color);
			}
		}
		void DrawDiagonalBorderCore(PanelBrick clipBrick, PointF from, PointF to, XlBorderLineStyle style, Color color) {
			// Thickness is looked up for the style in the layout's table and is scaled later by
			// the exporter.
			int lineThickness = Layout.LineThicknessTable[style];
			exporter.ExportDiagonalBorderBrick(clipBrick, style, color, lineThickness, from, to);
		}
	}
}
