/*
 * Rewrites sheet references in chart formulas while a sheet is copied: the base walker renames old
 * sheet names to new ones, and this class decides for each sheet definition whether the external
 * references helper registers a definition in the target context or the index stays as it is.
 * Name-X tokens and unknown external function tokens get empty overrides, so they are left
 * unchanged.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
    public class ChartFormulaWalker : RenameSheetDefinitionFormulaWalkerBase {
        readonly ExternalReferencesHelper externalReferencesHelper;
        readonly IUpdateSheetNameInFormulasAtBatchSheetCopyHelper helper;
        /// <summary>
        /// Passes the source context as the target too, so the differing-context rule in
        /// ProcessSheetDefinition never applies through this constructor.
        /// </summary>
        public ChartFormulaWalker(string oldName, string newName, WorkbookDataContext source, ExternalReferencesHelper externalReferencesHelper, IUpdateSheetNameInFormulasAtBatchSheetCopyHelper args) :
            this(oldName, newName, source, source, externalReferencesHelper, args) { }
        public ChartFormulaWalker(string oldName, string newName, WorkbookDataContext source, WorkbookDataContext target, ExternalReferencesHelper externalReferencesHelper, IUpdateSheetNameInFormulasAtBatchSheetCopyHelper args) : base(oldName, newName, source, target) {
            this.externalReferencesHelper = externalReferencesHelper;
            this.helper = args;
        }
        /// <summary>
        /// Returns the sheet definition index the token should hold. A new target definition is
        /// created when the source definition is a plain reference (not 3D, not external) to a
        /// sheet that stays internal, or whenever source and target contexts are different objects.
        /// For example, when a chart moves to another workbook and refers to a sheet that will
        /// become external, the first flag is false but the contexts differ, so
        /// CreateTargetSheetDefinition runs with cloneSheetDefinition false.
        /// </summary>
        protected override int ProcessSheetDefinition(int sheetDefinitionIndex) {
            SheetDefinition sourceSheetDefinition = Context.GetSheetDefinition(sheetDefinitionIndex);
            bool sheetWillBeInternalSheet = !helper.IsSheetWillBeExternalSheet(sourceSheetDefinition.SheetNameStart);
            bool shouldCloneSheetDefinitionWhenRefersInternalSheet = !sourceSheetDefinition.Is3DReference && !sourceSheetDefinition.IsExternalReference && sheetWillBeInternalSheet;
            bool shouldCloneSheetDefinitionWhenItCanChangeContextWhereItContains = !Object.ReferenceEquals(Context, TargetContext);
            bool shouldCloneSheetDefinition = shouldCloneSheetDefinitionWhenRefersInternalSheet || shouldCloneSheetDefinitionWhenItCanChangeContextWhereItContains;
            if (shouldCloneSheetDefinition) {
                bool cloneSheetDefinition = shouldCloneSheetDefinitionWhenRefersInternalSheet;
                int newSheetDefinitionIndex = externalReferencesHelper.CreateTargetSheetDefinition(sourceSheetDefinition, cloneSheetDefinition);
                return newSheetDefinitionIndex;
            } else {
                // The index is kept either way; if the target context lacks this definition, only
                // the formula is flagged invalid.
                if (!TargetContext.ContainsSheetDefinition(sourceSheetDefinition)) IsValidFormula = false;
                return sheetDefinitionIndex;
            }
        }
        public override void Visit(ParsedThingNameX expression) {
        }
        public override void Visit(ParsedThingUnknownFuncExt expression) {
        }
    }
}
