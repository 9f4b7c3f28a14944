/*
 * Command that fixes up the formulas in a chartsheet's chart after the chartsheet has been copied.
 * It builds a helper that knows which referenced sheets will become external (from the keys of the
 * options' sheet mappings). It also builds an external references helper that registers sheet
 * definitions in the target workbook context, and a ChartFormulaWalker spanning both contexts. A
 * SeriesFormulaDataWalker then visits every data reference and text in the target chart and
 * replaces each formula in place.
 */
using System;
using System.Collections.Generic;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
    public class CopyChartsheetOperation : SpreadsheetModelCommand {
        WorksheetCopyOptions options;
        Chartsheet source;
        Chartsheet target;
        SourceSheetDefinitionToTargetCache sourceToTargetCache;
        /// <summary>
        /// All four arguments must be non-null; Guard throws otherwise. The command itself is based
        /// on the target chartsheet.
        /// </summary>
        public CopyChartsheetOperation(WorksheetCopyOptions options, Chartsheet source, Chartsheet target, SourceSheetDefinitionToTargetCache sourceToTargetCache) : base(target) {
            Guard.ArgumentNotNull(options, "options");
            Guard.ArgumentNotNull(source, "source");
            Guard.ArgumentNotNull(target, "target");
            Guard.ArgumentNotNull(sourceToTargetCache, "sourceToTargetCache");
            this.options = options;
            this.source = source;
            this.target = target;
            this.sourceToTargetCache = sourceToTargetCache;
        }
        protected internal override void ExecuteCore() {
            bool isEqualWorkbook = source.Workbook == target.Workbook;
            WorkbookDataContext sourceContext = source.Workbook.DataContext;
            WorkbookDataContext targetContext = target.Workbook.DataContext;
            // The mapping keys are copied into a set; the chart walker later asks the helper built
            // from it, with the source sheet name, whether a referenced sheet will be external.
            ISet<string> set = new HashSet<string>(options.ReferencedSheetMappings.Keys);
            IUpdateSheetNameInFormulasAtBatchSheetCopyHelper referenceToExternalSheetsHelper = new UpdateSheetNameInFormulasAtBatchSheetCopyHelper(sourceToTargetCache, set, source.Name);
            ExternalReferencesHelperArgsForCopy externalReferencesHelperArgs = new ExternalReferencesHelperArgsForCopy() {
                ContextWhereGetSourceSheetDefinition = sourceContext,
                ContextWhereRegisterNewSheetDefinition = targetContext,
                WorkbookWhereGetSheetNamesForExternalDocument = source.Workbook,
                SheetDefinitionCache = sourceToTargetCache,
                TargetWorksheetName = target.Name,
                WorkbookTarget = target.Workbook,
                ExternalDocumentFilePathOwner = new ExternalDocumentFilePathOwner(source.Workbook.DocumentSaveOptions.CurrentFileName),
                SourceWorksheetName = source.Name,
            };
            ExternalReferencesHelperForCopy externalReferencesHelper = new ExternalReferencesHelperForCopy(externalReferencesHelperArgs);
            FormulaModificationPartForChartSheet formulaModificationPart = new FormulaModificationPartForChartSheet();
            // Walker stays null here because the chart walker is always passed explicitly to
            // ModifyFormulaExpressionCore below.
            formulaModificationPart.Walker = null;
            ChartFormulaWalker chartFormulaWalker = new ChartFormulaWalker(source.Name, target.Name, sourceContext, targetContext, externalReferencesHelper, referenceToExternalSheetsHelper);
            // Unlike ChartInnerExpressionsUpdater, the result is assigned as returned, without
            // substituting an error token.
            Action<FormulaData> processChartFormulaData = (formulaData) => {
                ParsedExpression clonedExpression = formulaData.Expression.Clone();
                ParsedExpression preparedExpression = formulaModificationPart.ModifyFormulaExpressionCore(clonedExpression, chartFormulaWalker);
                formulaData.Expression = preparedExpression;
            };
            Action<IDataReference> processDataReference = (dataReference) => {
                ChartDataReference chartData = dataReference as ChartDataReference;
                if (chartData != null)
                    processChartFormulaData(chartData.FormulaData);
            };
            Action<IChartText> processChartText = (chartText) => {
                ChartTextRef chartRef = chartText as ChartTextRef;
                if (chartRef != null)
                    processChartFormulaData(chartRef.FormulaData);
            };
            SeriesFormulaDataWalker seriesFormulaDataWalker = new SeriesFormulaDataWalker(processDataReference, processChartText);
            // The walk runs over the target chart, so the copied chart's formulas are rewritten
            // and the source chart is not touched.
            seriesFormulaDataWalker.Walk(target.InnerChart);
        }
    }
}
