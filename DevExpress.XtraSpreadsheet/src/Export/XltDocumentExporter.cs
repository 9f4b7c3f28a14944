/*
 * Supplies options and an exporter for .xlt template workbooks in the binary format. The options
 * inherit the password and clipboard handling of the Xls options and change only the reported
 * format to Xlt. SaveDocument casts its arguments and delegates to the model's internal API for
 * Xlt content.
 */
using DevExpress.Office;
using DevExpress.Office.Export;
using DevExpress.Office.Internal;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Export.OpenXml;
using DevExpress.XtraSpreadsheet.Export.Xls;
using DevExpress.XtraSpreadsheet.Import;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using System.Data;
using System.IO;
namespace DevExpress.XtraSpreadsheet.Export {
	#region XltDocumentExporterOptions
	public class XltDocumentExporterOptions : XlsDocumentExporterOptions {
		protected internal override DocumentFormat Format { get { return DocumentFormat.Xlt; } }
	}
	#endregion
	#region XltDocumentExporter
	public class XltDocumentExporter : IExporter<DocumentFormat, bool> {
		public FileDialogFilter Filter { get { return filter; } }
		public DocumentFormat Format { get { return DocumentFormat.Xlt; } }
		public IExporterOptions SetupSaving() {
			return new XltDocumentExporterOptions();
		}
		/// <summary>
		/// Throws InvalidCastException if the model or options have the wrong type. Otherwise the
		/// result is true.
		/// </summary>
		public bool SaveDocument(IDocumentModel documentModel, Stream stream, IExporterOptions options) {
			DocumentModel dm = (DocumentModel)documentModel;
			dm.InternalAPI.SaveDocumentXltContent(stream, (XltDocumentExporterOptions)options);
			return true;
		}
		internal static readonly FileDialogFilter filter = new FileDialogFilter(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FileFilterDescription_XltFiles), "xlt");
	}
	#endregion
}
