namespace DevExpress.SyvoRia.Commands {
    /// <summary>
    /// Each range edge is asked of the processor rather than read straight from the range, so every
    /// implementation decides which edges it reports.
    /// </summary>
    public interface IInsertRemoveCellsCommandProcessor {
        DevExpress.SyvoRia.Model.CellRange GetRange(DevExpress.SyvoRia.Model.CellRangeBase selection);
        int TopRowIndex(DevExpress.SyvoRia.Model.CellRange range);
        int BottomRowIndex(DevExpress.SyvoRia.Model.CellRange range);
        int LeftColumnIndex(DevExpress.SyvoRia.Model.CellRange range);
        int RightColumnIndex(DevExpress.SyvoRia.Model.CellRange range);
        /// <summary>
        /// The row limit is taken per worksheet, not as a fixed constant.
        /// </summary>
        int MaxRowCount(DevExpress.SyvoRia.Model.Worksheet sheet);
    }
}
