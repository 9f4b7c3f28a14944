/*
 * Stores one axis of a tile layout: the model index where each tile starts and, per tile, a lazily
 * filled array of items holding a model index and a pixel extent. Tile indexes come from a binary
 * search over the offsets, and in-tile indexes from a binary search over a tile's items; together
 * they form LayoutCoordinate pairs. Near lookups take the item at or before a model index and far
 * lookups the item at or after it. Extents, offsets, enumeration and hit-testing walk the partial
 * first tile, the whole middle tiles and the partial last tile.
 */
#region using
using System;
using System.Collections;
using System.Collections.Generic;
#endregion

namespace DevExpress.XtraSpreadsheet.TileLayout {
	#region GridItems
	public class GridItems {
		readonly List<int> tileOffsets;
		readonly TileGridItems[] tileItems;
		public GridItems(int count) {
			this.tileOffsets = new List<int>();
			this.tileItems = new TileGridItems[count];
		}
		public TileGridItems this[int index] { 
			get { return tileItems[index]; } 
			set { tileItems[index] = value; }
		}
		public GridItem this[LayoutCoordinate position] { get { return tileItems[position.Tile][position.InTile]; } }
		public List<int> TileOffsets { get { return tileOffsets; } }
		/// <summary>
		/// Returns the tile with the greatest offset not above modelIndex, clamped to 0 for indexes
		/// before the first offset. With offsets 0, 32 and 64, model 40 gets ~2 from the search,
		/// giving tile 1.
		/// </summary>
		public int GetTileIndex(int modelIndex) {
			int index = tileOffsets.BinarySearch(modelIndex);
			if (index < 0) {
				index = ~index;
				if (index != 0)
					return index - 1;
				return 0;
			}
			else if (index >= tileOffsets.Count)
				return tileOffsets.Count - 1;
			return index;
		}
		/// <summary>
		/// Empty is returned when the tile is not calculated. If modelIndex is not one of the
		/// tile's items, the in-tile value is the negative binary search result.
		/// </summary>
		public LayoutCoordinate GetGridPosition(int modelIndex) {
			int tileIndex = GetTileIndex(modelIndex);
			TileGridItems tileItems = this[tileIndex];
			if (tileItems == null)
				return LayoutCoordinate.Empty;
			int inTileIndex = tileItems.GetItemIndex(modelIndex);
			return new LayoutCoordinate(tileIndex, inTileIndex);
		}
		/// <summary>
		/// Steps back to the nearest calculated tile, then takes the item at or before modelIndex.
		/// That can be -1 before the tile's first item, and is passed to GetCorrectedNearPosition
		/// with the tile's Count.
		/// </summary>
		public LayoutCoordinate GetNearGridPosition(int modelIndex) {
			int tileIndex = GetTileIndex(modelIndex);
			TileGridItems tileItems = this[tileIndex];
			while (tileItems == null) {
				tileIndex--;
				if (tileIndex == -1)
					return LayoutCoordinate.Empty;
				tileItems = this[tileIndex];
			}
			int inTileIndex = tileItems.GetNearItemIndex(modelIndex);
			return LayoutCoordinate.GetCorrectedNearPosition(tileIndex, inTileIndex, tileItems.Count);
		}
		/// <summary>
		/// A model index below the pane start gives Empty; one at or past the pane end gives the
		/// exact position of the end.
		/// </summary>
		public LayoutCoordinate GetNearGridPosition(int modelIndex, int minPaneIndex, int maxPaneIndex) {
			if (modelIndex < minPaneIndex)
				return LayoutCoordinate.Empty;
			if (modelIndex >= maxPaneIndex)
				return GetGridPosition(maxPaneIndex);
			return GetNearGridPosition(modelIndex);
		}
		/// <summary>
		/// Steps forward to the next calculated tile, then takes the item at or after modelIndex.
		/// That can equal the tile's Count past its last item.
		/// </summary>
		public LayoutCoordinate GetFarGridPosition(int modelIndex) {
			int tileIndex = GetTileIndex(modelIndex);
			TileGridItems tileItems = this[tileIndex];
			while (tileItems == null) {
				tileIndex++;
				if (tileIndex == this.tileItems.Length)
					return LayoutCoordinate.Empty;
				tileItems = this[tileIndex];
			}
			int inTileIndex = tileItems.GetFarItemIndex(modelIndex);
			return LayoutCoordinate.GetCorrectedFarPosition(tileIndex, inTileIndex, tileOffsets.Count, tileItems.Count);
		}
		public LayoutCoordinate GetFarGridPosition(int modelIndex, int minPaneIndex, int maxPaneIndex) {
			if (modelIndex > maxPaneIndex)
				return LayoutCoordinate.Empty;
			if (modelIndex <= minPaneIndex)
				return GetGridPosition(minPaneIndex);
			return GetFarGridPosition(modelIndex);
		}
		public void Clear() {
			tileOffsets.Clear();
			Array.Clear(tileItems, 0, tileItems.Length);
		}
		/// <summary>
		/// Using far for the first index and near for the last keeps only items inside the range,
		/// so hidden items at either end are left out.
		/// </summary>
		public IEnumerable<LayoutCoordinate> Positions(int firstModelIndex, int lastModelIndex) {
			LayoutCoordinate first = GetFarGridPosition(firstModelIndex);
			LayoutCoordinate last = GetNearGridPosition(lastModelIndex);
			return Positions(first, last);
		}
		/// <summary>
		/// Every tile strictly between the two positions must be calculated, because their items
		/// are read without a null check.
		/// </summary>
		public IEnumerable<LayoutCoordinate> Positions(LayoutCoordinate firstPosition, LayoutCoordinate lastPosition) {
			if (firstPosition.IsEmpty || lastPosition.IsEmpty)
				yield break;
			TileGridItems items = this[firstPosition.Tile];
			if (firstPosition.Tile == lastPosition.Tile) {
				for (int i = firstPosition.InTile; i <= lastPosition.InTile; i++) {
					yield return new LayoutCoordinate(firstPosition.Tile, i);
				}
				yield break;
			}
			for (int i = firstPosition.InTile; i < items.Count; i++) {
				yield return new LayoutCoordinate(firstPosition.Tile, i);
			}
			for (int tile = firstPosition.Tile + 1; tile < lastPosition.Tile; tile++) {
				items = this[tile];
				for (int i = 0; i < items.Count; i++) {
					yield return new LayoutCoordinate(tile, i);
				}
			}
			items = this[lastPosition.Tile];
			for (int i = 0; i <= lastPosition.InTile; i++) {
				yield return new LayoutCoordinate(lastPosition.Tile, i);
			}
		}
		#region Items
		public IEnumerable<GridItem> Items(int firstModelIndex, int lastModelIndex) {
			LayoutCoordinate first = GetFarGridPosition(firstModelIndex);
			LayoutCoordinate last = GetNearGridPosition(lastModelIndex);
			return Items(first, last);
		}
		public IEnumerable<GridItem> Items(LayoutCoordinate firstPosition, LayoutCoordinate lastPosition) {
			if (firstPosition.IsEmpty || lastPosition.IsEmpty)
				yield break;
			TileGridItems items = this[firstPosition.Tile];
			if (firstPosition.Tile == lastPosition.Tile) {
				for (int i = firstPosition.InTile; i <= lastPosition.InTile; i++) {
					yield return items[i];
				}
				yield break;
			}
			for (int i = firstPosition.InTile; i < items.Count; i++) {
				yield return items[i];
			}
			for (int tile = firstPosition.Tile + 1; tile < lastPosition.Tile; tile++) {
				items = this[tile];
				for (int i = 0; i < items.Count; i++) {
					yield return items[i];
				}
			}
			items = this[lastPosition.Tile];
			for (int i = 0; i <= lastPosition.InTile; i++) {
				yield return items[i];
			}
		}
		#endregion
		#region GetExtent
		public int GetExtent(int firstModelIndex, int lastModelIndex) {
			LayoutCoordinate first = GetFarGridPosition(firstModelIndex);
			LayoutCoordinate last = GetNearGridPosition(lastModelIndex);
			return GetExtent(first, last);
		}
		/// <summary>
		/// int.MinValue marks an empty position. Whole middle tiles add their stored Extent instead
		/// of summing their items.
		/// </summary>
		public int GetExtent(LayoutCoordinate first, LayoutCoordinate last) {
			if (first.IsEmpty || last.IsEmpty)
				return int.MinValue;
			int extent = 0;
			TileGridItems items = this[first.Tile];
			if (first.Tile == last.Tile)
				extent = items.GetExtent(first.InTile, last.InTile);
			else {
				extent = items.GetExtent(first.InTile, items.Count-1);
				for (int tileIndex = first.Tile + 1; tileIndex < last.Tile; tileIndex++) {
					TileGridItems tileItems = this[tileIndex];
					extent += tileItems.Extent;
				}
				items = this[last.Tile];
				extent += items.GetExtent(0, last.InTile);
			}
			return extent;
		}
		/// <summary>
		/// The extent from first through last, minus the last item, is the distance to the last
		/// item's near edge. With extents 20, 20 and 30 the result is 40.
		/// </summary>
		public int GetOffset(LayoutCoordinate first, LayoutCoordinate last) {
			int extent = GetExtent(first, last);
			if (extent == int.MinValue) 
				return int.MinValue;
			return extent - this[last].Extent;
		}
		#endregion
		/// <summary>
		/// offset is an item ordinal, not pixels. With tileSize 128, offset 300 gives tile 2, item
		/// 44; this matches only when the earlier tiles are full.
		/// </summary>
		public GridItem GetGridItemByOffset(int offset, int tileSize) {
			int tileIndex = offset / tileSize;
			int inTileIndex = offset % tileSize;
			return this[tileIndex][inTileIndex];
		}
		/// <summary>
		/// Counts as if every tile held tileSize items. First (0,120), last (1,5) and tileSize 128
		/// give 128 + 5 - 120 + 1 = 14.
		/// </summary>
		public int GetCount(LayoutCoordinate first, LayoutCoordinate last, int tileSize) {
			return (last.Tile - first.Tile) * tileSize + last.InTile - first.InTile + 1;
		}
		/// <summary>
		/// Returns -1 outside the bounds. boundsNear is passed by reference as a running edge, so
		/// each tile's walk starts where the previous one ended.
		/// </summary>
		public int GetModelIndexByPoint(int point, LayoutCoordinate first, LayoutCoordinate last, int boundsNear, int boundsFar) {
			if (point < boundsNear || point > boundsFar)
				return -1;
			if (first.Tile == last.Tile)
				return GetModelIndexByPoint(point, first.Tile, first.InTile, x => last.InTile, ref boundsNear);
			int tile = GetModelIndexByPoint(point, first.Tile, first.InTile, x => x, ref boundsNear);
			if (tile < 0) {
				for (int i = first.Tile + 1; i < last.Tile; i++) {
					tile = GetModelIndexByPoint(point, i, 0, x => x, ref boundsNear);
					if (tile >= 0) return tile;
				}
				tile = GetModelIndexByPoint(point, last.Tile, 0, x => last.InTile, ref boundsNear);
			}
			return tile;
		}
		/// <summary>
		/// endInTile maps the tile's last index to the last index to visit. With extent 100 and
		/// items 20 and 25 wide, point 130 passes the first item (edge 120) and returns the second
		/// (edge 145).
		/// </summary>
		int GetModelIndexByPoint(int point, int tile, int startInTile, Func<int, int> endInTile, ref int extent) {
			TileGridItems tileItems = this[tile];
			for (int i = startInTile; i <= endInTile(tileItems.Count - 1); i++) {
				GridItem gridItem = tileItems[i];
				extent += gridItem.Extent;
				if (point < extent) return gridItem.ModelIndex;
			}
			return -1;
		}
	}
	#endregion

