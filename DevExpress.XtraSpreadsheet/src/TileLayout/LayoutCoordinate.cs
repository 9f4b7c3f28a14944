/*
 * Addresses a grid item as a tile number plus an index inside that tile, with (-1,-1) as the empty
 * value. The static helpers move a position that has stepped one past a tile edge into the
 * neighbouring tile, or clamp it at the grid edge. Decrement, ShiftToCalculatedArea and Shift move
 * the coordinate across tile boundaries, using either the real item count of each tile or a fixed
 * tile size. When a shift leaves the grid, the coordinate becomes Empty. Ordering compares the
 * tile first and the index inside the tile only for ties.
 */
using System;
using System.Diagnostics;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.TileLayout {
	[DebuggerDisplay("Tile = {Tile}, InTile = {InTile}")]
	public struct LayoutCoordinate {
		public static LayoutCoordinate Empty = new LayoutCoordinate(-1, -1);

		/// <summary>
		/// An index of -1 lies before the tile start: on tile 0 it is clamped to 0, otherwise it
		/// becomes the last item of the previous tile. With 32 items per tile, (3,-1) becomes
		/// (2,31).
		/// </summary>
		public static LayoutCoordinate GetCorrectedNearPosition(int tile, int inTile, int inTileCount) {
			if (inTile == -1) {
				if (tile == 0)
					inTile = 0;
				else {
					tile--;
					inTile = inTileCount - 1;
				}
			}
			return new LayoutCoordinate(tile, inTile);
		}
		/// <summary>
		/// An index equal to the tile size lies past its end: on the last tile it is clamped to the
		/// last item, otherwise it becomes item 0 of the next tile. With 32 per tile and 5 tiles,
		/// (2,32) becomes (3,0) and (4,32) becomes (4,31).
		/// </summary>
		public static LayoutCoordinate GetCorrectedFarPosition(int tile, int inTile, int tileCount, int inTileCount) {
			if (inTile == inTileCount) {
				if (tile == tileCount - 1)
					inTile = inTileCount - 1;
				else {
					tile++;
					inTile = 0;
				}
			}
			return new LayoutCoordinate(tile, inTile);
		}

		public LayoutCoordinate(int tile, int inTile)
			: this() {
			Tile = tile;
			InTile = inTile;
		}

		public int Tile { get; set; }
		public int InTile { get; set; }

		/// <summary>
		/// A negative value in either part makes the coordinate empty.
		/// </summary>
		public bool IsEmpty { get { return Tile < 0 || InTile < 0; } }

		public bool IsFirst() { return Tile == 0 && InTile == 0; }

		/// <summary>
		/// At (0,0) nothing changes, so the coordinate never goes below the first item.
		/// </summary>
		public void Decrement(int tileSize) {
			if (InTile > 0)
				--InTile;
			else if (Tile > 0) {
				--Tile;
				InTile = tileSize - 1;
			}
		}
		/// <summary>
		/// Steps with each tile's actual item count. It becomes Empty when it reaches a tile whose
		/// items are null or runs past either end of the grid. For example, (1,2) with offset -5
		/// and tile 0 holding 10 items gives (0,7).
		/// </summary>
		public void ShiftToCalculatedArea(int offset, GridItems gridItems) {
			InTile += offset;
			while (true) {
				if (InTile < 0) {
					if (--Tile < 0)
						break;
					TileGridItems tileGridItems = gridItems[Tile];
					if (tileGridItems == null)
						break;
					InTile += tileGridItems.Count;
				}
				else {
					TileGridItems tileGridItems = gridItems[Tile];
					if (tileGridItems == null)
						break;
					else if (InTile < tileGridItems.Count)
						return;

					InTile -= tileGridItems.Count;
					// TileOffsets.Count bounds the tile number.
					if (++Tile >= gridItems.TileOffsets.Count)
						break;
				}
			}
			this = LayoutCoordinate.Empty;
		}
		/// <summary>
		/// Uses defaultTileSize for every step. On the last tile it then checks the real item
		/// count, computing that tile's items through calculateGridItems if they are missing. With
		/// size 32, (0,30) shifted by 5 gives (1,3); if tile 1 is the last tile and holds 3 or
		/// fewer items, the result is Empty.
		/// </summary>
		public void Shift(int offset, int defaultTileSize, GridItems gridItems, CalculateGridItems calculateGridItems) {
			InTile += offset;
			for (; ; ) {
				if (InTile < 0) {
					if (Tile > 0)
						--Tile;
					else {
						this = LayoutCoordinate.Empty;
						return;
					}
					InTile += defaultTileSize;
				}
				else if (InTile >= defaultTileSize) {
					InTile -= defaultTileSize;
					if (++Tile >= gridItems.TileOffsets.Count) {
						this = LayoutCoordinate.Empty;
						return;
					}
				}
				else
					break;
			}

			if (Tile == gridItems.TileOffsets.Count - 1) {
				TileGridItems tile = gridItems[Tile];
				if (tile == null) {
					calculateGridItems(Tile, Tile, gridItems);
					tile = gridItems[Tile];
				}
				if (InTile >= tile.Count)
					this = LayoutCoordinate.Empty;
			}
		}


		/// <summary>
		/// Tile decides the order, and InTile is compared only when the tiles are equal.
		/// </summary>
		public static bool operator >(LayoutCoordinate position1, LayoutCoordinate position2) {
			return position1.Tile > position2.Tile || (position1.Tile == position2.Tile && position1.InTile > position2.InTile);
		}
		public static bool operator <(LayoutCoordinate position1, LayoutCoordinate position2) {
			return position1.Tile < position2.Tile || (position1.Tile == position2.Tile && position1.InTile < position2.InTile);
		}
		public static bool operator >=(LayoutCoordinate position1, LayoutCoordinate position2) {
			return position1.Tile > position2.Tile || (position1.Tile == position2.Tile && position1.InTile >= position2.InTile);
		}
		public static bool operator <=(LayoutCoordinate position1, LayoutCoordinate position2) {
			return position1.Tile < position2.Tile || (position1.Tile == position2.Tile && position1.InTile <= position2.InTile);
		}
		public static bool operator ==(LayoutCoordinate position1, LayoutCoordinate position2) {
			return position1.Tile == position2.Tile && position1.InTile == position2.InTile;
		}
		public static bool operator !=(LayoutCoordinate position1, LayoutCoordinate position2) {
			return position1.Tile != position2.Tile || position1.InTile != position2.InTile;
		}


		public override bool Equals(object obj) {
			if (!(obj is LayoutCoordinate))
				return false;
			LayoutCoordinate other = (LayoutCoordinate)obj;
			return EqualsCore(other);
		}

		private bool EqualsCore(LayoutCoordinate other) {
			return Tile == other.Tile && InTile == other.InTile;
		}
		/// <summary>
		/// The hash mixes both parts, consistent with Equals.
		/// </summary>
		public override int GetHashCode() {
			return HashCodeHelper.CalcHashCode32(Tile, InTile);
		}
	}
}
