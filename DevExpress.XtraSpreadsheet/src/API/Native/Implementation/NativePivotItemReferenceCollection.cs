/*
 * Plain list of pivot item references that also implements the API collection interface.
 */
using System.Collections.Generic;
using DevExpress.Spreadsheet;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	class NativePivotItemReferenceCollection : List<PivotItemReference>, PivotItemReferenceCollection {
		public NativePivotItemReferenceCollection()
			: base() {
		}
	}
}
