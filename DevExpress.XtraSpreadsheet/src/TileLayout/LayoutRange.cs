/*
 * Tracks a rectangle of tile indexes for a requested sheet area, plus a total rectangle that can
 * later be widened in columns. Both rectangles start equal. CalculateRanges must run before
 * RequiredRange or TotalRange are read. ExpandTotalRange then moves only the total left and right
 * tiles and recomputes TotalRange, and Contains tests tiles against the total rectangle.
 */
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.Office.Drawing;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.TileLayout {
	public class LayoutRange {
		public LayoutRange(TileLayout layout, ISheetPosition requiredRange) {
			// Each edge row or column index is mapped to the tile holding it through the layout's
			// row and column grids.
			Initialize(layout.GridRows.GetTileIndex(requiredRange.TopRowIndex),
				layout.GridColumns.GetTileIndex(requiredRange.LeftColumnIndex),
				layout.GridRows.GetTileIndex(requiredRange.BottomRowIndex),
				layout.GridColumns.GetTileIndex(requiredRange.RightColumnIndex)
				);
		}
		public LayoutRange(int topTileIndex, int leftTileIndex, int bottomTileIndex, int rightTileIndex) {
			Initialize(topTileIndex, leftTileIndex, bottomTileIndex, rightTileIndex);
		}
		private void Initialize(int topTile, int leftTile, int bottomTile, int rightTile) {
			this.TopTileIndex = topTile;
			this.LeftTileIndex = leftTile;
			this.BottomTileIndex = bottomTile;
			this.RightTileIndex = rightTile;
			this.TotalTopTileIndex = topTile;
			this.TotalLeftTileIndex = leftTile;
			this.TotalBottomTileIndex = bottomTile;
			this.TotalRightTileIndex = rightTile;
		}
		#region Properties
		public int TopTileIndex {get; private set;}
		public int BottomTileIndex {get; private set;}
		public int LeftTileIndex {get; private set;}
		public int RightTileIndex { get; private set; }
		public int TotalTopTileIndex {get; private set;}
		public int TotalBottomTileIndex {get; private set;}
		public int TotalLeftTileIndex {get; private set;}
		public int TotalRightTileIndex { get; private set; }
		public CellRange RequiredRange {get; private set;}
		public CellRange TotalRange {get; private set;}
		#endregion
		public void CalculateRanges(TileLayout layout, Worksheet sheet) {
			RequiredRange = layout.GetTileCellRange(sheet, TopTileIndex, LeftTileIndex, BottomTileIndex, RightTileIndex);
			// TotalRange stays equal to RequiredRange until ExpandTotalRange widens it.
			TotalRange = RequiredRange;
		}
		/// <summary>
		/// left and right are column indexes, not tile indexes; the top and bottom tiles stay
		/// unchanged.
		/// </summary>
		public void ExpandTotalRange(TileLayout layout, int left, int right) {
			TotalLeftTileIndex = layout.GridColumns.GetTileIndex(left);
			TotalRightTileIndex = layout.GridColumns.GetTileIndex(right);
			TotalRange = layout.GetTileCellRange(layout.Worksheet, TotalTopTileIndex, TotalLeftTileIndex, TotalBottomTileIndex, TotalRightTileIndex);
		}
		/// <summary>
		/// Bounds are inclusive: with total tiles 2..4 by 1..3, tile (4,3) is inside and (5,3) is
		/// not.
		/// </summary>
		public bool Contains(int tileY, int tileX) {
			return tileY >= TotalTopTileIndex && tileY <= TotalBottomTileIndex &&
				tileX >= TotalLeftTileIndex && tileX <= TotalRightTileIndex;
		}
	}
}
