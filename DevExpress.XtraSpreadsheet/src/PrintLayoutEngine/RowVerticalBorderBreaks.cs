/*
 * Keeps vertical border breaks keyed by model row index in a ChunkedDictionary. Adding breaks for
 * a row that already has an entry merges them into the stored IBorderBreaks with AddRange instead
 * of replacing it, so the first object stored for a row collects all later additions.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class RowVerticalBorderBreaks {
		readonly ChunkedDictionary<int, IBorderBreaks> breaksByRows = new ChunkedDictionary<int, IBorderBreaks>();
		public int Count { get { return breaksByRows.Count; } }
		public void Add(int rowModelIndex, IBorderBreaks breaks) {
			if (breaksByRows.ContainsKey(rowModelIndex))
				breaksByRows[rowModelIndex].AddRange(breaks);
			else
				breaksByRows.Add(rowModelIndex, breaks);
		}
		/// <summary>
		/// Unlike GetValue, this reads the entry without checking that the row is present.
		/// </summary>
		public void RemoveContinuousBreaks(int rowModelIndex, int gridColumnIndex) {
			IBorderBreaks breaks = breaksByRows[rowModelIndex];
			breaks.RemoveContinuousBreaks(gridColumnIndex);
		}
		public bool ContainsKey(int rowModelIndex) {
			return breaksByRows.ContainsKey(rowModelIndex);
		}
		public bool TryGetValue(int rowModelIndex, out IBorderBreaks result) {
			return breaksByRows.TryGetValue(rowModelIndex, out result);
		}
		/// <summary>
		/// Returns null for a row with no breaks instead of failing.
		/// </summary>
		public IBorderBreaks GetValue(int rowModelIndex) {
			if (breaksByRows.ContainsKey(rowModelIndex))
				return breaksByRows[rowModelIndex];
			return null;
		}
		public void Clear() {
			breaksByRows.Clear();
		}
	}
}
