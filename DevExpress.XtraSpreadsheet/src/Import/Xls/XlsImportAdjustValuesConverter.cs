/*
 * Declares an internal class with no members in the XLS import namespace.
 */
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.History;
using DevExpress.Office.Utils;
namespace DevExpress.XtraSpreadsheet.Import.Xls {
	internal class XlsImportAdjustValuesConverter  {
	}
}
