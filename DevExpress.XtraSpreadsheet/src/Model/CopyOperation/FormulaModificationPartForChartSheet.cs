/*
 * Minimal formula modification part for chartsheets: cut mode is off, there is no walker for
 * defined names, and modifying a formula just runs the given visitor over the expression and
 * returns the expression it produces.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.CopyOperation;

namespace DevExpress.XtraSpreadsheet.Model.CopyOperation
{
    public class FormulaModificationPartForChartSheet : IFormulaModificationPart
    {
        PrepareTargetParsedExpressionVisitor walker;
        public PrepareTargetParsedExpressionVisitor Walker { get { return walker; } set { walker = value; } }
        public PrepareTargetParsedExpressionVisitor WalkerDefinedName { get { return null; } }
        public bool CutMode { get { return false; } }
        /// <summary>
        /// The Walker property is not consulted; only the visitor passed in is applied, to the
        /// expression the caller has already cloned.
        /// </summary>
        public ParsedExpression ModifyFormulaExpressionCore(ParsedExpression copiedExpression, ReplaceThingsPRNVisitor _walker) {
            return _walker.Process(copiedExpression).Expression;
        }
    }
}
