/*
 * Exposes a table's auto filter through the public API. Apply turns the filter on through the
 * owning table and does nothing when the filter is already enabled.
 */
using System;
using ModelTableAutoFilter = DevExpress.XtraSpreadsheet.Model.TableAutoFilter;
using SheetAutoFilter = DevExpress.Spreadsheet.SheetAutoFilter;
using DevExpress.XtraSpreadsheet.Model;
using TableAutoFilter = DevExpress.Spreadsheet.TableAutoFilter;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeTableAutoFilter
	internal class NativeTableAutoFilter : NativeAutoFilterBase, TableAutoFilter {
		/// <summary>
		/// The corner is recorded at construction. Apply finds the table by the current filter
		/// range instead.
		/// </summary>
		readonly DevExpress.XtraSpreadsheet.Model.CellPosition tableBottomRight;
		public NativeTableAutoFilter(ModelTableAutoFilter modelAutoFilter, NativeWorksheet nativeWorksheet) : base(modelAutoFilter, nativeWorksheet) {
			tableBottomRight = modelAutoFilter.Range.BottomRight;
		}
		#region TableAutoFilter Members
		public void Apply() {
			CheckValid();
			if (Enabled)
				return;
			// The table is found by the bottom-right corner of the filter's current range.
			// ChangeHeaders then receives the API error handler, so any failure is reported
			// through it.
			DevExpress.XtraSpreadsheet.Model.Table table = ModelAutoFilter.Sheet.Tables.TryGetItem(ModelAutoFilter.Range.BottomRight);
			table.ChangeHeaders(true, true, true, ApiErrorHandler.Instance);
		}
		#endregion
	}
	#endregion
}
