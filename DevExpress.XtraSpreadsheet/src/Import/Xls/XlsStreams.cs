/*
 * Holds fixed stream and storage names as shared static strings for the Xls import code.
 */
namespace DevExpress.XtraSpreadsheet.Import.Xls {
	public static class XlsStreams {
		public static readonly string WorkbookStreamName = "Workbook";
		public static readonly string BookStreamName = "Book";
		public static readonly string XmlStreamName = "XML";
		/// <summary>
		/// Unlike the other names, this one ends with a backslash.
		/// </summary>
		public static readonly string VbaProjectRootStorageName = "_VBA_PROJECT_CUR\\";
		public static readonly string SummaryStreamName = "\x0005SummaryInformation";
		public static readonly string DocSummaryStreamName = "\x0005DocumentSummaryInformation";
		public static readonly string CustomXMlStreamName = "MsoDataStore";
		public static readonly string ControlStreamName = "Ctls";
	}
}
