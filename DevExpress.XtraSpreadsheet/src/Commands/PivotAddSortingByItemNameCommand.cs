/*
 * Sorts a pivot field by its item names by setting the field's sort direction and clearing the
 * references of its sort area, which leaves the sort type as the field's only ordering rule.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.Data;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Services.Implementation;
using PivotField = DevExpress.XtraSpreadsheet.Model.PivotField;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region PivotAddSortingByItemNameCommand
	public class PivotAddSortingByItemNameCommand : PivotSortingCommandBase {
		public PivotAddSortingByItemNameCommand(PivotTable pivotTable, int fieldIndex, PivotTableSortTypeField sortType, IErrorHandler errorHandler)
			: base(pivotTable, fieldIndex, sortType, errorHandler) {
		}
		/// <summary>
		/// Maps the flag to a sort type: true gives Descending and false gives Ascending.
		/// </summary>
		public PivotAddSortingByItemNameCommand(PivotTable pivotTable, int fieldIndex, bool descending, IErrorHandler errorHandler)
			: this(pivotTable, fieldIndex, descending ? PivotTableSortTypeField.Descending : PivotTableSortTypeField.Ascending, errorHandler) {
		}
		protected internal override void ExecuteCore() {
			PivotField field = PivotTable.Fields[FieldIndex];
			field.SortType = SortType;
			// Clearing the references removes any range the field was sorted by, so only the
			// item-name order set above applies.
			field.SortArea.References.Clear();
		}
	}
	#endregion
}
