/*
 * Lets a comparer over public API CellValue objects order model VariantValue values. Both values
 * are wrapped in CellValue instances bound to the workbook data context, and the wrapped
 * comparer's result is returned unchanged.
 */
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	public class ApiCellValueComparer : System.Collections.Generic.IComparer<VariantValue> {
		readonly WorkbookDataContext dataContext;
		readonly System.Collections.Generic.IComparer<DevExpress.Spreadsheet.CellValue> comparer;
		public ApiCellValueComparer(WorkbookDataContext dataContext, System.Collections.Generic.IComparer<DevExpress.Spreadsheet.CellValue> comparer) {
			Guard.ArgumentNotNull(dataContext, "dataContext");
			Guard.ArgumentNotNull(comparer, "comparer");
			this.dataContext = dataContext;
			this.comparer = comparer;
		}
		/// <summary>
		/// New wrappers are built on every call, and both use the same data context.
		/// </summary>
		public int Compare(VariantValue x, VariantValue y) {
			DevExpress.Spreadsheet.CellValue xCellValue = new DevExpress.Spreadsheet.CellValue(x, this.dataContext);
			DevExpress.Spreadsheet.CellValue yCellValue = new DevExpress.Spreadsheet.CellValue(y, this.dataContext);
			return this.comparer.Compare(xCellValue, yCellValue);
		}
	}
}
