/*
 * Copies one defined name referenced by a worksheet being copied and decides whether to keep its
 * name, rename it, create a sheet-local copy or reuse a name already in the target. Every branch
 * records the outcome in the validation state, so later formula rewriting can map the old name to
 * the one returned.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
    public class DefinedNameCopyHelperForWorksheet : DefinedNameCopyHelper {
        public DefinedNameCopyHelperForWorksheet(ICopyEverythingArguments args, Worksheet target, IFormulaModificationPart formulaModificationPart, DefinedNameValidationState state, ExternalReferencesHelper externalReferenceHelper) 
            : base(args, target, formulaModificationPart, state, externalReferenceHelper) {
        }
        /// <summary>
        /// The checks run in a fixed order: a clash with a table name wins first, then sheet-scoped
        /// names are copied unchanged, and only then are global names compared with what the target
        /// already has.
        /// </summary>
        protected override string ResolveNameConflictsAndCopy(DefinedNameBase sourceDefinedNameBase, CellPositionOffset offset) {
            DefinedName sourceDefinedName = (DefinedName)sourceDefinedNameBase;
            // A non-negative ScopedSheetId marks the source name as sheet-scoped.
            bool isLocalDefinedName = sourceDefinedName.ScopedSheetId >= 0;
            string newDefinedNameName = sourceDefinedName.Name;
            bool tableHasDefinedName = CheckConflictWithTable(newDefinedNameName);
            bool tableHasNoDefinedNameWithSuchName = !tableHasDefinedName;
            DefinedNameBase targetSheetDefinedName;
            DefinedNameBase targetDefinedName;
            bool workbookHasNoDefinedNameWithSuchKeyInTarget;
            bool targetWorkbookHasDefinedName;
            bool sourceWorkbookHasDefinedName;
            string correctedName;
            DefinedNameBase copiedDefinedName;
            // A table named the same forces a renamed copy, validated before copying and
            // registered under the corrected name.
            if (tableHasDefinedName) {
                correctedName = ResolveConflict(newDefinedNameName, tableHasDefinedName);
                ValidateResolvedConflictResult(newDefinedNameName, correctedName, tableHasDefinedName);
                copiedDefinedName = CopyDefinedName(correctedName, sourceDefinedName, isLocalDefinedName, offset);
                return RegisterDefinedName(sourceDefinedName, correctedName); 
            }
            if (isLocalDefinedName) {
                copiedDefinedName = CopyDefinedName(newDefinedNameName, sourceDefinedName, isLocalDefinedName, offset);
                return RegisterDefinedName(sourceDefinedName, newDefinedNameName);
            }
            // Two lookups: what GetDefinedName finds for the target worksheet, and the
            // workbook-scoped name in the target data context.
            targetSheetDefinedName = GetDefinedName(newDefinedNameName, TargetWorksheet);
            targetDefinedName = Args.TargetDataContext.GetDefinedNameForWorkbook(newDefinedNameName, Args.TargetDataContext.Workbook);
            workbookHasNoDefinedNameWithSuchKeyInTarget = targetSheetDefinedName == null;
            // True only when both lookups succeed and return different objects.
            targetWorkbookHasDefinedName = targetDefinedName != null && targetSheetDefinedName != null && targetSheetDefinedName != targetDefinedName;
            sourceWorkbookHasDefinedName = targetDefinedName != null;
            
            // Nothing found for the target worksheet, so the name is copied under its own name.
            if(workbookHasNoDefinedNameWithSuchKeyInTarget) {
                copiedDefinedName = CopyDefinedName(newDefinedNameName, sourceDefinedName, isLocalDefinedName, offset);
                return RegisterDefinedName(sourceDefinedName, newDefinedNameName);
            } else if (sourceWorkbookHasDefinedName) {
                bool hasSameExpression = CheckIfSourceTargetDefinedNameHasSameExpression(targetDefinedName, sourceDefinedName, true, tableHasDefinedName);
                if (hasSameExpression)
                    return State.RegisterGlobalDefinedName(newDefinedNameName, newDefinedNameName);
                else {
                    if (!targetWorkbookHasDefinedName) {
                        CreateLocalTargetDefinedName(newDefinedNameName, sourceDefinedName, offset);
                        return State.RegisterLocalDefinedName(newDefinedNameName, newDefinedNameName);
                    } else {
                        string result = ResolveDefinedNameConflictAndCreateGlobal(sourceDefinedName, true, offset, tableHasDefinedName);
                        return State.RegisterGlobalDefinedName(sourceDefinedName.Name, result);
                    }
                }
            } else {
                bool sourceSheetHasDefinedName = targetSheetDefinedName != null;
                copiedDefinedName = CopyDefinedName(newDefinedNameName, sourceDefinedName, isLocalDefinedName, offset);
                return State.RegisterGlobalDefinedName(newDefinedNameName, newDefinedNameName);
                
            }
        }
        /// <summary>
        /// Forces sheet scope for the copy, whatever the source name's scope is.
        /// </summary>
        void CreateLocalTargetDefinedName(string name, DefinedName sourceDefinedName, CellPositionOffset offset) {
            bool targetDefinedNameIsLocal = true;
            DefinedNameBase copiedDefinedName = CopyDefinedName(name, sourceDefinedName, targetDefinedNameIsLocal, offset);
        }
    }
}
