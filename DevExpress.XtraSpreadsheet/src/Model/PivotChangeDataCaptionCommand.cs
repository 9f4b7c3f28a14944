/*
 * Changes a pivot table's data caption as an undoable step. Validate rejects a null or empty
 * caption unless the error handler accepts it. ExecuteCore records the old and new captions in the
 * document history before applying the new one.
 */
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Model.History;

namespace DevExpress.XtraSpreadsheet.Model {
	public class PivotChangeDataCaptionCommand : PivotTableTransactedCommand {
		readonly string dataCaption;
		public PivotChangeDataCaptionCommand(IErrorHandler errorHandler, PivotTable table, string dataCaption)
			: base(table, errorHandler) {
			this.dataCaption = dataCaption;
		}

		protected internal override bool Validate() {
			if (string.IsNullOrEmpty(dataCaption) && !HandleError(new ModelErrorInfo(ModelErrorType.PivotTableEmptyDataCaption)))
				return false;
			return true;
		}

		protected internal override void ExecuteCore() {
			// The history item holds the current caption, so undo can pass it back to
			// SetDataCaptionCore.
			ActionStringHistoryItem item = new ActionStringHistoryItem(DocumentModel, this.PivotTable.DataCaption, dataCaption, this.PivotTable.SetDataCaptionCore);
			DocumentModel.History.Add(item);
			item.Execute();
		}
	}
}
