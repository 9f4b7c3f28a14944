/*
 * Adds to the base helper arguments a target worksheet name, a target workbook and the owner of an
 * external file path.
 */
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	public class ExternalReferencesHelperArgsForCut : ExternalReferencesHelperArgs {
		public string TargetWorksheetName { get; set; }
		public DocumentModel WorkbookTarget { get; set; }
		public ITargetWorkbookFilePathOwner ExternalDocumentFilePathOwner { get; set; }
	}
}
