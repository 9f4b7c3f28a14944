/*
 * Walks a rectangular block of a tile layout between a first and a last layout position. Pixel
 * bounds are computed from the page origin by adding row and column extents tile by tile. There
 * are three walks: one per cell, one per range stored in a tile, and one per tile with its visited
 * sub-block. The cell walk keeps its loop indexes and offsets in fields shared by ForEachTileCell
 * and ForTile, so one instance cannot run two cell walks at once.
 */
#region using
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraSpreadsheet.Model;
#endregion

namespace DevExpress.XtraSpreadsheet.TileLayout {
	#region LayoutTileCellPainterEnumerator
	public class LayoutTileCellPainterEnumerator {
		#region Fields
		readonly Rectangle pageBounds;
		readonly TileLayout layout;
		readonly LayoutPosition firstCell;
		readonly LayoutPosition lastCell;
		TileGridItems tileGridRows;
		TileGridItems tileGridColumns;
		GridItem gridRow;
		GridItem gridColumn;
		LayoutTile tile;
		int tileOffsetY;
		int tileOffsetX;
		int inTileOffsetY;
		int inTileOffsetX;
		int tileY;
		int tileX;
		int inTileY;
		int inTileX;
		/// <summary>
		/// The action is kept in a field so ForTile can call it without taking it as a parameter.
		/// </summary>
		Action<LayoutTileCell, CellPosition, Rectangle, LayoutTile, LayoutPosition> action;
		#endregion
		public LayoutTileCellPainterEnumerator(Rectangle pageBounds, TileLayout tileLayout, LayoutPosition firstLayoutCell, LayoutPosition lastLayoutCell) {
			this.pageBounds = pageBounds;
			this.layout = tileLayout;
			this.firstCell = firstLayoutCell;
			this.lastCell = lastLayoutCell;
		}
		public void ForEachTileCell(Action<LayoutTileCell, CellPosition, Rectangle, LayoutTile, LayoutPosition> action) {
			this.ForEachTileCell(action, true);
		}
		/// <summary>
		/// Nothing happens if either corner is empty. After ForTile, inTileOffsetX holds the width
		/// of the visited columns and inTileOffsetY the height of the visited rows; these move the
		/// origin to the next tile.
		/// </summary>
		public void ForEachTileCell(Action<LayoutTileCell, CellPosition, Rectangle, LayoutTile, LayoutPosition> action, bool skipEmptyCells) {
			if (firstCell.IsEmpty || lastCell.IsEmpty)
				return;
			this.action = action;
			this.tileOffsetY = pageBounds.Y;
			for (tileY = firstCell.TileY; tileY <= lastCell.TileY; tileY++) {
				tileGridRows = layout.GridRows[tileY];
				this.inTileOffsetY = 0;
				tileOffsetX = pageBounds.X;
				for (tileX = firstCell.TileX; tileX <= lastCell.TileX; tileX++) {
					tileGridColumns = layout.GridColumns[tileX];
					this.inTileOffsetX = 0;
					ForTile(skipEmptyCells);
					tileOffsetX += this.inTileOffsetX;//For calculate tileOffsetX of next tile
				}
				tileOffsetY += this.inTileOffsetY;//For calculate tileOffsetY of next tile
			}
		}
		/// <summary>
		/// Only the first and last tiles are partial. Other tiles run from row 0 to 127 and column
		/// 0 to 31, the last slots of 128-row and 32-column tiles. Offsets also advance past
		/// skipped empty cells, so later cells keep correct bounds.
		/// </summary>
		void ForTile(bool skipEmptyCells) {
			int inTileStartY = tileY == firstCell.TileY ? firstCell.TileCellY : 0;
			int inTileStartX = tileX == firstCell.TileX ? firstCell.TileCellX : 0;
			int inTileEndY = tileY == lastCell.TileY ? lastCell.TileCellY : 127;
			int inTileEndX = tileX == lastCell.TileX ? lastCell.TileCellX : 31;
			tile = layout.GetTile(tileY, tileX);
			this.inTileOffsetY = 0;
			for (inTileY = inTileStartY; inTileY <= inTileEndY; inTileY++) {
				gridRow = tileGridRows[inTileY];
				this.inTileOffsetX = 0;
				for (inTileX = inTileStartX; inTileX <= inTileEndX; inTileX++) {
					gridColumn = tileGridColumns[inTileX];
					LayoutTileCell cell = tile[inTileY, inTileX];
					if (!skipEmptyCells || cell != null) {
						// A cell's bounds are its in-tile offset plus the tile origin, sized by
						// the column's extent and the row's extent.
						Rectangle cellBounds = new Rectangle(inTileOffsetX + tileOffsetX, inTileOffsetY + tileOffsetY, gridColumn.Extent, gridRow.Extent);
						CellPosition modelPosition = new CellPosition(gridColumn.ModelIndex, gridRow.ModelIndex);
						LayoutPosition layoutPosition = new LayoutPosition(tileY, tileX, inTileY, inTileX);
						action(cell, modelPosition, cellBounds, tile, layoutPosition);
					}
					inTileOffsetX += gridColumn.Extent;
				}
				inTileOffsetY += gridRow.Extent;
			}
		}
		/// <summary>
		/// Range bounds are offset by the tile origin, so the start is moved back by the extent of
		/// the rows and columns before the first cell in its tile. When the first cell is at
		/// in-tile index 0, GetExtent(0, -1) gives 0. Later tiles add their full extent.
		/// </summary>
		public void ForEachTileRange(Action<LayoutTileRange, CellRange, CellPosition, Rectangle> action) {
			int tileOffsetY = pageBounds.Y - layout.GridRows[firstCell.TileY].GetExtent(0, firstCell.TileCellY - 1);
			int tileOffsetX = pageBounds.X - layout.GridColumns[firstCell.TileX].GetExtent(0, firstCell.TileCellX - 1);
			HashSet<LayoutTileRange> processedRanges = new HashSet<LayoutTileRange>();
			for (int tileY = firstCell.TileY;  tileY <= lastCell.TileY; tileY++) {
				int offsetX = tileOffsetX;
				for (int tileX = firstCell.TileX;  tileX <= lastCell.TileX; tileX++) {
					LayoutTile tile = layout.GetTile(tileY, tileX);
					ForEachTileRange(tileX, tileY, tileOffsetY, offsetX, tile, processedRanges, action);
					offsetX += layout.GridColumns[tileX].Extent;//For calculate offsetX of next tile
				}
				tileOffsetY += layout.GridRows[tileY].Extent;//For calculate offsetY of next tile
			}
		}
		/// <summary>
		/// A null tile is skipped. The set reports a range found in more than one tile only once,
		/// at the first tile reached.
		/// </summary>
		void ForEachTileRange(int tileX, int tileY, int tileOffsetY, int tileOffsetX, 
			LayoutTile tile, HashSet<LayoutTileRange> processedRanges, Action<LayoutTileRange, CellRange, CellPosition, Rectangle> action) {
			if (tile == null) return;
			foreach (LayoutTileRange range in tile.Ranges) {
				if (processedRanges.Contains(range))
					continue;
				Rectangle rangeBounds = range.Bounds;
				rangeBounds.Offset(tileOffsetX, tileOffsetY);
				CellRange cellRange = layout.GetCellRange(range.TopLeft, range.BottomRight);
				CellPosition hostCell = layout.GetCellPosition(range.HostCell);
				action(range, cellRange, hostCell, rangeBounds);
				processedRanges.Add(range);
			}
		}
		/// <summary>
		/// Unlike ForEachTileRange, the origin advances only by the extent of the visited part of
		/// each tile, as in ForEachTileCell.
		/// </summary>
		public void ForEachTile(Action<LayoutTile, LayoutPosition, LayoutPosition, int, int> action) {
			if (firstCell.IsEmpty || lastCell.IsEmpty) return;
			this.tileOffsetY = pageBounds.Y;
			for (tileY = firstCell.TileY; tileY <= lastCell.TileY; tileY++) {
				tileGridRows = layout.GridRows[tileY];
				tileOffsetX = pageBounds.X;
				int inTileStartY = tileY == firstCell.TileY ? firstCell.TileCellY : 0;
				int inTileEndY = tileY == lastCell.TileY ? lastCell.TileCellY : 127;
				for (tileX = firstCell.TileX; tileX <= lastCell.TileX; tileX++) {
					tileGridColumns = layout.GridColumns[tileX];
					int inTileStartX = tileX == firstCell.TileX ? firstCell.TileCellX : 0;
					int inTileEndX = tileX == lastCell.TileX ? lastCell.TileCellX : 31;
					tile = layout.GetTile(tileY, tileX);
					LayoutPosition start = new LayoutPosition(new LayoutCoordinate(tileY, inTileStartY), new LayoutCoordinate(tileX, inTileStartX));
					LayoutPosition end = new LayoutPosition(new LayoutCoordinate(tileY, inTileEndY), new LayoutCoordinate(tileX, inTileEndX));
					action(tile, start, end, tileOffsetY, tileOffsetX);
					this.tileOffsetX += tileGridColumns.GetExtent(inTileStartX, inTileEndX);//For calculate tileOffsetX of next tile
				}
				this.tileOffsetY += tileGridRows.GetExtent(inTileStartY, inTileEndY);//For calculate tileOffsetY of next tile
			}
		}
	}
	#endregion
}
