/*
 * Packs a tile row and a tile column into one int, with the column in the low bits and the row
 * shifted above them. The number of column bits comes from the maximum column count divided by the
 * tile width.
 */
using System;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.TileLayout {
	public struct TileIndex {
		static readonly int maxTilesWidth = IndicesChecker.MaxColumnCount / LayoutTile.TileWidth;
		/// <summary>
		/// The offset is the base-2 log of the column tile count, truncated, and the mask keeps
		/// that many low bits. For example, 512 column tiles give 9 bits and a mask of 511, so row
		/// 2, column 5 packs to 1029.
		/// </summary>
		static readonly int rowIndexOffset = (int)Math.Log(maxTilesWidth, 2);
		static readonly int columnIndexMask = (int)Math.Pow(2, rowIndexOffset) - 1;

		int packedValue;

		public TileIndex(int row, int column) {
			// The column must stay below 2 to the power of the offset, or it spills into the row
			// bits.
			packedValue = (row << rowIndexOffset) + column;
		}
		public int Row {
			get { return packedValue >> rowIndexOffset; }
		}
		public int Column {
			get { return packedValue & columnIndexMask; }
		}
		public override bool Equals(object obj) {
			return obj is TileIndex && ((TileIndex)obj).packedValue == packedValue;
		}
		public override int GetHashCode() {
			return packedValue.GetHashCode();
		}
	}
}
