/*
 * Draws worksheet gridlines and cell borders for a pane by walking each row boundary and each
 * column boundary of its visible cell range across the tiles of a TileLayout. For each cell-wide
 * segment, the border of the cell on either side is resolved from the cell's format, its range
 * formats or the layout's empty cell, and both are passed to a CachedLinePainter. That painter
 * joins adjacent segments into one run and draws it on Flush. Gridline painters draw only where
 * neither side has a border; border painters draw the stronger side.
 */
#region Using Directives

using System;
using System.Drawing;
using DevExpress.Office.Drawing;
using DevExpress.Office.Model;
using DevExpress.Utils;
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.TileLayout;
using DevExpress.XtraSpreadsheet.TileLayout.View;
using DevExpress.XtraSpreadsheet.Utils;
using LineRenderer = System.Action<DevExpress.XtraSpreadsheet.Drawing.SpreadsheetPatternLinePainter, DevExpress.XtraSpreadsheet.Layout.BorderLine, System.Drawing.PointF, System.Drawing.PointF, DevExpress.Export.Xl.XlBorderLineStyle, System.Drawing.Color, int>;

#endregion

namespace DevExpress.XtraSpreadsheet.Drawing {
	#region CellBorderPainterBase
	/// <summary>
	/// Shared boundary walk for gridlines and borders; subclasses choose the line painters and the
	/// bounds, then call DrawBordersCore.
	/// </summary>
	public abstract class CellBorderPainterBase {
		#region Fields

		/// <summary>
		/// Rows per tile: an absolute row is TileY * 128 + TileCellY, so tile 2, cell 5 is row 261.
		/// </summary>
		const int RowTileSize = 128;
		/// <summary>
		/// Columns per tile: an absolute column is TileX * 32 + TileCellX.
		/// </summary>
		const int ColumnTileSize = 32;
		readonly TileLayout.TileLayout layout;

		#endregion

		protected CellBorderPainterBase(TileLayout.TileLayout layout) {
			this.layout = layout;
		}

		#region Properties
		public TileLayout.TileLayout Layout { get { return layout; } }
		public DocumentModel DocumentModel { get { return layout.Worksheet.Workbook; } }

		#endregion

		#region Public methods

		public abstract void DrawGridLines(IPane pane, TileLayout.TileLayout layout);
		public abstract void DrawBorders(IPane pane, TileLayout.TileLayout layout);

		#endregion

		#region Protected methods

