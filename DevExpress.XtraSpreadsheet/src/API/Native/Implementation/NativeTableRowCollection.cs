/*
 * Presents a table's data rows as a count plus add, insert and remove operations, each passed to
 * the model table with one row and the API error handler.
 */
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using Table = DevExpress.XtraSpreadsheet.Model.Table;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	internal class NativeTableRowCollection : TableRowCollection {
		readonly NativeTable nativeTable;
		public NativeTableRowCollection(NativeTable nativeTable) {
			Guard.ArgumentNotNull(nativeTable, "nativeTable");
			this.nativeTable = nativeTable;
		}
		Table ModelTable { get { return nativeTable.ModelTable; } }
		#region Properties
		/// <summary>
		/// Counts only the height of the data range.
		/// </summary>
		public int Count { get { return ModelTable.GetDataRange().Height; } }
		#endregion
		#region Public Methods
		public void Add() {
			ModelTable.AddRows(1, ApiErrorHandler.Instance);
		}
		public void Add(int position) {
			// Passes Count as the bound so that the check differs from the one in RemoveAt, which
			// passes Count - 1.
			ApiValueChecker.CheckIndex(position, Count);
			ModelTable.InsertRows(position, 1, ApiErrorHandler.Instance);
		}
		public void RemoveAt(int index) {
			ApiValueChecker.CheckIndex(index, Count - 1);
			ModelTable.RemoveRows(index, 1, ApiErrorHandler.Instance);
		}
		#endregion
	}
}
