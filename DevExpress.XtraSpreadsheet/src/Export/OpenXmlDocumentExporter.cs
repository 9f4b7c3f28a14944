/*
 * Pairs the options and the exporter for saving a document model as an .xlsx OpenXML workbook. The
 * options class only fixes the format to OpenXml. SaveDocument casts the model and options to
 * their concrete types, hands the stream to the model's internal API, and returns true once that
 * call returns.
 */
using System.Text;
using System.IO;
using DevExpress.Office;
using DevExpress.Office.Export;
using DevExpress.Office.Internal;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Export.OpenXml;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;
using SpreadsheetAPIStructures = DevExpress.XtraSpreadsheet.Internal.SpreadsheetAPIStructures;
namespace DevExpress.XtraSpreadsheet.Export {
	#region OpenXmlDocumentExporterOptions
	public class OpenXmlDocumentExporterOptions : DocumentExporterOptions {
		protected internal override DocumentFormat Format { get { return DocumentFormat.OpenXml; } }
	}
	#endregion
	#region OpenXmlDocumentExporter
	public class OpenXmlDocumentExporter : IExporter<DocumentFormat, bool> {
		public FileDialogFilter Filter { get { return filter; } }
		public DocumentFormat Format { get { return DocumentFormat.OpenXml; } }
		public IExporterOptions SetupSaving() {
			return new OpenXmlDocumentExporterOptions();
		}
		public bool SaveDocument(IDocumentModel documentModel, Stream stream, IExporterOptions options) {
			DocumentModel dm = (DocumentModel)documentModel;
			dm.InternalAPI.SaveDocumentOpenXmlContent(stream, (OpenXmlDocumentExporterOptions)options);
			return true;
		}
		/// <summary>
		/// Initialized at type load with the localized OpenXML description and the xlsx extension.
		/// </summary>
		internal static readonly FileDialogFilter filter = new FileDialogFilter(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FileFilterDescription_OpenXmlFiles), "xlsx");
	}
	#endregion
}