		/// <summary>
		/// Horizontal lines are walked and flushed first, then vertical ones, each with its own
		/// painter so that cached runs of the two directions never mix.
		/// </summary>
		protected void DrawBordersCore(CachedLinePainter horizontalBorderPainter, CachedLinePainter verticalBorderPainter, Rectangle bounds, TileLayout.TileLayout layout, LayoutPosition firstCell, LayoutPosition lastCell) {
			DrawHorizontalBorders(horizontalBorderPainter, bounds, layout, firstCell, lastCell);
			DrawVerticalBorders(verticalBorderPainter, bounds, layout, firstCell, lastCell);
		}
		/// <summary>
		/// Draws one horizontal line per row boundary, from the top edge of the first row to the
		/// bottom edge of the last row, summing row extents from pageBounds.Y to find each line's
		/// Y.
		/// </summary>
		void DrawHorizontalBorders(CachedLinePainter painter, Rectangle pageBounds, TileLayout.TileLayout layout, LayoutPosition firstCell, LayoutPosition lastCell) {
			int lineY = pageBounds.Y;
			int prevTileY = -1;
			int prevTileCellY = -1;
			int tileY = firstCell.TileY, tileCellY = firstCell.TileCellY;
			// Finds the row above the first line: the previous row in the same tile, or the last
			// row of the previous tile; on the sheet's first row it stays -1, so no tile is looked
			// up above it.
			if (tileCellY > 0) {
				prevTileY = tileY;
				prevTileCellY = tileCellY - 1;
			}
			else if (tileY > 0) {
				prevTileY = tileY - 1;
				prevTileCellY = RowTileSize - 1;
			}
			// n and m are absolute row indices; m includes one more row than lastCell so that the
			// bottom edge of the last row is drawn too. For rows 0 to 9 the loop runs 11 times.
			int n = firstCell.TileY * RowTileSize + firstCell.TileCellY;
			int m = lastCell.TileY * RowTileSize + lastCell.TileCellY + 1;
			for (int i = n; i <= m; i++) {
				int lineXstart = pageBounds.X;
				int tileCellX = firstCell.TileCellX;
				// Past the last tile of the sheet there is no row below the final line, so the
				// lower side gets an empty border.
				bool isLastTileY = tileY >= IndicesChecker.MaxRowCount / RowTileSize;
				for (int tileX = firstCell.TileX; tileX <= lastCell.TileX; tileX++) {
					LayoutTile prevTile = (prevTileY >= 0) ? layout.GetTile(prevTileY, tileX) : null;
					LayoutTile tile = (isLastTileY) ? null : layout.GetTile(tileY, tileX);
					TileGridItems gridItems = layout.GridColumns[tileX];
					int maxCellX = tileX == lastCell.TileX ? lastCell.TileCellX : ColumnTileSize - 1;
					// Only the first tile column starts at firstCell.TileCellX; later tile columns
					// start at 0, and only the last one stops before the tile's final column.
					for (int j = tileCellX; j <= maxCellX; j++) {
						LayoutPosition topCellPosition = new LayoutPosition(prevTileY, tileX, prevTileCellY, j);
						LayoutPosition bottomCellPosition = new LayoutPosition(tileY, tileX, tileCellY, j);
						SingleBorder borderTopCell = GetTopCellBorder(layout, prevTile, topCellPosition);
						SingleBorder borderBottomCell = GetBottomCellBorder(layout, tile, bottomCellPosition);
						GridItem columnItem = gridItems[j];
						// Each cell-wide piece is sent separately; the painter merges neighbours
						// on the same line into one run.
						painter.Draw(borderTopCell, borderBottomCell, lineY, lineXstart, lineXstart + columnItem.Extent);
						lineXstart += columnItem.Extent;
					}
					tileCellX = 0;
				}
				// Advances lineY by the height of the row just below this line; if that row's
				// extent is missing, the next line is drawn at the same Y.
				if (!isLastTileY) {
					TileGridItems gridItems = layout.GridRows[tileY];
					if (gridItems != null && tileCellY < gridItems.Count)
						lineY += gridItems[tileCellY].Extent;
				}
				// Ends the run on this line; the painter keeps the line position it cached, so
				// advancing lineY first does no harm.
				painter.Flush();
				prevTileY = tileY;
				prevTileCellY = tileCellY;
				tileCellY++;
				// Moves to the next row, rolling over into the next tile after 128 rows.
				if (tileCellY >= RowTileSize) {
					tileY++;
					tileCellY = 0;
				}
			}
		}
		/// <summary>
		/// The cell above a horizontal line gives its bottom border; inside a range format, only
		/// the range's last row uses the range's bottom border, and other rows use its inner
		/// horizontal border.
		/// </summary>
		SingleBorder GetTopCellBorder(TileLayout.TileLayout layout, LayoutTile tile, LayoutPosition position) {
			return GetCellBorder(tile, position,
				cellBorders => cellBorders.Bottom,
				rangeFormat => (position.PositionY == rangeFormat.BottomRight.PositionY) ? rangeFormat.Borders.Bottom : rangeFormat.Borders.Horizontal
			);
		}
		/// <summary>
		/// The cell below a horizontal line gives its top border; only the range's first row uses
		/// the range's top border, and other rows use the inner horizontal border.
		/// </summary>
		SingleBorder GetBottomCellBorder(TileLayout.TileLayout layout, LayoutTile tile, LayoutPosition position) {
			return GetCellBorder(tile, position,
				cellBorders => cellBorders.Top,
				rangeFormat => (position.PositionY == rangeFormat.TopLeft.PositionY) ? rangeFormat.Borders.Top : rangeFormat.Borders.Horizontal
			);
		}
		/// <summary>
		/// Mirror of DrawHorizontalBorders for column boundaries: one vertical line per column
		/// edge, X summed from column extents, with tiles 32 columns wide.
		/// </summary>
		void DrawVerticalBorders(CachedLinePainter painter, Rectangle pageBounds, TileLayout.TileLayout layout, LayoutPosition firstCell, LayoutPosition lastCell) {
			int lineX = pageBounds.X;
			int prevTileX = -1;
			int prevTileCellX = -1;
			int tileX = firstCell.TileX, tileCellX = firstCell.TileCellX;
			if (tileCellX > 0) {
				prevTileX = tileX;
				prevTileCellX = tileCellX - 1;
			}
			else if (tileX > 0) {
				prevTileX = tileX - 1;
				prevTileCellX = ColumnTileSize - 1;
			}
			int n = firstCell.TileX * ColumnTileSize + firstCell.TileCellX;
			int m = lastCell.TileX * ColumnTileSize + lastCell.TileCellX + 1;
			for (int i = n; i <= m; i++) {
				int lineYstart = pageBounds.Y;
				int tileCellY = firstCell.TileCellY;
				bool isLastTileX = tileX >= IndicesChecker.MaxColumnCount / ColumnTileSize;
				for (int tileY = firstCell.TileY; tileY <= lastCell.TileY; tileY++) {
					LayoutTile prevTile = (prevTileX >= 0) ? layout.GetTile(tileY, prevTileX) : null;
					LayoutTile tile = (isLastTileX) ? null : layout.GetTile(tileY, tileX);
					TileGridItems gridItems = layout.GridRows[tileY];
					int maxCellY = tileY == lastCell.TileY ? lastCell.TileCellY : RowTileSize - 1;
					for (int j = tileCellY; j <= maxCellY; j++) {
						LayoutPosition leftCellPosition = new LayoutPosition(tileY, prevTileX, j, prevTileCellX);
						LayoutPosition rightCellPosition = new LayoutPosition(tileY, tileX, j, tileCellX);
						SingleBorder borderLeftCell = GetLeftCellBorder(layout, prevTile, leftCellPosition);
						SingleBorder borderRightCell = GetRightCellBorder(layout, tile, rightCellPosition);
						GridItem rowItem = gridItems[j];
						painter.Draw(borderLeftCell, borderRightCell, lineX, lineYstart, lineYstart + rowItem.Extent);
						lineYstart += rowItem.Extent;
					}
					tileCellY = 0;
				}
				// Flushed before lineX moves, unlike the horizontal walk; both orders work because
				// the run keeps its own cached position.
				painter.Flush();
				if (!isLastTileX) {
					TileGridItems gridItems = layout.GridColumns[tileX];
					if (gridItems != null && tileCellX < gridItems.Count)
						lineX += gridItems[tileCellX].Extent;
				}
				prevTileX = tileX;
				prevTileCellX = tileCellX;
				tileCellX++;
				if (tileCellX >= ColumnTileSize) {
					tileX++;
					tileCellX = 0;
				}
			}
		}
		/// <summary>
		/// The cell left of a vertical line gives its right border, or the range's inner vertical
		/// border unless it is in the range's last column.
		/// </summary>
		SingleBorder GetLeftCellBorder(TileLayout.TileLayout layout, LayoutTile tile, LayoutPosition position) {
			return GetCellBorder(tile, position,
				cellBorders => cellBorders.Right,
				rangeFormat => (position.PositionX == rangeFormat.BottomRight.PositionX) ? rangeFormat.Borders.Right : rangeFormat.Borders.Vertical
			);
		}
		/// <summary>
		/// The cell right of a vertical line gives its left border, or the range's inner vertical
		/// border unless it is in the range's first column.
		/// </summary>
		SingleBorder GetRightCellBorder(TileLayout.TileLayout layout, LayoutTile tile, LayoutPosition position) {
			return GetCellBorder(tile, position,
				cellBorders => cellBorders.Left,
				rangeFormat => (position.PositionX == rangeFormat.TopLeft.PositionX) ? rangeFormat.Borders.Left : rangeFormat.Borders.Vertical
			);
		}
		/// <summary>
		/// Resolves one side of a line in priority order: the cell's own border, then each range
		/// format in the order GetRangeFormats returns them, then the layout's empty cell. A border
		/// that is set, or explicitly removed, ends the search.
		/// </summary>
		protected virtual SingleBorder GetCellBorder(LayoutTile tile, LayoutPosition position,
			Function<SingleBorder, CellBordersInfo> getCellBorder,
			Function<SingleBorder, LayoutRangeFormat> getRangeFormatBorder) {
			// No tile (sheet edge or past the last tile) means no border on that side.
			if (tile == null)
				return new SingleBorder();
			LayoutTileCell cell = tile[position.TileCellY, position.TileCellX];
			if (cell != null) {
				bool hasCellBorder = cell.DisplayFormat != null && cell.DisplayFormat.Borders != null;
				if (hasCellBorder) {
					SingleBorder border = getCellBorder(cell.DisplayFormat.Borders);
					if (!border.Undefined || border.Removed)
						return border;
				}
				bool hasRangeFormatBorder = false;
				if (cell.HasRangeFormat) {
					foreach (LayoutRangeFormat rangeFormat in tile.GetRangeFormats(position)) {
						if (rangeFormat.Borders != null) {
							SingleBorder border = getRangeFormatBorder(rangeFormat);
							hasRangeFormatBorder = true;
							if (!border.Undefined || border.Removed)
								return border;
						}
					}
				}
				// If the cell or a range carried border info but none of it decided this side, an
				// empty border is returned rather than the empty cell's default.
				if (hasCellBorder || hasRangeFormatBorder)
					return new SingleBorder();
			}
			// Reached for a missing cell or one without any border info; it takes the default
			// border of an empty cell.
			return getCellBorder(layout.EmptyCell.DisplayFormat.Borders);
		}
		/// <summary>
		/// Maps a cached color index to RGB through the workbook palette and theme colors; an empty
		/// result falls back to the skin's foreground color.
		/// </summary>
		public Color PrepareBorderColor(IDocumentModelSkinColorProvider skinColorProvider, int colorIndex) {
			ColorModelInfo colorInfo = Layout.Worksheet.Workbook.Cache.ColorModelInfoCache[colorIndex];
			Color color = colorInfo.ToRgb(DocumentModel.StyleSheet.Palette, Layout.Worksheet.Workbook.OfficeTheme.Colors);
			if (DXColor.IsEmpty(color))
				color = skinColorProvider.SkinForeColor;
			return color;
		}
		#endregion
	}
	#endregion

