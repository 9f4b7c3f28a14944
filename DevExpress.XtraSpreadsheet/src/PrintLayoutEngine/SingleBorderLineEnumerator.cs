/*
 * Turns a sequence of cells into border line boxes for one border side along one direction. Cells
 * whose row or column is hidden are skipped. Each remaining cell yields a box whose line style and
 * color index come from the given side accessor. A box covers only the cell's own grid index,
 * except that the cell at infinityStartModelIndex yields a box stretching to
 * infinityEndModelIndex, and any cell past that start ends the enumeration.
 */
using System.Collections;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.Spreadsheet;
using DevExpress.Office;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.Drawing;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region SingleBorderLineEnumerator
	public class SingleBorderLineEnumerator : IEnumerator<BorderLineBox> {
		readonly BorderDirectionBase direction;
		readonly IEnumerator<ICell> primaryCells;
		readonly BorderSideAccessor primaryAccessor;
		readonly int infinityStartModelIndex;
		readonly int infinityEndModelIndex;
		/// <summary>
		/// A single box is overwritten on every MoveNext, so read Current before advancing.
		/// </summary>
		BorderLineBox current;
		#region Construction
		public SingleBorderLineEnumerator(BorderDirectionBase direction, IEnumerator<ICell> primaryCells, BorderSideAccessor primaryAccessor, int infinityStartModelIndex, int infinityEndModelIndex) {
			Guard.ArgumentNotNull(direction, "direction");
			Guard.ArgumentNotNull(primaryCells, "primaryCells");
			Guard.ArgumentNotNull(primaryAccessor, "primaryAccessor");
			this.direction = direction;
			this.primaryCells = primaryCells;
			this.primaryAccessor = primaryAccessor;
			this.infinityStartModelIndex = infinityStartModelIndex;
			this.infinityEndModelIndex = infinityEndModelIndex;
		}
		#endregion
		public BorderLineBox Current { get { return current; } }
		public void Dispose() { }
		object IEnumerator.Current { get { return current; } }
		public bool MoveNext() {
			ICell cell = MoveToNextVisibleCell();
			if (cell == null)
				return false;
			int primaryModelIndex = direction.GetPrimaryDirectionModelIndex(cell);
			// Cells beyond the infinity start are not reported, and enumeration stops even if more
			// cells follow.
			if (primaryModelIndex > infinityStartModelIndex)
				return false;
			IActualBorderInfo actualBorder = ((IActualFormat)cell).ActualBorder;
			current.LineStyle = primaryAccessor.GetLineStyle(actualBorder);
			current.ColorIndex = primaryAccessor.GetLineColorIndex(actualBorder);
			// Example: a start of 10 and an end of 16383, with a cell at 10, give one box from 10
			// to 16383.
			if (primaryModelIndex == infinityStartModelIndex) {
				current.FirstGridIndex = primaryModelIndex;
				current.LastGridIndex = infinityEndModelIndex;
				return true;
			}
			current.FirstGridIndex = primaryModelIndex;
			current.LastGridIndex = primaryModelIndex;
			return true;
		}
		/// <summary>
		/// Only the cell source is rewound; Current keeps the last box until MoveNext runs again.
		/// </summary>
		public void Reset() {
			primaryCells.Reset();
		}
		#region Helpers
		/// <summary>
		/// Skips cells in hidden rows or columns, and returns null once the source is exhausted.
		/// </summary>
		ICell MoveToNextVisibleCell() {
			while (primaryCells.MoveNext())
				if (direction.IsPrimaryContainerVisible(primaryCells.Current))
					return primaryCells.Current;
			return null;
		}
		#endregion
	}
	#endregion
}
