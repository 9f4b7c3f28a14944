/*
 * Sends cell creation in a target row to a buffer during a copy. Begin swaps the row's cell
 * collection for a reused composite that wraps the original. End swaps the original back and then
 * inserts the cells buffered in the target range, so Begin must be called before End.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
    #region NewCellsInTargetRowStore
    public class NewCellsInTargetRowStore : ICellsStore {
        Row targetRow;
        CompositeCellCollection composite;
        public NewCellsInTargetRowStore(bool isNormalHistory) {
            int spare = 64;
            var forNewItems = new Utils.ShiftableCollection<ICell>(spare);
            composite = new CompositeCellCollection(forNewItems, isNormalHistory);
        }

        #region ICellsStore Members
        public void Begin(Row row) {
            ShiftableCellCollection originalCollection = (row.Cells as ShiftableCellCollection);
            composite.Initialize(originalCollection);
            row.ReplaceCellCollection(composite);
            this.targetRow = row;
        }
        public void End(CellRange targetRange) {
            targetRow.ReplaceCellCollection(composite.OriginalCollection);
            composite.InsertCopiedCellsToTargetRow(targetRange);
            composite.ReleaseTemporaryCollection();
        }
        #endregion
    }
    #endregion
}