	#region CellBorderPainter
	/// <summary>
	/// Concrete painter that draws through horizontal and vertical pattern line painters, both
	/// built on the document's layout unit converter.
	/// </summary>
	public class CellBorderPainter : CellBorderPainterBase {
		#region Fields

		readonly SpreadsheetVerticalPatternLinePainter verticalPainter;
		readonly SpreadsheetHorizontalPatternLinePainter horizontalPainter;

		#endregion

		public CellBorderPainter(WorksheetLayout layout, IPatternLinePaintingSupport linePainter)
			: base(layout) {
			this.verticalPainter = new SpreadsheetVerticalPatternLinePainter(linePainter, DocumentModel.LayoutUnitConverter);
			this.horizontalPainter = new SpreadsheetHorizontalPatternLinePainter(linePainter, DocumentModel.LayoutUnitConverter);
		}

		#region Public methods

		/// <summary>
		/// Gridlines use one style, color and thickness from the active view's default grid border
		/// for the whole pane; CachedGridLinePainter only decides where they are hidden.
		/// </summary>
		public override void DrawGridLines(IPane pane, TileLayout.TileLayout layout) {
			DefaultGridBorder gridBorder = this.Layout.Worksheet.ActiveView.DefaultGridBorder;
			Color color = gridBorder.CalculateActualGridlineColor();
			XlBorderLineStyle style = gridBorder.CalculateActualBorderLineStyle();
			BorderLine gridLine = DocumentModel.DefaultBorderLineRepository.GetPatternLineByType(style);
			int lineThickness = this.Layout.LineThicknessTable[style];
			Rectangle bounds = pane.GetBorderBounds(1);
			CachedGridLinePainter horizontalBorderPainter = new CachedGridLinePainter(horizontalPainter, gridLine, color, lineThickness);
			CachedGridLinePainter verticalBorderPainter = new CachedGridLinePainter(verticalPainter, gridLine, color, lineThickness);
			DrawBordersCore(horizontalBorderPainter, verticalBorderPainter, bounds, layout, pane.TopLeft, pane.BottomRight);
		}
		/// <summary>
		/// Each border run gets its own style and color, resolved by CachedBorderPainter when it
		/// flushes.
		/// </summary>
		public override void DrawBorders(IPane pane, TileLayout.TileLayout layout) {
			Rectangle bounds = pane.GetBorderBounds(4);
			CachedLinePainter horizontalBorderPainter = new CachedBorderPainter(DocumentModel, layout, horizontalPainter);
			CachedLinePainter verticalBorderPainter = new CachedBorderPainter(DocumentModel, layout, verticalPainter);
			DrawBordersCore(horizontalBorderPainter, verticalBorderPainter, bounds, layout, pane.TopLeft, pane.BottomRight);
		}
		/// <summary>
		/// Draws diagonal borders inside one cell; nothing is drawn without a display format,
		/// borders or diagonal lines.
		/// </summary>
		public void DrawDiagonalBorders(LayoutTileCell layoutCell, Rectangle cellBounds, LineRenderer draw) {
			if (layoutCell.DisplayFormat == null || layoutCell.DisplayFormat.Borders == null)
				return;
			DiagonalBorders diagonalBorders = layoutCell.DisplayFormat.Borders.DiagonalBorders;
			if (diagonalBorders.IsEmpty)
				return;
			XlBorderLineStyle style = diagonalBorders.Style;
			Color color = PrepareBorderColor(DocumentModel, diagonalBorders.ColorIndex);
			// The up diagonal runs from the bottom-left to the top-right corner.
			if (diagonalBorders.HasUp) {
				PointF from = new PointF(cellBounds.Left, cellBounds.Bottom);
				PointF to = new PointF(cellBounds.Right, cellBounds.Top);
				DrawDiagonalBorderCore(from, to, style, color, draw);
			}
			// The down diagonal runs from the top-left to the bottom-right corner; both diagonals
			// share one style and color.
			if (diagonalBorders.HasDown) {
				PointF from = cellBounds.Location;
				PointF to = new PointF(cellBounds.Right, cellBounds.Bottom);
				DrawDiagonalBorderCore(from, to, style, color, draw);
			}
		}
		/// <summary>
		/// The caller's delegate does the drawing; it always receives the horizontal pattern
		/// painter, whatever the diagonal's direction.
		/// </summary>
		void DrawDiagonalBorderCore(PointF from, PointF to, XlBorderLineStyle style, Color color, LineRenderer draw) {
			BorderLine gridLine = DocumentModel.DefaultBorderLineRepository.GetPatternLineByType(style);
			int lineThickness = Layout.LineThicknessTable[style];
			draw(horizontalPainter, gridLine, from, to, style, color, lineThickness);
		}

