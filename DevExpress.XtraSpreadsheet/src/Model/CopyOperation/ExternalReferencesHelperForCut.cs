/*
 * Specializes the external reference helper. The file path is read from the path owner in the
 * arguments on each access. New external sheet definitions take their names from the current
 * worksheet of the source lookup context. Copying a sheet definition to the target throws
 * InvalidOperationException.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	public class ExternalReferencesHelperForCut : ExternalReferencesHelper {
		ExternalReferencesHelperArgsForCut args;
		public ExternalReferencesHelperForCut(ExternalReferencesHelperArgsForCut args) : base(args) {
			this.args = args;
		}
		protected override string ExternalDocumentFilePath { get { return this.args.ExternalDocumentFilePathOwner.ExternalDocumentFilePath; } }
		protected override int CopySheetDefinitionToTarget(SheetDefinition sourceSheetDefinition) {
			throw new InvalidOperationException();
		}
		protected override string GetSheetNameStartForNewExternalSheetDefinition(SheetDefinition sourceSheetDefinition) {
			var sheetNameStart = this.ContextWhereGetSourceSheetDefinition.CurrentWorksheet.Name;
			return sheetNameStart;
		}
		protected override string GetSheetNameEndForNewExternalSheetDefinition(SheetDefinition sourceSheetDefinition) {
			// A reference without an end sheet gets an empty end name; otherwise the end also
			// becomes the current worksheet name, so any span of sheets collapses to that one
			// sheet.
			if(string.IsNullOrEmpty(sourceSheetDefinition.SheetNameEnd))
				return string.Empty;
			var sheetNameStart = this.ContextWhereGetSourceSheetDefinition.CurrentWorksheet.Name;
			return sheetNameStart;
		}
	}
}
