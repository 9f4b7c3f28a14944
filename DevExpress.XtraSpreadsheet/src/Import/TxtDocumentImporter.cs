/*
 * Imports plain text documents through the CSV importer's loading logic. Only the file dialog
 * filter (shared with the text exporter), the reported Text format and the options object differ,
 * and a fresh TxtDocumentImporterOptions is returned for each loading setup.
 */
using DevExpress.XtraSpreadsheet.Import;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Export;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Spreadsheet;
using DevExpress.Office.Export;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.Office.Internal;

namespace DevExpress.XtraSpreadsheet.Import {
	#region TxtDocumentImporter
	public class TxtDocumentImporter : CsvDocumentImporter {
		#region IDocumentImporter Members
		public override FileDialogFilter Filter { get { return TxtDocumentExporter.txtfilter; } }
		public override DevExpress.Spreadsheet.DocumentFormat Format { get { return DevExpress.Spreadsheet.DocumentFormat.Text; } }
		public override IImporterOptions SetupLoading() {
			return new TxtDocumentImporterOptions();
		}
		#endregion
	}
	#endregion
}
