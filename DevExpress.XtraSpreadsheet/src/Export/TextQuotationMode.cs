/*
 * Names three text quotation modes: automatic, always quote or never quote.
 */
namespace DevExpress.XtraSpreadsheet.Export {
	public enum TextQuotationMode { Auto, Always, Never }
}
