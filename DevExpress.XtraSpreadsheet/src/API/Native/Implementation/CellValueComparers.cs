/*
 * Supplies a pair of cell value comparers, one for ascending and one for descending order, built
 * once in the constructor from the workbook model and returned unchanged by the two read-only
 * properties.
 */
using System.Collections.Generic;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	public class CellValueComparers : IComparers {
		readonly DocumentModel documentModel;
		readonly IComparer<CellValue> ascending;
		readonly IComparer<CellValue> descending;
		public CellValueComparers(DocumentModel documentModel) {
			Guard.ArgumentNotNull(documentModel, "documentModel");
			this.documentModel = documentModel;
			// Both comparers resolve shared strings through the workbook's shared string table.
			ascending = new NativeCellValueComparer(new SortVariantValueComparer(documentModel.SharedStringTable));
			// The descending order comes from its own variant comparer rather than from inverting
			// the ascending comparer's result.
			descending = new NativeCellValueComparer(new DescendingSortVariantValueComparer(documentModel.SharedStringTable));
		}
		public IComparer<CellValue> Ascending { get { return ascending; } }
		public IComparer<CellValue> Descending { get { return descending; } }
	}
}
