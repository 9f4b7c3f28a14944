/*
 * GetRange turns a selection into one CellRange. The four edge methods then read row and column
 * indexes from a range. MaxRowCount depends only on the worksheet it is given.
 */
namespace DevExpress.XtraSpreadsheet.Commands {
    public interface IInsertRemoveCellsCommandProcessor {
        DevExpress.XtraSpreadsheet.Model.CellRange GetRange(DevExpress.XtraSpreadsheet.Model.CellRangeBase selection);
        int TopRowIndex(DevExpress.XtraSpreadsheet.Model.CellRange range);
        int BottomRowIndex(DevExpress.XtraSpreadsheet.Model.CellRange range);
        int LeftColumnIndex(DevExpress.XtraSpreadsheet.Model.CellRange range);
        int RightColumnIndex(DevExpress.XtraSpreadsheet.Model.CellRange range);
        int MaxRowCount(DevExpress.XtraSpreadsheet.Model.Worksheet sheet);
    }
}
