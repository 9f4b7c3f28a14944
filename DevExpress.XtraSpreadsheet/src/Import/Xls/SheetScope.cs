/*
 * Holds a first and last sheet index, both -1 until assigned.
 */
namespace DevExpress.XtraSpreadsheet.Import.Xls {
	public class SheetScope {
		public SheetScope() {
			FirstSheetIndex = -1;
			LastSheetIndex = -1;
		}
		public int FirstSheetIndex { get; set; }
		public int LastSheetIndex { get; set; }
	}
}
