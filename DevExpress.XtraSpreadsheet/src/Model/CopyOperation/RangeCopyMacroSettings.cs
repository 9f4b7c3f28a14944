/*
 * Two small helpers for range copy settings. One holds a source workbook file path given at
 * construction, and the other is an error handler that refuses to handle any error.
 */
using System;
using DevExpress.Office.Localization;
using DevExpress.XtraSpreadsheet.Import.OpenXml;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	public class ExternalDocumentFilePathOwner : ISourceWorkbookFilePathOwner {
		public ExternalDocumentFilePathOwner(string path) {
			SourceWorkbookFilePath = path;
		}
		#region ISourceWorkbookFilePathOwner Members
		public string SourceWorkbookFilePath {
			get;
			set;
		}
		#endregion
	}
	public class NonSettedErrorHandler : IErrorHandler {
		#region IErrorHandler Members
		public ErrorHandlingResult HandleError(IModelErrorInfo errorInfo) {
			// Abort is reached only if the call above returns instead of throwing.
			DevExpress.Office.Utils.Exceptions.ThrowInvalidOperationException("Invalid Operation Exception.");
			return ErrorHandlingResult.Abort;
		}
		#endregion
	}
}
