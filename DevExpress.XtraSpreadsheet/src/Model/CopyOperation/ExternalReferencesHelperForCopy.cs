/*
 * Adapts the external-reference helper to copying cells into another workbook. The argument object
 * supplies the target workbook, the target sheet name and the file path owner, and references that
 * turn external point at the source workbook's file path. Sheet definitions carried into the
 * target are checked against the target's sheets and then registered in the target context. New
 * external definitions keep the sheet names stored in the source definition.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
	public class ExternalReferencesHelperForCopy : ExternalReferencesHelper {
		ExternalReferencesHelperArgsForCopy arguments;
		public ExternalReferencesHelperForCopy(ExternalReferencesHelperArgsForCopy arguments) : base(arguments) {
			this.arguments = arguments;
		}
		protected override string ExternalDocumentFilePath { get { return arguments.ExternalDocumentFilePathOwner.SourceWorkbookFilePath; } }
		/// <summary>
		/// Registers a clone of the source sheet definition in the target context and returns its
		/// index. A reference to the source sheet itself is retargeted to the target sheet name.
		/// Any other local sheet must already exist by name in the target workbook, or the copy
		/// throws.
		/// </summary>
		protected override int CopySheetDefinitionToTarget(SheetDefinition sourceSheetDefinition) {
			// Edits go to the clone, which is then registered, so the source context's definition
			// is not touched.
			SheetDefinition shallowCopyOfSourceDefinition = sourceSheetDefinition.Clone();
			int foundIndex = int.MinValue;
			string sheetNameStart = shallowCopyOfSourceDefinition.SheetNameStart;
			string sheetNameEnd = shallowCopyOfSourceDefinition.SheetNameEnd;
			// A self reference also passes this test unless it is external, so the self check must
			// come first in the branches below.
			bool isOtherSheetDefinition = !string.IsNullOrEmpty(sheetNameStart) && !shallowCopyOfSourceDefinition.IsExternalReference;
			bool isSelfSheetDefinition = !string.IsNullOrEmpty(sheetNameStart) && string.Equals(sheetNameStart, this.SourceWorksheetName, StringComparison.OrdinalIgnoreCase);
			if(isSelfSheetDefinition)
				shallowCopyOfSourceDefinition.SheetNameStart = arguments.TargetWorksheetName;
			else if(isOtherSheetDefinition) {
				// For a range such as Sheet2:Sheet4, only the two end sheets must exist in the
				// target; sheets between them are not checked.
				if(this.arguments.WorkbookTarget.GetSheetByName(sheetNameStart) == null)
					throw new InvalidOperationException(string.Format("Add {0} empty sheet to Target workbook before copy this", sheetNameStart));
				if(!string.IsNullOrEmpty(sheetNameEnd) && this.arguments.WorkbookTarget.GetSheetByName(sheetNameEnd) == null)
					throw new InvalidOperationException(string.Format("Add {0} empty sheet to Target workbook before copy this", sheetNameEnd));
			}
			else  if(!string.IsNullOrEmpty(sheetNameStart) && shallowCopyOfSourceDefinition.ValidReference) {
				// Reached only by a valid external definition with a start name; one with an empty
				// start name, or an invalid one, is registered unchanged.
				throw new InvalidOperationException("CopySheetDefinitionToTarget");
			}
			// The returned index is the definition's position in the target context.
			foundIndex = this.ContextWhereRegisterNewSheetDefinition.RegisterSheetDefinition(shallowCopyOfSourceDefinition);
			return foundIndex;
		}
		/// <summary>
		/// Unlike a cut, the name stored in the definition is used as is.
		/// </summary>
		protected override string GetSheetNameStartForNewExternalSheetDefinition(SheetDefinition sourceSheetDefinition) {
			return sourceSheetDefinition.SheetNameStart;
		}
		protected override string GetSheetNameEndForNewExternalSheetDefinition(SheetDefinition sourceSheetDefinition) {
			return sourceSheetDefinition.SheetNameEnd;
		}
	}
}
