/*
 * Shared base for commands that create or change a calculated pivot cache field, supplying formula
 * validation, the expression filter and a check for reference cycles among calculated fields. By
 * default the edited field's index is one past the last cache field, and derived commands override
 * this for an existing field. The cycle check walks calculated fields breadth-first from that
 * index, using the command's Expression for that field and the stored expressions for the others.
 */
using System;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model{
    public abstract class PivotCalculatedFieldCommandBase : PivotCalculatedObjectCommandBase {
        protected PivotCalculatedFieldCommandBase(PivotTable pivotTable, string formula, IErrorHandler errorHandler)
            : base(pivotTable, formula, errorHandler) {
        }
        protected PivotCalculatedFieldCommandBase(PivotTable pivotTable, ParsedExpression expression, IErrorHandler errorHandler)
            : base(pivotTable, expression, errorHandler) {
        }
        protected override ModelErrorType ValidateExpression() {
            PivotCalculatedFieldValidationVisitor visitor = new PivotCalculatedFieldValidationVisitor();
            visitor.Process(Expression);
            if(!visitor.IsValid)
                return ModelErrorType.InvalidFormula;
            return ModelErrorType.None;
        }
        /// <summary>
        /// The cache field count is the index a new field would take; no cache field holds it yet,
        /// so the cycle check reads the command's Expression for it.
        /// </summary>
        protected virtual int GetFieldIndex() {
            return PivotTable.Cache.CacheFields.Count;
        }
        protected override IExpressionFilter GetExpressionFilter() {
            return PivotCacheFieldFormulaExpressionFilter.Instance;
        }
        protected override bool ExpressionHasCircularReferences() {
            HashSet<int> fieldIndicesInExpression = new HashSet<int>();
            List<int> orderedFieldIndices = new List<int>();
            int fieldIndex = GetFieldIndex();
            fieldIndicesInExpression.Add(fieldIndex);
            orderedFieldIndices.Add(fieldIndex);
            // orderedFieldIndices grows while it is iterated and acts as a queue, and the HashSet
            // enqueues each field once, so the loop ends even when other fields reference each
            // other in a loop. Example: editing field 5 whose formula uses calculated field 3,
            // which in turn uses field 5, gives the queue [5,3] and returns true while field 3 is
            // processed.
            for(int i = 0; i < orderedFieldIndices.Count; i++) {
                ParsedExpression expToProcess;
                int nextFieldIndex = orderedFieldIndices[i];
                if(nextFieldIndex == fieldIndex)
                    expToProcess = Expression;
                else
                    expToProcess = PivotTable.Cache.CacheFields[nextFieldIndex].Expression;
                IList<int> indices = PivotCacheField.GetCalculatedFieldAffectedFieldIndices(expToProcess);
                foreach(int indice in indices) {
                    // Non-calculated fields are skipped because they have no expression to follow.
                    if(PivotTable.Cache.CacheFields[indice].IsCalculated) {
                        // Reaching the starting field again counts as a circular reference;
                        // fields already visited are not followed a second time.
                        if(indice == fieldIndex)
                            return true;
                        if(fieldIndicesInExpression.Add(indice))
                            orderedFieldIndices.Add(indice);
                    }
                }
            }
            return false;
        }
    }
}
