/*
 * Enumerates the per-row cell formats of a sequence of existing rows, limited to columns
 * left..right. Each step asks RowCellsFormatBuildersFactory to build the row's format and skips
 * rows whose result holds no ranges. As a result, every row reported has at least one range, and
 * RowIndex is that row's own index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region ExistingRowCellsFormatEnumerator
	public class ExistingRowCellsFormatEnumerator : IRowCellsFormatEnumerator {
		readonly IEnumerator<Row> existingRows;
		readonly RowCellsFormatBuildersFactory builder;
		readonly int left;
		readonly int right;
		RowCellsFormat current;
		int rowIndex;
		public ExistingRowCellsFormatEnumerator(IEnumerator<Row> existingRows, int left, int right) {
			Guard.ArgumentNotNull(existingRows, "rows");
			this.existingRows = existingRows;
			this.left = left;
			this.right = right;
			builder = new RowCellsFormatBuildersFactory();
			Reset();
		}
		#region IRowCellsFormatEnumerator Members
		public IRowCellsFormat Current { get { return current; } }
		public int RowIndex { get { return rowIndex; } }
		#endregion
		#region IEnumerator Members
		object System.Collections.IEnumerator.Current {
			get { return current; }
		}
		/// <summary>
		/// Rows whose format comes back with Count 0, such as the shared Empty, are passed over.
		/// When the rows run out, Current becomes null and RowIndex becomes -1.
		/// </summary>
		public bool MoveNext() {
			while (existingRows.MoveNext()) {
				Row row = existingRows.Current;
				current = builder.Build(row, left, right);
				if (current.Count > 0) {
					rowIndex = row.Index;
					return true;
				}
			}
			rowIndex = -1;
			current = null;
			return false;
		}
		public void Reset() {
			rowIndex = -1;
			current = null;
		}
		#endregion
		#region IDisposable Members
		public void Dispose() {
		}
		#endregion
	}
	#endregion
}
