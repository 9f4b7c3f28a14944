/*
 * Pairs a column coordinate (PositionX) with a row coordinate (PositionY) to locate a cell in the
 * tiled layout. The >= and <= operators require both axes to pass, which gives a partial order
 * suited to testing whether a position lies inside a rectangle between two corner positions.
 */
using System;
using System.Diagnostics;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.TileLayout {
	[DebuggerDisplay("Tile: {PositionX.Tile}, {PositionY.Tile}, Position: {PositionX.InTile}, {PositionY.InTile}")]
	public struct LayoutPosition {
		public static LayoutPosition Empty = new LayoutPosition(-1, -1, -1, -1);

		LayoutCoordinate positionX;
		LayoutCoordinate positionY;

		/// <summary>
		/// The row comes first here even though positionX is stored first, so swapping the
		/// arguments silently transposes the position.
		/// </summary>
		public LayoutPosition(LayoutCoordinate rowPosition, LayoutCoordinate columnPosition) {
			positionX = columnPosition;
			positionY = rowPosition;
		}
		/// <summary>
		/// Argument order is tile Y, tile X, cell Y, cell X; Empty passes -1 for all four.
		/// </summary>
		public LayoutPosition(int tileY, int tileX, int tileCellY, int tileCellX)
			: this() {
			positionX = new LayoutCoordinate(tileX, tileCellX);
			positionY = new LayoutCoordinate(tileY, tileCellY);
		}

		public int TileY { get { return PositionY.Tile; } }
		public int TileX { get { return PositionX.Tile; } }
		public int TileCellY { get { return PositionY.InTile; } }
		public int TileCellX { get { return PositionX.InTile; } }


		public LayoutCoordinate PositionX { get { return positionX; } }
		public LayoutCoordinate PositionY { get { return positionY; } }

		/// <summary>
		/// Empty if either axis is empty.
		/// </summary>
		public bool IsEmpty { get { return PositionX.IsEmpty || PositionY.IsEmpty; } }

		public static bool operator ==(LayoutPosition position1, LayoutPosition position2) {
			return position1.PositionX == position2.PositionX && position1.PositionY == position2.PositionY;
		}
		public static bool operator !=(LayoutPosition position1, LayoutPosition position2) {
			return position1.PositionX != position2.PositionX || position1.PositionY != position2.PositionY;
		}
		/// <summary>
		/// Both axes must pass, so two positions can be neither &gt;= nor &lt;= each other, e.g.
		/// one that is further right but higher up.
		/// </summary>
		public static bool operator >=(LayoutPosition position1, LayoutPosition position2) {
			return position1.PositionX >= position2.PositionX && position1.PositionY >= position2.PositionY;
		}
		public static bool operator <=(LayoutPosition position1, LayoutPosition position2) {
			return position1.PositionX <= position2.PositionX && position1.PositionY <= position2.PositionY;
		}
		public override bool Equals(object obj) {
			if (!(obj is LayoutPosition))
				return false;
			LayoutPosition other = (LayoutPosition)obj;
			return EqualsCore(other);
		}
		private bool EqualsCore(LayoutPosition other) {
			return PositionX.Equals(other.PositionX) && PositionY.Equals(other.PositionY);
		}
		public override int GetHashCode() {
			return HashCodeHelper.CalcHashCode32(PositionX.GetHashCode(), PositionY.GetHashCode());
		}
	}
}