		#endregion
	}
	#endregion

	#region CachedLinePainter
	/// <summary>
	/// Joins consecutive segments on one line into one run. It does not check whether they touch or
	/// share a line, so callers must call Flush when a line ends or a gap starts.
	/// </summary>
	public abstract class CachedLinePainter {
		#region Fields

		int lastStartPosition;
		int lastEndPosition;
		int lastLinePosition;
		bool hasActiveBorder = false;

		#endregion

		#region Properties
		public bool HasActiveBorder { get { return hasActiveBorder; } }
		#endregion

		#region Public methods

		public abstract void Draw(SingleBorder firstBorder, SingleBorder secondBorder, int linePosition, int start, int end);
		/// <summary>
		/// Draws the cached run once and clears it; a second call does nothing.
		/// </summary>
		public void Flush() {
			if (hasActiveBorder) {
				DrawCore(lastLinePosition, lastStartPosition, lastEndPosition);
				hasActiveBorder = false;
			}
		}

		#endregion

		#region Protected methods

		protected abstract void DrawCore(int linePosition, int startPosition, int endPosition);
		/// <summary>
		/// The first call of a run sets its line position and start; later calls only move the end,
		/// so segments 0–20 and 20–45 become one draw from 0 to 45.
		/// </summary>
		protected void CacheLine(int linePosition, int startPosition, int endPosition) {
			if (!hasActiveBorder) {
				this.lastStartPosition = startPosition;
				this.lastLinePosition = linePosition;
				hasActiveBorder = true;
			}
			this.lastEndPosition = endPosition;
		}

