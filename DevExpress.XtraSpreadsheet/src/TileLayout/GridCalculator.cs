/*
 * Builds the row and column grids of a worksheet's tile layout. Each axis is first cut into tiles
 * of visible items, 32 columns or 128 rows, by recording the model index where each tile starts.
 * Then, for the tiles a requested cell range touches, the pixel extent of every visible item is
 * measured and stored. Tile offsets must be prepared before Calculate, because both grid passes
 * read TileOffsets. Sizes come from the workbook's column-width service, are converted by the
 * behaviour and are multiplied by the scaling factor; the digit widths and the default row height
 * are measured once in the constructor.
 */
#region using
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
#endregion

namespace DevExpress.XtraSpreadsheet.TileLayout {
	#region GridCalculator
	public class GridCalculator {
		readonly Worksheet sheet;
		readonly float scalingFactor;
		readonly IColumnWidthCalculationService columnWidthCalculator;
		readonly ILayoutCalculatorBehaviour behaviour;
		readonly float cachedMaxDigitWidth;
		readonly float cachedMaxDigitWidthInPixels;
		readonly int cachedDefaultRowHeight;
		public GridCalculator(Worksheet sheet)
			: this(sheet, 1f, new NormalLayoutCalculatorBehaviour()) {
		}
		public GridCalculator(Worksheet sheet, float scalingFactor, ILayoutCalculatorBehaviour behaviour) {
			DevExpress.Utils.Guard.ArgumentNotNull(sheet, "sheet");
			this.sheet = sheet;
			this.scalingFactor = scalingFactor;
			this.behaviour = behaviour;
			columnWidthCalculator = sheet.Workbook.GetService<IColumnWidthCalculationService>();
			this.cachedMaxDigitWidth = behaviour.ConvertUnit(columnWidthCalculator.CalculateMaxDigitWidthInLayoutUnits(sheet.Workbook)) * scalingFactor;
			this.cachedMaxDigitWidthInPixels = columnWidthCalculator.CalculateMaxDigitWidthInPixels(sheet.Workbook) * scalingFactor;
			this.cachedDefaultRowHeight = (int)(behaviour.ConvertUnit(columnWidthCalculator.CalculateDefaultRowHeight(sheet)) * scalingFactor);
		}
		/// <summary>
		/// Columns are prepared before rows. If the sheet yields no column offsets, the row offsets
		/// are left untouched and false is returned.
		/// </summary>
		public bool PrepareTileOffsets(TileLayout layout) {
			if (!PrepareTileColumnOffsets(layout.GridColumns.TileOffsets))
				return false;
			return PrepareTileRowOffsets(layout.GridRows.TileOffsets);
		}
		public bool PrepareTileRowOffsets(List<int> offsets) {
			IEnumerable<Utils.IIndexRange> visibleItemsEnumerable = sheet.Rows.RowsVisibility.GetRowsIndexesRangeEnumerable(0, Utils.IndicesChecker.MaxRowIndex, true);
			return PrepareTileOffsets(offsets, visibleItemsEnumerable, 128, Utils.IndicesChecker.MaxRowCount);
		}
		public bool PrepareTileColumnOffsets(List<int> offsets) {
			IEnumerable<Utils.IIndexRange> visibleItemsEnumerable = sheet.Columns.GetVisibleColumnRanges(0, Utils.IndicesChecker.MaxColumnIndex);
			return PrepareTileOffsets(offsets, visibleItemsEnumerable, 32, DevExpress.XtraSpreadsheet.Utils.IndicesChecker.MaxColumnCount);
		}
		/// <summary>
		/// Offsets already present are kept, so the split is computed only once per list. count
		/// holds the visible items not yet given a tile; once negative, it is the room left in the
		/// last tile, so a tile continues across hidden gaps. Example with tileSize 32: range 0..99
		/// adds 0, 32, 64 and 96 and leaves -28. A next range 110..200 gives count 63 and adds 138,
		/// so the tile at 96 holds 96..99 and 110..137.
		/// </summary>
		bool PrepareTileOffsets(List<int> offsets, IEnumerable<Utils.IIndexRange> visibleItemsEnumerable, int tileSize, int maxItemsCount) {
			if (offsets.Count > 0)
				return true;
			int count = 0;
			int index  = 0;
			foreach (Utils.IIndexRange range in visibleItemsEnumerable) {
				index = range.EndIndex;
				count += index - range.StartIndex + 1;
				while (count > 0) {
					offsets.Add(index - count + 1);
					count -= tileSize;
				}
			}
			return offsets.Count > 0;
		}
		public void Calculate(TileLayout layout, CellRange range) {
			Calculate(layout, range.LeftColumnIndex, range.TopRowIndex, range.RightColumnIndex, range.BottomRowIndex);
		}
		public void Calculate(TileLayout layout, int left, int top, int right, int bottom) {
			GridItems rows = layout.GridRows;
			GridItems columns = layout.GridColumns;
			CalculateGridRows(rows.GetTileIndex(top), rows.GetTileIndex(bottom), rows);
			CalculateGridColumns(columns.GetTileIndex(left), columns.GetTileIndex(right), columns);
		}
		public void CalculateGridColumns(int leftTileIndex, int rightTileIndex, GridItems items) {
			for (int tileIndex = leftTileIndex; tileIndex <= rightTileIndex; tileIndex++) {
				// Only tiles not yet calculated are measured; a filled tile is never recomputed
				// here.
				if (items[tileIndex] == null) {
					TileGridItems gridItems = new TileGridItems(32);
					items[tileIndex] = gridItems;
					int cellsInTile = 0;
					int tileExtent = 0;
					// Only columns with a positive scaled width are kept, so zero-width columns
					// are left out. The walk ends after 32 kept columns or at the sheet's last
					// column.
					for (int modelIndex = items.TileOffsets[tileIndex]; modelIndex < Utils.IndicesChecker.MaxColumnCount; modelIndex++) {
						int columnExtent = (int)(columnWidthCalculator.CalculateColumnWidth(sheet, modelIndex, cachedMaxDigitWidth, cachedMaxDigitWidthInPixels) * scalingFactor);
						if (columnExtent > 0) {
							gridItems[cellsInTile++] = new GridItem(modelIndex, columnExtent);
							tileExtent += columnExtent;
							if (cellsInTile >= 32) break;
						}
					}
					gridItems.Trim(cellsInTile);
					gridItems.Extent = tileExtent;
				}
			}
		}
		/// <summary>
		/// One pass covers the model span from the top tile's offset to the row before the tile
		/// after the bottom one, or to the last visible row when the bottom tile is the last. Tiles
		/// already calculated are skipped.
		/// </summary>
		public void CalculateGridRows(int topTileIndex, int bottomTileIndex, GridItems items) {
			int firstModelIndex = items.TileOffsets[topTileIndex];
			int lastModelIndex = bottomTileIndex + 1 >= items.TileOffsets.Count ? sheet.Rows.RowsVisibility.GetLastVisibleRowIndex() : items.TileOffsets[bottomTileIndex + 1] - 1;
			IEnumerator<Row> excistingRows = sheet.Rows.GetExistingRowsEnumerator(firstModelIndex, lastModelIndex);
			int nextExcistingRowIndex = GetNextExistingRowIndex(excistingRows);
			TileGridItems gridItems = new TileGridItems(128);
			int tileIndex = topTileIndex;
			int inTileIndex = 0;
			int nextModelIndex = -1;
			foreach (int modelIndex in sheet.Rows.RowsVisibility.GetRowIndexEnumerable(firstModelIndex, lastModelIndex, true)) {
				// nextModelIndex starts at -1, so the top tile takes rows at once. A filled tile
				// moves the pass on to the next tile's offset, and running past the last tile ends
				// the method.
				while (items[tileIndex] != null) {
					tileIndex++;
					if (tileIndex >= items.TileOffsets.Count) return;
					nextModelIndex = items.TileOffsets[tileIndex];
				}
				if (modelIndex < nextModelIndex) continue;
				while (nextExcistingRowIndex < modelIndex) {
					nextExcistingRowIndex = GetNextExistingRowIndex(excistingRows);
				}
				int rowHeight;
				if (modelIndex < nextExcistingRowIndex)
					rowHeight = this.cachedDefaultRowHeight;
				else {
					rowHeight = columnWidthCalculator.CalculateRowHeight(sheet, excistingRows.Current);
					rowHeight = (int)(behaviour.ConvertUnit(rowHeight) * scalingFactor);
					nextExcistingRowIndex = GetNextExistingRowIndex(excistingRows);
				}
				gridItems[inTileIndex++] = new GridItem(modelIndex, rowHeight);
				gridItems.Extent += rowHeight;
				// Count is still the full 128 slots here, because the array is trimmed only at the
				// end, so a tile is stored as soon as it holds 128 rows.
				if (inTileIndex >= gridItems.Count) {
					items[tileIndex++] = gridItems;
					inTileIndex = 0;
					gridItems = new TileGridItems(128);
				}
			}
			// A partial last tile is stored only if it received a row. Trimming after storing
			// still applies, because Trim resizes the array inside the same object.
			if (gridItems[0] != null)
				items[tileIndex] = gridItems;
			gridItems.Trim(inTileIndex);
		}
		/// <summary>
		/// When stored rows run out, MaxRowCount is returned, a value above every row index, so
		/// each remaining visible row takes the default height.
		/// </summary>
		int GetNextExistingRowIndex(IEnumerator<Row> existingRows) {
			if (existingRows.MoveNext())
				return existingRows.Current.Index;
			return Utils.IndicesChecker.MaxRowCount;
		}
	}
	#endregion
}
