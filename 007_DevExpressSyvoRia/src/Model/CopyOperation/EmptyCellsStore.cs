using DevExpress.SyvoRia.Model.CopyOperation;
namespace DevExpress.SyvoRia.Model.CopyOperation {
    #region EmptyCellsStore
    /// <summary>
    /// A store that does nothing, used when removed cells need no tracking.
    /// </summary>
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
