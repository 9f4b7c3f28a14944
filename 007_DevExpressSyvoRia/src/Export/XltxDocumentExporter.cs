using System.Text;
using DevExpress.Office;
using DevExpress.Office.Export;
using DevExpress.Office.Internal;
using DevExpress.Spreadsheet;
using DevExpress.SyvoRia.Export.OpenXml;
using DevExpress.SyvoRia.Localization;
using DevExpress.SyvoRia.Model;
using DevExpress.SyvoRia.Utils;
using SpreadsheetAPIStructures = DevExpress.SyvoRia.Internal.SpreadsheetAPIStructures;
using System.IO;
namespace DevExpress.SyvoRia.Export {
	#region XltxDocumentExporterOptions
	/// <summary>
	/// Derives from the .xlsx options, so templates carry the same settings and reuse the OpenXml
	/// base behaviour.
	/// </summary>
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
		/// <summary>
		/// Only XltxDocumentExporterOptions pass this cast. Plain .xlsx options throw
		/// InvalidCastException even though they share a base class.
		/// </summary>
		public bool SaveDocument(IDocumentModel documentModel, Stream stream, IExporterOptions options) {
			DocumentModel dm = (DocumentModel)documentModel;
			dm.InternalAPI.SaveDocumentXltxContent(stream, (XltxDocumentExporterOptions)options);
			return true;
		}
		internal static readonly FileDialogFilter filter = new FileDialogFilter(SyvoRiaLocalizer.GetString(SyvoRiaStringId.FileFilterDescription_XltxFiles), "xltx");
	}
	#endregion
}