	#region TileGridItems
	/// <summary>
	/// Count is the array length, so before Trim it is the capacity rather than the number of
	/// filled slots. Extent holds whatever the caller stored.
	/// </summary>
	public class TileGridItems : IEnumerable<GridItem> {
		GridItem[] items;
		int extent;
		public TileGridItems(int count) {
			this.items = new GridItem[count];
		}
		public GridItem this[int index] { get { return items[index]; } set { items[index] = value; } }
		public int Count { get { return items.Length; } }
		public int FirstModelIndex { get { return items[0].ModelIndex; } }
		public int LastModelIndex { get { return items[items.Length - 1].ModelIndex; } }
		public int Extent { get { return extent; } set { extent = value; } }
		/// <summary>
		/// The search needs items in ascending model index with no empty slot, because the comparer
		/// reads ModelIndex from each item.
		/// </summary>
		public int GetItemIndex(int modelIndex) {
			return Array.BinarySearch<GridItem>(items, new GridItem(modelIndex, 0), new GridItemModelIndexComparer());
		}
		public int GetFarItemIndex(int modelIndex) {
			int index = GetItemIndex(modelIndex);
			if (index >= 0)
				return index;
			return ~index;
		}
		public int GetNearItemIndex(int modelIndex) {
			int index = GetItemIndex(modelIndex);
			if (index >= 0)
				return index;
			return ~index - 1;
		}
		public void Trim(int count) { if (count < Count) Array.Resize(ref items, count); }

