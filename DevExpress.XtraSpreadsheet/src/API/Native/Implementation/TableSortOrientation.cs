/*
 * No explicit values, so SortColumns is 0 and SortRows is 1 by order.
 */
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
    public enum TableSortOrientation {
        SortColumns,
        SortRows
    }
}
