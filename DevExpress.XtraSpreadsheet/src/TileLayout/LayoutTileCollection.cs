/*
 * Caches layout tiles by row and column and evicts them in least-recently-seen order. Alongside
 * the dictionary it keeps generations, which are lists of tile indices ordered oldest first.
 * RenewGeneration removes a range's indices from every generation and records them again as the
 * newest one. FreeupOutdatedTiles drops whole oldest generations, with their tiles, until the
 * tiles left plus the incoming range fit in 64. Tiles stored through the indexer belong to no
 * generation until one records them, so they cannot be evicted before that.
 */
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.TileLayout {
	using System.Linq;
	public class LayoutTileCollection {
		const int maxCacheSize = 64;
		readonly Dictionary<TileIndex, LayoutTile> innerDictionary;
		readonly List<GenerationTilesList> generations;
		public LayoutTileCollection() {
			innerDictionary = new Dictionary<TileIndex, LayoutTile>();
			generations = new List<GenerationTilesList>();
		}
		/// <summary>
		/// The getter returns null for an empty slot; the setter rejects null and replaces any tile
		/// already at that index.
		/// </summary>
		public LayoutTile this[int y, int x] {
			get {
				LayoutTile result = null;
				TileIndex tileIndex = new TileIndex(y, x);
				innerDictionary.TryGetValue(tileIndex, out result);
				return result;
			}
			set {
				DevExpress.Utils.Guard.ArgumentNotNull(value, "Tile");
				TileIndex tileIndex = new TileIndex(y, x);
				innerDictionary[tileIndex] = value;
			}
		}
		public void RenewGeneration(LayoutRange layoutRange) {
			ClearRangeGeneration(layoutRange);
			CreateGeneration(layoutRange);
		}
		/// <summary>
		/// Walks both lists backwards so RemoveAt skips no entries, and drops generations left
		/// empty. Returns how many indices remain in the other generations. Tiles themselves are
		/// removed only when removeTiles is set.
		/// </summary>
		private int ClearRangeGeneration(LayoutRange layoutRange, bool removeTiles = false) {
			int leftItemsCount = 0;
			for(int k = generations.Count - 1; k >= 0; k--) {
				GenerationTilesList gen = generations[k];
				for(int i = gen.Count - 1; i >= 0; i--) {
					TileIndex tileIndex = gen[i];
					if(layoutRange.Contains(tileIndex.Row, tileIndex.Column)) {
						gen.RemoveAt(i);
						if(removeTiles)
							if(this.innerDictionary.ContainsKey(tileIndex))
								innerDictionary.Remove(tileIndex);
					}
				}
				if(gen.Count == 0) generations.RemoveAt(k);
				else leftItemsCount += gen.Count;
			}
			return leftItemsCount;
		}
		public void FreeupOutdatedTiles(LayoutRange layoutRange) {
			int leftItemsCount = ClearRangeGeneration(layoutRange);
			this.RemoveOutdatedGenerations(layoutRange, leftItemsCount);
		}
		private void RemoveOutdatedGenerations(LayoutRange layoutRange, int itemsLeft) {
			// Area of the incoming range: rows 0 to 3 and columns 0 to 4 give 20, and with 50
			// indices left that makes 70 > 64, so the oldest generation is evicted.
			int newItemsCount = (layoutRange.TotalBottomTileIndex - layoutRange.TotalTopTileIndex + 1) * (layoutRange.TotalRightTileIndex - layoutRange.TotalLeftTileIndex + 1);
			while(itemsLeft + newItemsCount > maxCacheSize) {
				if(this.generations.Count == 0) return;
				var generation = this.generations[0];
				for(int i = 0; i < generation.Count; i++)
					this.innerDictionary.Remove(generation[i]);
				itemsLeft -= generation.Count;
				this.generations.RemoveAt(0);
			}
		}
		public void CreateGeneration(LayoutRange layoutRange) {
			GenerationTilesList generation = new GenerationTilesList();
			for(int row = layoutRange.TotalTopTileIndex; row <= layoutRange.TotalBottomTileIndex; row++) {
				for(int column = layoutRange.TotalLeftTileIndex; column <= layoutRange.TotalRightTileIndex; column++) {
					TileIndex tileIndex = new TileIndex(row, column);
					// Only indices that already have a tile are recorded, so a range with no tiles
					// adds no generation.
					if(innerDictionary.ContainsKey(tileIndex))
						generation.Add(tileIndex);
				}
			}
			if(generation.Count > 0) generations.Add(generation);
		}
		public void Clear() {
			this.innerDictionary.Clear();
			this.generations.Clear();
		}
		public void Clear(int topTileIndex, int leftTileIndex, int bottomTileIndex, int rightTileIndex) {
			LayoutRange layoutRange = new LayoutRange(topTileIndex, leftTileIndex, bottomTileIndex, rightTileIndex);
			ClearRangeGeneration(layoutRange, true);
		}
	}
	public class GenerationTilesList : List<TileIndex> {
		public GenerationTilesList() : base() { }
	}
}