		#endregion
	}
	#endregion

	#region CachedGridLinePainterBase
	/// <summary>
	/// Gridline rule: a gridline shows only where neither side has a removed border and neither has
	/// a line style; any border breaks the run.
	/// </summary>
	public abstract class CachedGridLinePainterBase : CachedLinePainter {
		#region Public methods

		public override void Draw(SingleBorder firstBorder, SingleBorder secondBorder, int linePosition, int start, int end) {
			bool isGridLineVisible = !(firstBorder.Removed || secondBorder.Removed);
			isGridLineVisible &= firstBorder.LineStyle == XlBorderLineStyle.None;
			isGridLineVisible &= secondBorder.LineStyle == XlBorderLineStyle.None;
			if (isGridLineVisible) {
				CacheLine(linePosition, start, end);
				return;
			}
			Flush();
		}

		#endregion
	}
	#endregion

	#region CachedBorderPainterBase
	/// <summary>
	/// Border rule: draws the stronger of the two sides and starts a new run whenever the chosen
	/// border changes.
	/// </summary>
	public abstract class CachedBorderPainterBase : CachedLinePainter {
		#region Fields

		readonly DocumentModel documentModel;
		readonly TileLayout.TileLayout layout;
		/// <summary>
		/// Border of the current run; DrawCore reads its style and color when the run is flushed.
		/// </summary>
		SingleBorder lastBorder = new SingleBorder();

