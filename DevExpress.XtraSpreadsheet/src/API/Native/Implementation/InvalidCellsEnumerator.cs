/*
 * Walks the worksheet's data validation rules in collection order and yields, as API cells, each
 * cell in a rule's range whose value fails that rule. MoveNext keeps the current rule and its cell
 * enumerator between calls and moves on to the next rule when the current range runs out. A cell
 * covered by several failing rules is yielded once per rule. Enumeration stops after 255 invalid
 * cells; Reset clears that count and starts again from the first rule.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DevExpress.Utils;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using Cell = DevExpress.XtraSpreadsheet.Model.Cell;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	internal class InvalidCellsEnumerator : IEnumerator<Cell> {
		readonly NativeWorksheet nativeWorksheet;
		readonly Model.DataValidationCollection modelCollection;
		IEnumerator<ICellBase> cellsEnumerator;
		Model.DataValidation currentDataValidation;
		int currentIndex;
		int invalidCellCount;
		public InvalidCellsEnumerator(NativeWorksheet nativeWorksheet, Model.DataValidationCollection modelCollection) {
			Guard.ArgumentNotNull(nativeWorksheet, "nativeWorksheet");
			Guard.ArgumentNotNull(modelCollection, "modelCollection");
			this.nativeWorksheet = nativeWorksheet;
			this.modelCollection = modelCollection;
		}
		#region IEnumerator<Cell> members
		/// <summary>
		/// Only meaningful after MoveNext has returned true; maps the model cell's row and column
		/// to the API cell through the worksheet indexer.
		/// </summary>
		public Cell Current {
			get {
				ICellBase cell = cellsEnumerator.Current;
				return nativeWorksheet[cell.RowIndex, cell.ColumnIndex];
			}
		}
		public void Dispose() {
			if (cellsEnumerator != null)
				cellsEnumerator.Dispose();
		}
		object IEnumerator.Current { get { return Current; } }
		public bool MoveNext() {
			// Caps the result at 255 invalid cells, counted by CellEnumeratorMoveNext.
			if (invalidCellCount == 255)
				return false;
			while (true) {
				// A null enumerator (first call or after Reset) or an exhausted range loads the
				// next rule; a rule whose range holds no failing cell is skipped by looping again.
				if (cellsEnumerator == null || !CellEnumeratorMoveNext()) {
					if (currentIndex >= modelCollection.Count)
						return false;
					currentDataValidation = modelCollection[currentIndex];
					cellsEnumerator = CreateCellEnumerator();
					this.currentIndex++;
				}
				else
					break;
			}
			return true;
		}
		bool CellEnumeratorMoveNext() {
			while (cellsEnumerator.MoveNext()) {
				ICellBase cell = cellsEnumerator.Current;
				// Each cell is checked against the rule that owns the range being walked, using
				// its value and position.
				if (!currentDataValidation.ValidateValue(cell.Value, cell.Position)) {
					invalidCellCount++;
					return true;
				}
			}
			return false;
		}
		IEnumerator<ICellBase> CreateCellEnumerator() {
			CellRangeBase range = currentDataValidation.CellRange;
			// When blanks are allowed, only cells that exist in the model are checked; otherwise
			// the range's reading enumerator is used.
			if (currentDataValidation.AllowBlank)
				return range.GetExistingCellsEnumerator(false);
			return range.GetCellsForReadingEnumerator();
		}
		public void Reset() {
			this.currentIndex = 0;
			this.invalidCellCount = 0;
			this.currentDataValidation = null;
			this.cellsEnumerator = null;
		}
		#endregion
	}
}
