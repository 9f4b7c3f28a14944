/*
 * Provides the options and the exporter for saving a document model in the binary .xls format.
 * XlsDocumentExporterOptions adds a password and an internal ClipboardMode flag to the shared
 * document options and keeps both in step through ResetCore and CopyFrom. XlsDocumentExporter
 * creates these options in SetupSaving and passes them with the stream to the model's internal API
 * in SaveDocument.
 */
using System;
using System.ComponentModel;
using System.Data;
using DevExpress.Office;
using DevExpress.Office.Export;
using DevExpress.Office.Internal;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Import.Xls;
using DevExpress.XtraSpreadsheet.Import;
using DevExpress.XtraSpreadsheet.Export.Xls;
using DevExpress.XtraSpreadsheet.Export.OpenXml;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Internal;
namespace DevExpress.XtraSpreadsheet.Export {
	#region XlsDocumentExporterOptions
	public class XlsDocumentExporterOptions : DocumentExporterOptions {
		#region Fields
		string password = String.Empty;
		#endregion
		#region Properties
		protected internal override DocumentFormat Format { get { return DocumentFormat.Xls; } }
		[Description("Gets or sets a password used to save a password encrypted binary .xls file. Use the DocumentSettings.Encryption property instead.")]
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string Password {
			get { return password; }
			// Null is stored as an empty string. OnChanged fires only when the value really
			// differs and receives both the old and the new password.
			set {
				if (value == null)
					value = String.Empty;
				if (this.password != value) {
					string oldPassword = password;
					this.password = value;
					OnChanged("Password", oldPassword, password);
				}
			}
		}
		protected internal bool ClipboardMode { get; set; }
		#endregion
		/// <summary>
		/// The base reset runs first, then the two extra settings are cleared. Setting Password
		/// here raises a change only if it was not already empty.
		/// </summary>
		protected internal override void ResetCore() {
			base.ResetCore();
			Password = String.Empty;
			ClipboardMode = false;
		}
		public override void CopyFrom(IExporterOptions value) {
			base.CopyFrom(value);
			// Base settings are always copied, but the password and clipboard flag only when the
			// source is Xls options or a subclass such as the Xlt options. Otherwise those two
			// keep their current values.
			XlsDocumentExporterOptions optionsSource = value as XlsDocumentExporterOptions;
			if (optionsSource != null) {
				Password = optionsSource.Password;
				ClipboardMode = optionsSource.ClipboardMode;
			}
		}
	}
	#endregion
	#region XlsDocumentExporter
	public class XlsDocumentExporter : IExporter<DocumentFormat, bool> {
		internal static readonly FileDialogFilter filter =
			new FileDialogFilter(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FileFilterDescription_DocFiles), "xls");
		public FileDialogFilter Filter { get { return filter; } }
		public DocumentFormat Format { get { return DocumentFormat.Xls; } }
		public IExporterOptions SetupSaving() {
			return new XlsDocumentExporterOptions();
		}
		public bool SaveDocument(IDocumentModel documentModel, System.IO.Stream stream, IExporterOptions options) {
			DocumentModel dm = (DocumentModel)documentModel;
			dm.InternalAPI.SaveDocumentXlsContent(stream, (XlsDocumentExporterOptions)options);
			return true;
		}
	}
	#endregion
}
