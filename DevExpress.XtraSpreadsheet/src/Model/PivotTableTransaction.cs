/*
 * Implements IPivotTableTransaction on top of the document history, reporting errors through a
 * handler the caller supplies. Commit adds a PivotTableStateHistoryItem only when the start state
 * is not None, so unchanged tables leave no history entry. Rollback first rolls back any active
 * history transaction, then asks the table's calculation info to refresh from the start state.
 */
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model.History;

namespace DevExpress.XtraSpreadsheet.Model {
	public class PivotTableTransaction : IPivotTableTransaction {
		readonly IErrorHandler errorHandler;
		readonly PivotTable pivotTable;
		readonly PivotFieldItemsVisibility fieldItemsVisibility;
		public PivotTableTransaction(PivotTable pivotTable, IErrorHandler errorHandler) {
			Guard.ArgumentNotNull(pivotTable, "pivotTable");
			// Both arguments are required; a null pivot table or error handler stops construction.
			Guard.ArgumentNotNull(errorHandler, "errorHandler");
			this.pivotTable = pivotTable;
			this.errorHandler = errorHandler;
			this.fieldItemsVisibility = new PivotFieldItemsVisibility(pivotTable);
		}
		#region IPivotTableTransaction members
		public IErrorHandler ErrorHandler { get { return errorHandler; } }
		public PivotFieldItemsVisibility FieldItemsVisibility { get { return fieldItemsVisibility; } }
		public PivotTable PivotTable { get { return pivotTable; } }
		public bool SuppressRefreshDataOnWorksheetValidation { get; set; }
		public void Init() {
		}
		public void Commit(PivotTableOutOfDateState startState) {
			if (startState != PivotTableOutOfDateState.None) {
				PivotTableStateHistoryItem historyItem = new PivotTableStateHistoryItem(this.PivotTable, startState);
				this.pivotTable.DocumentModel.History.Add(historyItem);
			}
		}
		public void Rollback(PivotTableOutOfDateState startState) {
			DevExpress.Office.History.DocumentHistory history = this.pivotTable.DocumentModel.History;
			if (history.Transaction != null)
				history.Transaction.Rollback();
			// Clears the RefreshData flag from the start state, so the refresh acts on the
			// remaining flags only.
			bool removeCache = this.pivotTable.CalculationInfo.RefreshPivotTableOnHistory(startState & ~PivotTableOutOfDateState.RefreshData);
		}
		#endregion
	}
}
