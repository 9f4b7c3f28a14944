/*
 * Maps sheet definitions from a source formula context to indexes in a target context, for use by
 * formula walkers such as ChartFormulaWalker. CreateTargetSheetDefinition first checks the shared
 * cache; on a miss it either clones the definition through a subclass or converts it into an
 * external reference. Conversion collects the sheet names of the external document, builds a new
 * definition with subclass-supplied start and end names, finds or creates a matching external link
 * in the target workbook, and registers the definition in the target context. The argument classes
 * carry the two contexts, the cache and, for copies, the target sheet, the target workbook and the
 * file path owner.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office.Services;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model.External;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
    public class ExternalReferencesHelperArgs {
        public WorkbookDataContext ContextWhereGetSourceSheetDefinition { get; set; }
        public WorkbookDataContext ContextWhereRegisterNewSheetDefinition { get; set; }
        public DocumentModel WorkbookWhereGetSheetNamesForExternalDocument { get; set; }
        /// <summary>
        /// The cache is read and filled on every CreateTargetSheetDefinition call, so one instance
        /// shared by several helpers or walkers makes them reuse each other's target indexes.
        /// </summary>
        public SourceSheetDefinitionToTargetCache SheetDefinitionCache { get; set; }
        public string SourceWorksheetName { get; set; }
    }
    /// <summary>
    /// Creates or reuses target sheet definitions, turning references into external-workbook links
    /// when needed.
    /// </summary>
    public abstract class ExternalReferencesHelper {
        /// <summary>
        /// Only the reference is kept and the getters below read through it on every call, so
        /// changes made to the args object after construction affect later conversions.
        /// </summary>
        readonly ExternalReferencesHelperArgs arguments;
        /// <summary>
        /// Used as the link path when the source reference is not already external; if it is null
        /// or empty, the new link takes the start sheet name as its path instead.
        /// </summary>
        protected abstract string ExternalDocumentFilePath { get; }
        protected ExternalReferencesHelper(ExternalReferencesHelperArgs arguments) {
            Guard.ArgumentNotNull(arguments, "arguments");
            this.arguments = arguments;
        }
        protected WorkbookDataContext ContextWhereGetSourceSheetDefinition { get { return arguments.ContextWhereGetSourceSheetDefinition; } }
        protected WorkbookDataContext ContextWhereRegisterNewSheetDefinition { get { return arguments.ContextWhereRegisterNewSheetDefinition; } }
        protected string SourceWorksheetName { get { return arguments.SourceWorksheetName; } }
        /// <param name="cloneSheetDefinition"><c>True</c> to clone or <c>False</c> for converting.</param>
        public int CreateTargetSheetDefinition(SheetDefinition sourceSheetDefinition, bool cloneSheetDefinition) {
            // Overwritten on both the cache-hit and the cache-miss branch, so int.MinValue is
            // never returned from here.
            int targetSheetDefinitionIndex = int.MinValue;
            // The cache maps each source definition to one target index, so repeated references
            // share one definition and one link.
            if (arguments.SheetDefinitionCache.TryGetValue(sourceSheetDefinition, out targetSheetDefinitionIndex))
                LogUseRenamedSheetDefinition(sourceSheetDefinition, targetSheetDefinitionIndex);
            else {
                // The cache entry is added only after creation returns, so an exception during
                // cloning or conversion leaves no entry for that definition.
                if (cloneSheetDefinition) targetSheetDefinitionIndex = CopySheetDefinitionToTarget(sourceSheetDefinition);
                else targetSheetDefinitionIndex = ConvertSheetDefinitionToExternalTargetSheetDefinition(sourceSheetDefinition);
                arguments.SheetDefinitionCache.Add(sourceSheetDefinition, targetSheetDefinitionIndex);
            }
            return targetSheetDefinitionIndex;
        }
        protected abstract int CopySheetDefinitionToTarget(SheetDefinition sourceSheetDefinition);
        /// <summary>
        /// Called only on a cache hit; the base version does nothing.
        /// </summary>
        protected virtual void LogUseRenamedSheetDefinition(SheetDefinition sourceSheetDefinition, int targetSheetDefinitionIndex) {
        }
        /// <summary>
        /// Each of these is called twice per conversion, once here and once in
        /// GetTargetExternalReferenceIndex, so an override should give the same name for the same
        /// definition both times.
        /// </summary>
        protected abstract string GetSheetNameStartForNewExternalSheetDefinition(SheetDefinition sourceSheetDefinition);
        protected abstract string GetSheetNameEndForNewExternalSheetDefinition(SheetDefinition sourceSheetDefinition);
        /// <summary>
        /// This public entry skips the cache, so calling it directly registers a new target
        /// definition on every call.
        /// </summary>
        public int ConvertSheetDefinitionToExternalTargetSheetDefinition(SheetDefinition sourceSheetDefinition) {
            string _externalWbFilePath = ExternalDocumentFilePath;
            List<string> sourceWorksheetNames = new List<string>();
            Action<IWorksheet> getSheetNamesFromExternalDocument = (sheet) => {
                sourceWorksheetNames.Add(sheet.Name);
            };
            // A reference that is already external keeps its own workbook's path and sheet list;
            // otherwise the source workbook is the external document.
            if (sourceSheetDefinition.IsExternalReference) {
                // The external index is resolved in the source context, because that is the
                // context where the source definition's index is valid.
                ExternalWorkbook externalWorkbook = ContextWhereGetSourceSheetDefinition.Workbook.GetExternalWorkbookByIndex(sourceSheetDefinition.ExternalReferenceIndex);
                _externalWbFilePath = externalWorkbook.FilePath;
                externalWorkbook.Sheets.ForEach(getSheetNamesFromExternalDocument);
            } else
                arguments.WorkbookWhereGetSheetNamesForExternalDocument.GetSheets().ForEach(getSheetNamesFromExternalDocument);

            // Links are looked up and created in the target workbook, since the new definition is
            // registered there.
            ExternalLinkCollection external = ContextWhereRegisterNewSheetDefinition.Workbook.ExternalLinks;
            SheetDefinition targetSheetDefinition = new SheetDefinition();
            targetSheetDefinition.SheetNameStart = GetSheetNameStartForNewExternalSheetDefinition(sourceSheetDefinition);
            targetSheetDefinition.SheetNameEnd = GetSheetNameEndForNewExternalSheetDefinition(sourceSheetDefinition);
            targetSheetDefinition.ExternalReferenceIndex = GetTargetExternalReferenceIndex(_externalWbFilePath, external, sourceSheetDefinition, sourceWorksheetNames);
            // The index returned by the target context is passed back unchanged and is what the
            // walker writes into the formula.
            int sheetDefinitionIndex = ContextWhereRegisterNewSheetDefinition.RegisterSheetDefinition(targetSheetDefinition);
            return sheetDefinitionIndex;
        }
        /// <summary>
        /// Example: the target has links at positions 0..2 and the path matches position 1, so 2 is
        /// returned; with no match a fourth link is appended and external.Count, now 4, is
        /// returned.
        /// </summary>
        int GetTargetExternalReferenceIndex(string _externalWbFilePath, ExternalLinkCollection targetExternalLinkCollection, SheetDefinition sourcesheetDefinition, List<string> sourceWorksheetNames) {
            string sheetNameStart = GetSheetNameStartForNewExternalSheetDefinition(sourcesheetDefinition);
            string sheetNameEnd = GetSheetNameEndForNewExternalSheetDefinition(sourcesheetDefinition);
            // Matching is by file path alone, so two references to the same document share one
            // link.
            int externalLinkIndex = targetExternalLinkCollection.IndexOf(_externalWbFilePath);
            // Indexes kept in sheet definitions count from 1, so list position 0 is stored as 1.
            if (externalLinkIndex >= 0) return externalLinkIndex + 1; // 1 - shift
            bool isNotEmptyStr = !string.IsNullOrEmpty(_externalWbFilePath);
            // With no file path, the start sheet name serves as the link's path.
            string filePath = isNotEmptyStr ? _externalWbFilePath : sheetNameStart;
            DocumentModel workbook = ContextWhereRegisterNewSheetDefinition.Workbook;
            ExternalLink externalLink = CreateExternalLinkAndAdd(workbook, filePath);
            // These worksheets are created only for a newly made link; when an existing link is
            // reused above, its sheet list is left unchanged.
            CreateExternalWorksheets(externalLink, sourceWorksheetNames, true);
            // For a reference that was already external, its start and end sheets are checked
            // against the external workbook it pointed to in the source.
            if (sourcesheetDefinition.IsExternalReference) {
                ExternalWorkbook sourceExternalWorkbook = ContextWhereGetSourceSheetDefinition.Workbook.GetExternalWorkbookByIndex(sourcesheetDefinition.ExternalReferenceIndex);
                // GetSheetIndexByName returns int.MinValue for a name the external workbook does
                // not have.
                bool notInternalRefStart = !string.IsNullOrEmpty(sourcesheetDefinition.SheetNameStart) && sourceExternalWorkbook.Sheets.GetSheetIndexByName(sourcesheetDefinition.SheetNameStart) == int.MinValue;
                bool notInternalRefEnd = !string.IsNullOrEmpty(sourcesheetDefinition.SheetNameEnd) && sourceExternalWorkbook.Sheets.GetSheetIndexByName(sourcesheetDefinition.SheetNameEnd) == int.MinValue;
                List<string> notInternalRefWorksheetNames = new List<string>();
                // The check uses the source definition's own names, but the names added are the
                // ones the subclass supplies for the new definition.
                if (notInternalRefStart)
                    notInternalRefWorksheetNames.Add(sheetNameStart);
                if (notInternalRefEnd)
                    notInternalRefWorksheetNames.Add(sheetNameEnd);
                // Sheets missing from the source link are still created so the reference resolves,
                // but marked as failed to refresh.
                CreateExternalWorksheets(externalLink, notInternalRefWorksheetNames, false);
            }
            ExternalLinkCollection external = ContextWhereRegisterNewSheetDefinition.Workbook.ExternalLinks;
            // The new link was appended last, so the count equals its 1-based index.
            return external.Count;
        }
        /// <summary>
        /// The path is set before the link is added, so the collection holds the link with its
        /// final path.
        /// </summary>
        ExternalLink CreateExternalLinkAndAdd(DocumentModel documentModel, string filePath) {
            ExternalLink externalReference = new ExternalLink(documentModel);
            externalReference.Workbook.FilePath = filePath;
            documentModel.ExternalLinks.Add(externalReference, false);
            return externalReference;
        }
        /// <summary>
        /// The refreshable flag is stored inverted as RefreshFailed, so passing false marks every
        /// sheet added in this call as failed.
        /// </summary>
        void CreateExternalWorksheets(ExternalLink externalLink, List<string> names, bool refreshable) {
            foreach (string name in names) {
                // Null or empty names, such as a missing end sheet, are skipped.
                if (string.IsNullOrEmpty(name))
                    continue;
                ExternalWorksheet copy = new ExternalWorksheet(externalLink.Workbook, name);
                copy.RefreshFailed = !refreshable;
                externalLink.Workbook.Sheets.Add(copy);
            }
        }
    }
    /// <summary>
    /// The base helper reads none of these extra properties; they are left for subclasses such as
    /// ExternalReferencesHelperForCopy.
    /// </summary>
    public class ExternalReferencesHelperArgsForCopy: ExternalReferencesHelperArgs {
        public string TargetWorksheetName { get; set; }
        public DocumentModel WorkbookTarget { get; set; }
        public ISourceWorkbookFilePathOwner ExternalDocumentFilePathOwner { get; set; }
    }
}
