/*
 * Internal enum of display-blanks-as choices with explicit, fixed numeric values.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Export.Xls {
	#region XlsExportDisplayBlankAs
	enum XlsExportDisplayBlankAs {
		None = 0,
		Gap = 103,
		Span = 105
	}
	#endregion
}
