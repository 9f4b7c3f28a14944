/*
 * Defines importers and options for macro-enabled workbooks and templates. Each importer exposes a
 * localized file dialog filter, reports its format and creates matching options in SetupLoading.
 * LoadDocument casts the model and options to their concrete types and hands the stream to the
 * document's internal API. The template options derive from the workbook options and differ only
 * in the format they report.
 */
using System.Text;
using System.IO;
using DevExpress.XtraSpreadsheet.Import;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Import.Xls;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Spreadsheet;
using DevExpress.Office.Export;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.Office.Internal;
using IDocumentModel = DevExpress.Office.IDocumentModel;

namespace DevExpress.XtraSpreadsheet.Import {
	#region XlsmDocumentImporterOptions
	public class XlsmDocumentImporterOptions : OpenXmlDocumentImporterOptions {
		protected internal override DevExpress.Spreadsheet.DocumentFormat Format { get { return DevExpress.Spreadsheet.DocumentFormat.Xlsm; } }
	}
	#endregion

	#region XlsmDocumentImporter
	public class XlsmDocumentImporter : IImporter<DevExpress.Spreadsheet.DocumentFormat, bool> {
		#region IDocumentImporter Members
		public FileDialogFilter Filter { get { return XlsmDocumentImporter.filter; } }
		public DevExpress.Spreadsheet.DocumentFormat Format { get { return DevExpress.Spreadsheet.DocumentFormat.Xlsm; } }
		public IImporterOptions SetupLoading() {
			return new XlsmDocumentImporterOptions();
		}
		/// <summary>
		/// The three-argument overload forwards with leaveOpen set to true.
		/// </summary>
		public bool LoadDocument(IDocumentModel documentModel, Stream stream, IImporterOptions options) {
			return LoadDocument(documentModel, stream, options, true);
		}
		public bool LoadDocument(IDocumentModel documentModel, Stream stream, IImporterOptions options, bool leaveOpen) {
			DocumentModel docModel = (DocumentModel)documentModel;
			// The options must be XlsmDocumentImporterOptions or a subclass, because the cast
			// throws for any other type. Success is reported as true whenever the load call
			// returns without throwing.
			docModel.InternalAPI.LoadDocumentXlsmContent(stream, (XlsmDocumentImporterOptions)options);
			return true;
		}
		/// <summary>
		/// The description text comes from the localizer once, when the static field is
		/// initialized.
		/// </summary>
		internal static readonly FileDialogFilter filter = new FileDialogFilter(
			XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FileFilterDescription_XlsmFiles), "xlsm");
		#endregion
	}
	#endregion

	#region XltmDocumentImporterOptions
	/// <summary>
	/// Inherits all workbook import options and overrides only the reported format.
	/// </summary>
	public class XltmDocumentImporterOptions : XlsmDocumentImporterOptions {
		protected internal override DevExpress.Spreadsheet.DocumentFormat Format { get { return DevExpress.Spreadsheet.DocumentFormat.Xltm; } }
	}
	#endregion

	#region XltmDocumentImporter
	public class XltmDocumentImporter : IImporter<DevExpress.Spreadsheet.DocumentFormat, bool> {
		#region IDocumentImporter Members
		public FileDialogFilter Filter { get { return XltmDocumentImporter.filter; } }
		public DevExpress.Spreadsheet.DocumentFormat Format { get { return DevExpress.Spreadsheet.DocumentFormat.Xltm; } }
		public IImporterOptions SetupLoading() {
			return new XltmDocumentImporterOptions();
		}
		public bool LoadDocument(IDocumentModel documentModel, Stream stream, IImporterOptions options) {
			return LoadDocument(documentModel, stream, options, true);
		}
		public bool LoadDocument(IDocumentModel documentModel, Stream stream, IImporterOptions options, bool leaveOpen) {
			DocumentModel docModel = (DocumentModel)documentModel;
			// Same flow as the workbook importer, but routed to the template loader with template
			// options.
			docModel.InternalAPI.LoadDocumentXltmContent(stream, (XltmDocumentImporterOptions)options);
			return true;
		}
		internal static readonly FileDialogFilter filter = new FileDialogFilter(
			XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FileFilterDescription_XltmFiles), "xltm");
		#endregion
	}
	#endregion
}