		#endregion

		protected CachedBorderPainterBase(DocumentModel documentModel, TileLayout.TileLayout layout) {
			this.documentModel = documentModel;
			this.layout = layout;
		}

		#region Properties
		protected TileLayout.TileLayout Layout { get { return layout; } }
		protected DocumentModel DocumentModel { get { return documentModel; } }
		#endregion

		protected abstract void DrawCore(XlBorderLineStyle lineStyle, Color color, int lineThickness, int linePosition, int start, int end);
		protected virtual IDocumentModelSkinColorProvider SkinColorProvider { get { return this.documentModel; } }

		#region Public methods

		public override void Draw(SingleBorder firstBorder, SingleBorder secondBorder, int linePosition, int start, int end) {
			// The second border wins only if it compares strictly greater, so on a tie the first
			// side's border is kept.
			SingleBorder newBorder = (secondBorder.CompareTo(firstBorder, documentModel) > 0) ? secondBorder : firstBorder;
			if (newBorder.Removed || newBorder.LineStyle == XlBorderLineStyle.None) {
				Flush();
				return;
			}
			// The flush must happen before lastBorder is replaced so that the old run is drawn
			// with its own style.
			if (HasActiveBorder && !(lastBorder.Equals(newBorder)))
				Flush();
			CacheLine(linePosition, start, end);
			this.lastBorder = newBorder;
		}

		#endregion

		#region Protected methods

		/// <summary>
		/// Converts the run's style to a thickness from the layout table and its color index to RGB
		/// before the subclass draws.
		/// </summary>
		protected override void DrawCore(int linePosition, int start, int end) {
			int lineThickness = layout.LineThicknessTable[lastBorder.LineStyle];
			Color color = PrepareBorderColor(lastBorder.ColorIndex);
			DrawCore(lastBorder.LineStyle, color, lineThickness, linePosition, start, end);
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Same color mapping as CellBorderPainterBase.PrepareBorderColor, but the empty-color
		/// fallback comes from the overridable SkinColorProvider.
		/// </summary>
		Color PrepareBorderColor(int colorIndex) {
			ColorModelInfo colorInfo = documentModel.Cache.ColorModelInfoCache[colorIndex];
			Color color = colorInfo.ToRgb(documentModel.StyleSheet.Palette, documentModel.OfficeTheme.Colors);
			if (DXColor.IsEmpty(color))
				color = SkinColorProvider.SkinForeColor;
			return color;
		}

		#endregion
	}
	#endregion

	#region CachedGridLinePainter
	/// <summary>
	/// Gridline run painter with a fixed pattern, color and thickness given at construction.
	/// </summary>
	public class CachedGridLinePainter : CachedGridLinePainterBase {
		#region Fields

		readonly SpreadsheetPatternLinePainter linePainter;
		readonly BorderLine gridLine;
		Color color;
		int lineThickness;

		#endregion

		public CachedGridLinePainter(SpreadsheetPatternLinePainter linePainter, BorderLine gridLine, Color color, int lineThickness) {
			this.linePainter = linePainter;
			this.gridLine = gridLine;
			this.color = color;
			this.lineThickness = lineThickness;
		}

		#region Protected methods

		protected override void DrawCore(int linePosition, int start, int end) {
			linePainter.DrawBorder(gridLine, color, lineThickness, linePosition, start, end);
		}

		#endregion
	}
	#endregion

	#region CachedBorderPainter
	public class CachedBorderPainter : CachedBorderPainterBase {
		#region Fields

		readonly SpreadsheetPatternLinePainter linePainter;

		#endregion

		public CachedBorderPainter(DocumentModel documentModel, TileLayout.TileLayout layout, SpreadsheetPatternLinePainter linePainter)
			: base(documentModel, layout) {
			this.linePainter = linePainter;
		}

		#region Protected methods

		/// <summary>
		/// Looks up the pattern line for the run's style in the document's default repository each
		/// time a run is drawn.
		/// </summary>
		protected override void DrawCore(XlBorderLineStyle lineStyle, Color color, int lineThickness, int linePosition, int start, int end) {
			BorderLine gridLine = DocumentModel.DefaultBorderLineRepository.GetPatternLineByType(lineStyle);
			linePainter.DrawBorder(gridLine, color, lineThickness, linePosition, start, end);
		}

		#endregion
	}
	#endregion
}