		public IEnumerator<GridItem> GetEnumerator() { return ((IEnumerable<GridItem>)this.items).GetEnumerator(); }

		IEnumerator IEnumerable.GetEnumerator() { return ((IEnumerable<GridItem>)this.items).GetEnumerator(); }
		/// <summary>
		/// A whole-tile request returns the stored Extent. A range with last below first, such as
		/// (0, -1), sums nothing and gives 0.
		/// </summary>
		public int GetExtent(int first, int last) {
			if (first == 0 && last == Count - 1)
				return Extent;
			int extent = 0;
			for (int i = first; i <= last; i++) {
				extent += items[i].Extent;
			}
			return extent;
		}
	}
	#endregion
	#region GridItem
	[System.Diagnostics.DebuggerDisplay("ModelIndex={ModelIndex} Extent = {Extent}")]
	public class GridItem {
		public GridItem(int modelIndex, int extent) {
			this.ModelIndex = modelIndex;
			this.Extent = extent;
		}
		public int ModelIndex { get; private set; }
		public int Extent { get; set; }
	}
	#endregion
	#region GridItemModelIndexComparer
	class GridItemModelIndexComparer : IComparer<GridItem> {
		public int Compare(GridItem item1, GridItem item2) {
			return item1.ModelIndex - item2.ModelIndex;
		}
	}
	#endregion
}
