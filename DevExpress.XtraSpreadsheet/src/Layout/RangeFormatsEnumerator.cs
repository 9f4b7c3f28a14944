/*
 * Walks the format providers of the existing visible rows of a print range, row by row. The
 * constructor builds a cache of range formats for the visible part of the range, with or without
 * merged cells. It then picks a rows enumerator: plain existing-row cells when the cache is empty,
 * or one that joins cached formats with the row cells. MoveNext advances inside the current row's
 * provider enumerator and, when that runs out, moves to the next row and starts that row's
 * provider enumerator.
 */
using System.Collections;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Layout {
	public class RangeFormatsEnumerator : IEnumerator<FormatProvider> {
		readonly IRowCellsFormatEnumerator rowsEnumerator;

		IRowFormatProviderEnumerator formatProviderEnumerator;
		/// <summary>
		/// Stays -1 until MoveNext reaches the first row.
		/// </summary>
		int rowIndex = -1;

		public RangeFormatsEnumerator(CellRange printRange, bool includeMergedCells) {
			Guard.ArgumentNotNull(printRange.Worksheet, "Worksheet");
			this.rowsEnumerator = CreateRowsEnumerator(printRange, includeMergedCells);
			this.rowIndex = -1;
		}

		/// <summary>
		/// ColumnIndex and Current read the current row's provider enumerator, so they can be used
		/// only after MoveNext has returned true.
		/// </summary>
		public int ColumnIndex { get { return formatProviderEnumerator.ColumnIndex; } }
		public int RowIndex { get { return rowIndex; } }
		public FormatProvider Current { get { return formatProviderEnumerator.Current; } }
		object IEnumerator.Current { get { return Current; } }

		IRowCellsFormatEnumerator CreateRowsEnumerator(CellRange printRange, bool includeMergedCells) {
			VisibleRangeFormatCacheBuilder cacheBuilder = new VisibleRangeFormatCacheBuilder();
			// Including merged cells selects every owner type; otherwise the merged-cells source
			// is left out of the cache.
			FormattingOwnerType type = includeMergedCells ? FormattingOwnerType.All : FormattingOwnerType.NoMergedCells;
			RangeFormatCache cache = cacheBuilder.Build(printRange, type);

			CellPosition topLeft = printRange.TopLeft;
			CellPosition bottomRight = printRange.BottomRight;
			IRowCollection rows = ((Worksheet)printRange.Worksheet).Rows;
			IEnumerator<Row> enumerator = rows.GetExistingVisibleRowsEnumerator(topLeft.Row, bottomRight.Row, false);
			// With nothing cached there is nothing to join, so the row cells alone are enumerated.
			if (cache.Count == 0)
				return new ExistingRowCellsFormatEnumerator(enumerator, topLeft.Column, bottomRight.Column);
			ExistingRowCellsFormatEnumerator cellsEnumerator = new ExistingRowCellsFormatEnumerator(enumerator, topLeft.Column, bottomRight.Column);
			CachedRowCellsFormatsEnumerator formatsEnumerator = new CachedRowCellsFormatsEnumerator(cache);
			return new JoinedRowCellsFormatEnumerator(formatsEnumerator, cellsEnumerator);
		}

		public void Dispose() {
			this.rowsEnumerator.Dispose();
		}

		public bool MoveNext() {
			// The first call has no provider enumerator yet. Later calls fall through to the next
			// row only after the current row's providers are exhausted.
			if (formatProviderEnumerator == null || !formatProviderEnumerator.MoveNext()) {
				if (!rowsEnumerator.MoveNext())
					return false;
				rowIndex = rowsEnumerator.RowIndex;
				formatProviderEnumerator = rowsEnumerator.Current.GetFormatProviderEnumerator();
				// Positions the new row's enumerator on its first provider so Current is ready;
				// MoveNext reports true for the row without checking this result.
				formatProviderEnumerator.MoveNext();
				return true;
			}
			return true;
		}

		public void Reset() {
			// Dropping the provider enumerator makes the next MoveNext take a new row from
			// rowsEnumerator.
			formatProviderEnumerator = null;
			rowIndex = -1;
		}
	}
}
