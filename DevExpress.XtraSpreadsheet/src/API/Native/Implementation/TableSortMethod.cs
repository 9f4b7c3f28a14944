/*
 * Explicit values fix PinYin at 0 and Stroke at 1.
 */
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
    public enum TableSortMethod {
        PinYin = 0,
        Stroke = 1
    }
}
