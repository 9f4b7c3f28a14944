/*
 * Base for model commands that report validation problems to a caller-supplied error handler and
 * let it decide whether to stop.
 */
using DevExpress.Office.History;
using DevExpress.Office.Utils;
using IDocumentModelPart = DevExpress.Office.IDocumentModelPart;
namespace DevExpress.XtraSpreadsheet.Model
{
	public abstract class ErrorHandledWorksheetCommand : SpreadsheetModelCommand
	{
		readonly IErrorHandler errorHandler;
		protected ErrorHandledWorksheetCommand(IDocumentModelPart documentModelPart, IErrorHandler errorHandler)
			: base(documentModelPart)
		{
			this.errorHandler = errorHandler;
		}
		protected IErrorHandler ErrorHandler { get { return errorHandler; } }
		/// <summary>
		/// Returns false only for a non-null error the handler answers with Abort. A null error
		/// always means continue.
		/// </summary>
		protected bool HandleError(IModelErrorInfo error)
		{
			if (error != null && errorHandler.HandleError(error) == ErrorHandlingResult.Abort)
				return false;
			return true;
		}
	}
}
