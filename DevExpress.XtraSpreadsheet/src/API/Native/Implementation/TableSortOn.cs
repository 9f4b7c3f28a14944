/*
 * Four sort targets with explicit codes from 0 to 3, values last.
 */
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
    public enum TableSortOn {
        SortOnCellColor = 0,
        SortOnFontColor = 1,
        SortOnIcon = 2,
        SortOnValues = 3
    }
}
