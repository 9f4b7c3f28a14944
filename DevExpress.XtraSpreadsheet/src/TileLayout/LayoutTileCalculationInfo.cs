/*
 * Carries the inputs for calculating one layout tile: the tile, its Y and X grid indexes, its cell
 * range and the required state, all fixed at construction.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.TileLayout {
	#region LayoutTileCalculationInfo
	public class LayoutTileCalculationInfo {
		public LayoutTile Tile { get; private set;}
		public int TileY { get; private set; }
		public int TileX { get; private set; }
		public CellRange TileRange { get; private set; }
		public LayoutTileState RequiredState { get; private set; }
		public LayoutTileCalculationInfo(LayoutTile tile, int tileY, int tileX, CellRange tileRange, LayoutTileState requiredState) {
			this.Tile = tile;
			this.TileY = tileY;
			this.TileX = tileX;
			this.TileRange = tileRange;
			this.RequiredState = requiredState;
		}
	}
	#endregion
}
