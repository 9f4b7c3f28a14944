/*
 * Four custom document property value types: text, number, date-time and Boolean.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	public enum CustomDocumentPropertyType { Text, Number, DateTime, Boolean }
}
