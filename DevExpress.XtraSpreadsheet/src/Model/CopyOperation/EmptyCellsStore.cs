/*
 * Implements ICellsStore with empty Begin and End methods, so any row passed in is left unchanged
 * and nothing is recorded.
 */
using DevExpress.XtraSpreadsheet.Model.CopyOperation;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
    #region EmptyCellsStore
    public class EmptyCellsStore : ICellsStore {
        #region ICellsStore Members
        public void Begin(Row row) {
        }
        public void End(CellRange range) {
        }
        #endregion
    }
    #endregion
}
