/*
 * Declares an internal converter class that has no members.
 */
using DevExpress.Office.Drawing;
using DevExpress.Office.Utils;
namespace DevExpress.XtraSpreadsheet.Export.Xls {
	#region XlsExportAdjustValuesConverter
	internal class XlsExportAdjustValuesConverter {
	}
	#endregion
}
