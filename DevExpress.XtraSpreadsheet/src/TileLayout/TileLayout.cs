/*
 * Maps worksheet cells onto a grid of tiles and converts between model cell positions, layout
 * positions and pixel rectangles. GridRows and GridColumns hold the grid items and their pixel
 * extents per tile, and Tiles holds the LayoutTile objects indexed by tile row and tile column.
 * Most methods combine the two: a model position becomes a layout position, its tile is looked up,
 * and pixel offsets are summed from grid extents. Bounds are measured from a pane's bounds and
 * top-left layout position, and visible comment and drawing boxes are gathered tile by tile with
 * their offsets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.Printing;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.TileLayout {
	public abstract class TileLayout {
		readonly Worksheet worksheet;
		readonly LayoutTileCollection tiles;
		readonly GridItems gridRows;
		readonly GridItems gridColumns;
		readonly Dictionary<XlBorderLineStyle, int> lineThicknessTable;
		readonly TextBoundsCalculator textBoundsCalculator;
		/// <summary>
		/// Starts at 1, so layout is unscaled until a caller sets it.
		/// </summary>
		float scaleFactor = 1.0f;
		LayoutTileCell emptyCell;
		Converter converter;
		
		protected TileLayout(Worksheet worksheet) {
			int maxTileVerticalCount = IndicesChecker.MaxRowCount / 128;
			int maxTileHorizontalCount = IndicesChecker.MaxColumnCount / 32;
			this.worksheet = worksheet;
			this.tiles = new LayoutTileCollection();
			this.gridRows = new GridItems(maxTileVerticalCount);
			this.gridColumns = new GridItems(maxTileHorizontalCount);
			this.lineThicknessTable = new Dictionary<XlBorderLineStyle, int>();
			this.textBoundsCalculator = new TextBoundsCalculator(worksheet.Workbook);
			converter = new Converter(this);
		}
		#region Properties
		public Worksheet Worksheet { get { return this.worksheet; } }
		internal LayoutTileCollection Tiles { get { return this.tiles; } }
		public GridItems GridRows { get { return this.gridRows; } }
		public GridItems GridColumns { get { return this.gridColumns; } }
		public Dictionary<XlBorderLineStyle, int> LineThicknessTable { get { return this.lineThicknessTable; } }
		public TextBoundsCalculator TextBoundsCalculator { get { return textBoundsCalculator; } }
		public float ScaleFactor {
			get { return scaleFactor; }
			set { scaleFactor = value; }
		}
		public LayoutTileCell EmptyCell { get { return this.emptyCell; } set { this.emptyCell = value; } }
		public IConverter Converter { get { return converter; } }
		#endregion
		public Rectangle GetAbsoluteBounds(LayoutPosition topLeft, LayoutPosition bottomRight, IPane pane) {
			return GetAbsoluteBounds(topLeft.PositionX, topLeft.PositionY, bottomRight.PositionX, bottomRight.PositionY, pane);
		}
		public Rectangle GetAbsoluteBounds(LayoutCoordinate left, LayoutCoordinate top, LayoutCoordinate right, LayoutCoordinate bottom, IPane pane) {
			LayoutPosition paneTopLeft = pane.TopLeft;
			LayoutPosition paneBottomRight = pane.BottomRight;
			// If any edge lies outside the pane's layout range, the whole result is
			// Rectangle.Empty, even when the range partly overlaps the pane. The protected core
			// method does not make this check.
			if (left < paneTopLeft.PositionX || top < paneTopLeft.PositionY || right > paneBottomRight.PositionX || bottom > paneBottomRight.PositionY)
				return Rectangle.Empty;
			else
				return GetAbsoluteBoundsCore(left, top, right, bottom, pane);
		}
		protected Rectangle GetAbsoluteBoundsCore(LayoutCoordinate left, LayoutCoordinate top, LayoutCoordinate right, LayoutCoordinate bottom, IPane pane) {
			LayoutPosition paneTopLeft = pane.TopLeft;
			// Positions are measured from the pane's pixel origin. A top row below the pane's
			// first row adds the grid distance between them, and a top row above it subtracts that
			// distance. A pane at y 100 whose first row lies 40 pixels below top gives y 60.
			int y = pane.Bounds.Y;
			if (paneTopLeft.PositionY < top)
				y += GridRows.GetOffset(paneTopLeft.PositionY, top);
			else
				y -= GridRows.GetOffset(top, paneTopLeft.PositionY);
			// Height spans top through bottom as measured by GridRows.GetExtent; the width is
			// computed the same way from the columns.
			int height = GridRows.GetExtent(top, bottom);
			int x = pane.Bounds.X;
			if (paneTopLeft.PositionX < left)
				x += GridColumns.GetOffset(paneTopLeft.PositionX, left);
			else
				x -= GridColumns.GetOffset(left, paneTopLeft.PositionX);
			int width = GridColumns.GetExtent(left, right);
			return new Rectangle(x, y, width, height);
		}
		public IEnumerable<CommentBox> GetVisibleCommentBoxes(IPane pane) {
			return GetVisibleBoxes<CommentBoxReference, CommentBox>(pane, x => x.CommentBoxes);
		}
		public IEnumerable<IDrawingBox> GetVisibleDrawingBoxes(IPane pane) {
			return GetVisibleBoxes<DrawingBoxReference, IDrawingBox>(pane, x => x.DrawingBoxes);
		}
		/// <summary>
		/// Walks the tiles covering the pane row by row and yields each box shifted by the pixel
		/// origin of the tile it was found in. A box referenced from several tiles is yielded only
		/// once, from the first tile in scan order. Because this is an iterator, processedBoxes is
		/// created anew for each enumeration.
		/// </summary>
		IEnumerable<BoxT> GetVisibleBoxes<BoxRefT, BoxT>(IPane pane, Func<LayoutTile, List<BoxRefT>> boxes) where BoxRefT : BoxReference<BoxT> where BoxT : IShiftableBox {
			CellRange paneRange = pane.Range;
			LayoutPosition firstCell = GetFarLayoutPosition(paneRange.TopLeft);
			int lastTileY = GridRows.GetTileIndex(paneRange.BottomRowIndex);
			int lastTileX = GridColumns.GetTileIndex(paneRange.RightColumnIndex);
			// Subtracting the extent of the first tile's rows before the first visible one places
			// the tile origin above pane.Bounds.Y. With three such rows of 20 pixels and a pane at
			// y 50, the origin is -10; columns are handled the same way.
			int tileOffsetY = pane.Bounds.Y - GridRows[firstCell.TileY].GetExtent(0, firstCell.TileCellY - 1);
			int initialOffsetX = pane.Bounds.X - GridColumns[firstCell.TileX].GetExtent(0, firstCell.TileCellX - 1);
			HashSet<BoxT> processedBoxes = new HashSet<BoxT>();
			for (int tileY = firstCell.TileY; tileY <= lastTileY; tileY++) {
				TileGridItems tileGridRows = GridRows[tileY];
				// Each tile row restarts at the same x origin. x advances by each tile column's
				// full extent, and y advances by the tile row's extent once that row is done.
				int tileOffsetX = initialOffsetX;
				for (int tileX = firstCell.TileX; tileX <= lastTileX; tileX++) {
					TileGridItems tileGridColumns = GridColumns[tileX];
					LayoutTile layoutTile = GetTile(tileY, tileX);
					if (layoutTile != null) {
						foreach (BoxRefT boxRef in boxes(layoutTile)) {
							BoxT drawingBox = boxRef.GetBox();
							if (processedBoxes.Contains(drawingBox))
								continue;
							yield return boxRef.CreateShiftedBox(tileOffsetX, tileOffsetY);
							processedBoxes.Add(drawingBox);
						}
					}
					tileOffsetX += tileGridColumns.Extent;
				}
				tileOffsetY += tileGridRows.Extent;
			}
		}
		public LayoutTile GetTile(int tileY, int tileX) {
			return Tiles[tileY, tileX];
		}
		public LayoutTile GetTile(LayoutPosition сellPosition) {
			return GetTile(сellPosition.TileY, сellPosition.TileX);
		}
		public LayoutTile GetTile(CellPosition position) {
			// The local names are crossed, but the row tile index is still passed first, as tileY,
			// and the column tile index second, as tileX.
			int tileX = GridRows.GetTileIndex(position.Row);
			int tileY = GridColumns.GetTileIndex(position.Column);
			return GetTile(tileX, tileY);
		}
		public LayoutTileCell GetTileCell(LayoutPosition сellPosition) {
			if (сellPosition.IsEmpty)
				return null;
			LayoutTile tile  = GetTile(сellPosition);
			if (tile == null)
				return null;
			return tile[сellPosition.TileCellY, сellPosition.TileCellX];
		}
		public LayoutTileCell GetTileCellOrRange(CellPosition position) {
			LayoutPosition cellPosition = GetLayoutPosition(position);
			if (cellPosition.IsEmpty)
				return null;
			return GetTileCellOrRange(cellPosition);
		}
		public LayoutTileCell GetTileCellOrRange(LayoutPosition position) {
			LayoutTile tile = GetTile(position);
			if (tile == null)
				return null;
			LayoutTileCell cell = tile[position.TileCellY, position.TileCellX];
			if (cell == null)
				return null;
			// A merged cell, or one covered by long text, is replaced by the tile range whose
			// top-left and bottom-right corners enclose the position, so the caller gets the whole
			// range rather than the single cell.
			if (cell.IsMergedCell || cell.CoveredByLongText)
				cell = tile.Ranges.Find(x => { return x.TopLeft <= position && x.BottomRight >= position; });
			return cell;
		}
		public void SetTile(LayoutTile tile, int tileY, int tileX) {
			Tiles[tileY, tileX] = tile;
		}
		public CellRange GetTileCellRange(Worksheet sheet, int tileY, int tileX) {
			return GetTileCellRange(sheet, tileY, tileX, tileY, tileX);
		}
		public CellRange GetTileCellRange(Worksheet sheet, int tileY1, int tileX1, int tileY2, int tileX2) {
			// The range runs from the first model row and column of the first tiles to the last
			// model row and column of the last tiles. CellPosition takes the column before the
			// row.
			int top = gridRows[tileY1].FirstModelIndex;
			int bottom = gridRows[tileY2].LastModelIndex;
			int left = gridColumns[tileX1].FirstModelIndex;
			int right = gridColumns[tileX2].LastModelIndex;
			CellPosition topLeft = new CellPosition(left, top, PositionType.Relative, PositionType.Relative);
			CellPosition bottomRight = new CellPosition(right, bottom, PositionType.Relative, PositionType.Relative);
			return new CellRange(sheet, topLeft, bottomRight);
		}
		public Rectangle GetTileCellBounds(int tileY, int tileX, int inTileRowIndex, int inTileColumnIndex) {
			GridItem gridRow = gridRows[tileY][inTileRowIndex];
			GridItem gridColumn = gridColumns[tileX][inTileColumnIndex];
			// The bounds are local to the cell: origin 0,0, sized by the column and row extents.
			return new Rectangle(0, 0, gridColumn.Extent, gridRow.Extent);
		}
		public Rectangle GetCellRangeBounds(LayoutPosition topLeft, LayoutPosition bottomRight) {
			Size size = GetCellRangeSize(topLeft, bottomRight);
			return new Rectangle(new Point(), size);
		}
		public Size GetCellRangeSize(LayoutPosition topLeft, LayoutPosition bottomRight) {
			// Both corners are included, so a single-cell range gets that cell's own width and
			// height.
			int height = GridRows.GetExtent(topLeft.PositionY, bottomRight.PositionY);
			int width = GridColumns.GetExtent(topLeft.PositionX, bottomRight.PositionX);
			return new Size(width, height);
		}
		public CellRange GetCellRange(LayoutPosition topLeft, LayoutPosition bottomRight) {
			CellPosition cellTopLeft = GetCellPosition(topLeft);
			CellPosition cellBottomRight = GetCellPosition(bottomRight); 
			return new CellRange(Worksheet, cellTopLeft, cellBottomRight);
		}
		public CellPosition GetCellPosition(LayoutPosition layoutPosition) {
			return new CellPosition(GridColumns[layoutPosition.PositionX].ModelIndex, GridRows[layoutPosition.PositionY].ModelIndex);
		}
		public LayoutPosition GetLayoutPosition(CellPosition position) {
			// Gives exact grid positions. In this class, the Far variants are used for a range's
			// first cell and the Near variants for its last.
			LayoutCoordinate rowLayoutCoordinate = GridRows.GetGridPosition(position.Row);
			LayoutCoordinate columnLayoutCoordinate = GridColumns.GetGridPosition(position.Column);
			return new LayoutPosition(rowLayoutCoordinate, columnLayoutCoordinate);
		}
		public LayoutPosition GetFarLayoutPosition(CellPosition position) {
			return GetFarLayoutPosition(position.Row, position.Column);
		}
		public LayoutPosition GetNearLayoutPosition(CellPosition position) {
			return GetNearLayoutPosition(position.Row, position.Column);
		}
		public LayoutPosition GetFarLayoutPosition(int row, int column) {
			LayoutCoordinate rowLayoutCoordinate = GridRows.GetFarGridPosition(row);
			LayoutCoordinate columnLayoutCoordinate = GridColumns.GetFarGridPosition(column);
			return new LayoutPosition(rowLayoutCoordinate, columnLayoutCoordinate);
		}
		public LayoutPosition GetNearLayoutPosition(int row, int column) {
			LayoutCoordinate rowLayoutCoordinate = GridRows.GetNearGridPosition(row);
			LayoutCoordinate columnLayoutCoordinate = GridColumns.GetNearGridPosition(column);
			return new LayoutPosition(rowLayoutCoordinate, columnLayoutCoordinate);
		}
		public LayoutTileCell GetTileCellOrCreate(LayoutPosition сellPosition) {
			if (сellPosition.IsEmpty)
				return null;
			// GetTile's result is used with no null check, so the tile must already exist.
			return GetTile(сellPosition).GetCellOrCreate(сellPosition.TileCellY, сellPosition.TileCellX);
		}
		public void Clear() {
			this.Tiles.Clear();
			this.GridRows.Clear();
			this.GridColumns.Clear();
		}
		public void Clear(ISheetPosition range) {
			
			// Row tile indices come from the far position of the top row and the near position of
			// the bottom row, and column tile indices likewise. The local names are crossed; the
			// row indices fill the first and third argument slots of Tiles.Clear.
			int leftTileX = this.gridRows.GetFarGridPosition(range.TopRowIndex).Tile;
			int rightTileX = this.gridRows.GetNearGridPosition(range.BottomRowIndex).Tile;
			
			int topTileY = this.gridColumns.GetFarGridPosition(range.LeftColumnIndex).Tile;
			int bottomTileY = this.gridColumns.GetNearGridPosition(range.RightColumnIndex).Tile;
			this.Tiles.Clear(leftTileX, topTileY, rightTileX, bottomTileY);
		}
		public void Dispose() {
		}
	}
}
