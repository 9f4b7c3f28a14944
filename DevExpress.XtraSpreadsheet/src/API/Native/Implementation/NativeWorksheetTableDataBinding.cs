/*
 * Adds access to the public table object for a binding tied to a worksheet table. GetTable reads
 * the model table through ModelBoundedRange, which throws once the binding is invalidated. It
 * returns the worksheet's native table that wraps that same model instance, or null when there is
 * no table or no match.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Localization;
using DataSourceRangeBoundTable = DevExpress.XtraSpreadsheet.Model.DataSourceRangeBoundTable;
using Table = DevExpress.XtraSpreadsheet.Model.Table;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	class NativeWorksheetTableDataBinding : NativeWorksheetDataBinding, WorksheetTableDataBinding {
		public NativeWorksheetTableDataBinding(NativeWorksheet nativeWorksheet, IBoundedRange modelBoundedRange)
			: base(nativeWorksheet, modelBoundedRange) {
		}
		public Table Table { get { return GetTable(); } }
		Table GetTable() {
			DevExpress.XtraSpreadsheet.Model.Table modelTable = ModelBoundedRange.Table;
			if(modelTable == null)
				return null;
			NativeTableCollection nativeTables = (NativeWorksheet.Tables as NativeTableCollection);
			for(int i = 0; i < nativeTables.Count; i++) {
				NativeTable nativeTable = nativeTables.InnerList[i];
				if(object.ReferenceEquals(nativeTable.ModelTable, modelTable))
					return nativeTable;
			}
			return null;
		}
	}
}
