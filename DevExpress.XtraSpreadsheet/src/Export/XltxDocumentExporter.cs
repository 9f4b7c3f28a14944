/*
 * Supplies options and an exporter for .xltx OpenXML template workbooks. The options derive from
 * the OpenXml options and differ only by reporting the Xltx format. SaveDocument casts the model
 * and options to their concrete types, hands the stream to the model's internal API for Xltx
 * content, and returns true once that call returns.
 */
using System.Text;
using DevExpress.Office;
using DevExpress.Office.Export;
using DevExpress.Office.Internal;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Export.OpenXml;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;
using SpreadsheetAPIStructures = DevExpress.XtraSpreadsheet.Internal.SpreadsheetAPIStructures;
using System.IO;
namespace DevExpress.XtraSpreadsheet.Export {
	#region XltxDocumentExporterOptions
	public class XltxDocumentExporterOptions : OpenXmlDocumentExporterOptions {
		protected internal override DocumentFormat Format { get { return DocumentFormat.Xltx; } }
	}
	#endregion
	#region XltxDocumentExporter
	public class XltxDocumentExporter : IExporter<DocumentFormat, bool> {
		public FileDialogFilter Filter { get { return filter; } }
		public DocumentFormat Format { get { return DocumentFormat.Xltx; } }
		public IExporterOptions SetupSaving() {
			return new XltxDocumentExporterOptions();
		}
		public bool SaveDocument(IDocumentModel documentModel, Stream stream, IExporterOptions options) {
			DocumentModel dm = (DocumentModel)documentModel;
			dm.InternalAPI.SaveDocumentXltxContent(stream, (XltxDocumentExporterOptions)options);
			return true;
		}
		/// <summary>
		/// Created at type load with the localized template description and the xltx extension.
		/// </summary>
		internal static readonly FileDialogFilter filter = new FileDialogFilter(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FileFilterDescription_XltxFiles), "xltx");
	}
	#endregion
}
