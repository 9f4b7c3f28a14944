/*
 * Implements IPivotTableTransaction without recording history: Commit and Rollback do nothing, and
 * errors go to an AssertingErrorHandler created here. It still creates a per-table item visibility
 * holder, which the field item enumerators read.
 */
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public class PivotTableHistoryTransaction : IPivotTableTransaction {
		readonly IErrorHandler errorHandler;
		readonly PivotTable pivotTable;
		readonly PivotFieldItemsVisibility fieldItemsVisibility;
		public PivotTableHistoryTransaction(PivotTable pivotTable) {
			Guard.ArgumentNotNull(pivotTable, "pivotTable");
			this.pivotTable = pivotTable;
			this.errorHandler = new AssertingErrorHandler();
			this.fieldItemsVisibility = new PivotFieldItemsVisibility(pivotTable);
		}
		#region IPivotTableTransaction members
		public IErrorHandler ErrorHandler { get { return errorHandler; } }
		public PivotFieldItemsVisibility FieldItemsVisibility { get { return fieldItemsVisibility; } }
		public PivotTable PivotTable { get { return pivotTable; } }
		/// <summary>
		/// Always false; the setter ignores the value.
		/// </summary>
		public bool SuppressRefreshDataOnWorksheetValidation { get { return false; } set { } }
		public void Init() {
		}
		public void Commit(PivotTableOutOfDateState startState) {
		}
		public void Rollback(PivotTableOutOfDateState startState) {
		}
		#endregion
	}
}
