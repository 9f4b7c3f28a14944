/*
 * Rewrites the formulas behind chart text and chart data references during a copy. Only
 * ChartTextRef and ChartDataReference carry formula data; any other implementation is ignored.
 * Each formula is processed on a clone and the result is stored back on the same FormulaData.
 */
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation
{
    #region ChartInnerExpressionsUpdater
    public class ChartInnerExpressionsUpdater {
        readonly bool isEqualWorkbook;
        readonly IFormulaModificationPart formulaModificationPart;
        readonly ChartFormulaWalker chartFormulaWalker;
        public ChartInnerExpressionsUpdater(bool isEqualWorkbook, IFormulaModificationPart formulaModificationPart, ChartFormulaWalker chartFormulaWalker) {
            this.isEqualWorkbook = isEqualWorkbook;
            this.formulaModificationPart = formulaModificationPart;
            this.chartFormulaWalker = chartFormulaWalker;
        }
        public void ProcessChartText(IChartText text) {
            ChartTextRef chartRef = text as ChartTextRef;
            if (chartRef != null) 
                ProcessChartFormulaData(chartRef.FormulaData);
        }
        public void ProcessDataReference(IDataReference dataReference) {
            ChartDataReference chartData = dataReference as ChartDataReference;
            if (chartData != null)
                ProcessChartFormulaData(chartData.FormulaData);
        }
        /// <summary>
        /// Within one workbook the modification part's own Walker is used; across workbooks the
        /// chart walker is used instead. Only in the cross-workbook branch is a null result
        /// replaced with an expression that holds a single error token, so the chart still gets an
        /// expression.
        /// </summary>
        void ProcessChartFormulaData(FormulaData formulaData) {
            // The walker works on a clone, so FormulaData.Expression is replaced only once
            // processing has finished.
            ParsedExpression clonedExpression = formulaData.Expression.Clone();
            ParsedExpression preparedExpression = clonedExpression;
            if (isEqualWorkbook) 
                preparedExpression = formulaModificationPart.ModifyFormulaExpressionCore(preparedExpression, formulaModificationPart.Walker);
            else {
                preparedExpression = formulaModificationPart.ModifyFormulaExpressionCore(clonedExpression, chartFormulaWalker);
                if (preparedExpression == null) {
                    preparedExpression = new ParsedExpression();
                    preparedExpression.Add(new ParsedThingError());
                }
            }
            formulaData.Expression = preparedExpression;
        }
    } 
    #endregion
}
