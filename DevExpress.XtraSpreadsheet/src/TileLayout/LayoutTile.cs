/*
 * Stores one tile of the layout: a grid of 128 rows by 32 columns whose cells are created on
 * demand, a parallel grid of precalculated format keys, and lists of ranges, drawing boxes,
 * comment boxes and range formats. Cells and keys are indexed by row, then column, within the
 * tile. Range format lookups scan the list from its end, so a format added later wins over an
 * earlier one covering the same position.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.TileLayout {
	public class LayoutTile {
		public const short TileWidth = 32;
		public const short TileHeight = 128;
		/// <summary>
		/// The first index is the row; entries stay null until they are set or created by
		/// GetCellOrCreate.
		/// </summary>
		readonly LayoutTileCell[,] table;
		readonly List<LayoutTileRange> ranges;
		readonly List<DrawingBoxReference> drawingBoxes;
		readonly List<CommentBoxReference> commentBoxes;
		readonly List<LayoutRangeFormat> rangeFormats;
		PrecalculatedFormattingKey[,] formatKeyTable;
		LayoutTileState state;
		public LayoutTile() {
			table = new LayoutTileCell[TileHeight, TileWidth];
			ranges = new List<LayoutTileRange>();
			rangeFormats = new List<LayoutRangeFormat>();
			drawingBoxes = new List<DrawingBoxReference>();
			commentBoxes = new List<CommentBoxReference>();
			formatKeyTable = new PrecalculatedFormattingKey[TileHeight, TileWidth];
		}
		public LayoutTileCell this[int row, int column] {
			get {
				return table[row, column];
			}
			set {
				table[row, column] = value;
			}
		}
		public LayoutTileState State {
			get {
				return state;
			}
			set {
				state = value;
			}
		}
		public List<LayoutTileRange> Ranges { get { return ranges; } }
		public List<DrawingBoxReference> DrawingBoxes { get { return drawingBoxes; } }
		public List<CommentBoxReference> CommentBoxes { get { return commentBoxes; } }
		public List<LayoutRangeFormat> RangeFormats {
			get { return rangeFormats; }
		}

		public LayoutTileCell GetCellOrCreate(int row, int column) {
			LayoutTileCell result = table[row, column];
			if (result == null) {
				result = new LayoutTileCell();
				table[row, column] = result;
			}
			return result;
		}
		/// <summary>
		/// Returns the newest format that passes filter and contains the position inclusively on
		/// both axes, or null when none does.
		/// </summary>
		public LayoutRangeFormat GetRangeFormat(LayoutPosition layoutPosition, Predicate<LayoutRangeFormat> filter) {
			for (int i = RangeFormats.Count - 1; i >= 0; --i) {
				LayoutRangeFormat rangeFormat = RangeFormats[i];
				if (filter(rangeFormat) && layoutPosition >= rangeFormat.TopLeft && layoutPosition <= rangeFormat.BottomRight)
					return rangeFormat;
			}
			return null;
		}
		/// <summary>
		/// Yields every format containing the position, newest first; the scan runs only as the
		/// caller enumerates.
		/// </summary>
		public IEnumerable<LayoutRangeFormat> GetRangeFormats(LayoutPosition layoutPosition) {
			for (int i = RangeFormats.Count - 1; i >= 0; --i) {
				LayoutRangeFormat rangeFormat = RangeFormats[i];
				if (layoutPosition >= rangeFormat.TopLeft && layoutPosition <= rangeFormat.BottomRight)
					yield return rangeFormat;
			}
		}
		public PrecalculatedFormattingKey GetFormatKey(int row, int column) {
			return formatKeyTable[row, column];
		}
		public void SetFormatKey(int row, int column, PrecalculatedFormattingKey value) {
			formatKeyTable[row, column] = value;
		}
		/// <summary>
		/// Resets every key to null but keeps the table itself.
		/// </summary>
		public void ClearFormatKeys() {
			for (int row = 0; row < TileHeight; row++)
				for (int column = 0; column < TileWidth; column++)
					formatKeyTable[row, column] = null;
		}
		/// <summary>
		/// Drops the table entirely; after this call GetFormatKey, SetFormatKey and ClearFormatKeys
		/// have no table to use and must not be called.
		/// </summary>
		public void ClearFormatKeyTable() {
			formatKeyTable = null;
		}
	}
}
