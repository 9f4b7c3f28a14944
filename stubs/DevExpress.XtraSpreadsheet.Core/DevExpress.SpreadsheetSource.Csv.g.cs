// Stand-in for namespace DevExpress.SpreadsheetSource.Csv (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.SpreadsheetSource.Csv {
	public partial class CsvStreamReader {
		public CsvStreamReader() { }
		public virtual int Peek() { return default; }
		public virtual int Read() { return default; }
	}
	public partial class TextDocumentImporterOptionsBase {
		public TextDocumentImporterOptionsBase() { }
		public virtual char ActualDelimiter { get; set; }
		public virtual System.Globalization.CultureInfo Culture { get; set; }
		public virtual bool DisallowDelimiterWithinFields { get; set; }
		public virtual int MaxRowCountToAutoDetectDelimiter { get; set; }
		public virtual dynamic NewlineType { get; set; }
		public virtual char TextQualifier { get; set; }
	}
}
