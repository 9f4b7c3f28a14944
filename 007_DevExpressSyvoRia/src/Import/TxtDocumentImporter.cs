using DevExpress.SyvoRia.Import;
using DevExpress.SyvoRia.Commands;
using DevExpress.SyvoRia.Model;
using DevExpress.Office.History;
using DevExpress.SyvoRia.Export;
using DevExpress.Office.Utils;
using DevExpress.SyvoRia.Localization;
using DevExpress.Spreadsheet;
using DevExpress.Office.Export;
using DevExpress.SyvoRia.Internal;
using DevExpress.Office.Internal;

namespace DevExpress.SyvoRia.Import {
	#region TxtDocumentImporter
	/// <summary>
	/// Reuses the CSV import path and changes only the file filter, the reported format and the
	/// options type, so text files load with TxtDocumentImporterOptions.
	/// </summary>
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
