/*
 * Replaces the expression of an existing calculated cache field and marks the calculated cache of
 * related pivot tables as out of date. Overriding GetFieldIndex makes the base cycle check start
 * from this field, reading the new expression for it and the stored expressions for other
 * calculated fields.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
    public class PivotUpdateCalculatedFieldExpressionCommand : PivotCalculatedFieldCommandBase {
        int fieldIndex;
        public PivotUpdateCalculatedFieldExpressionCommand(PivotTable pivotTable, int fieldIndex, string formula, IErrorHandler errorHandler)
            : base(pivotTable, formula, errorHandler) {
            this.fieldIndex = fieldIndex;
        }
        public PivotUpdateCalculatedFieldExpressionCommand(PivotTable pivotTable, int fieldIndex, ParsedExpression expression, IErrorHandler errorHandler)
            : base(pivotTable, expression, errorHandler) {
            this.fieldIndex = fieldIndex;
        }
        protected internal override void ExecuteCore() {
            // The calculated-field check runs at execution rather than in Validate, and it throws
            // instead of using the error handler.
            if(!PivotTable.Cache.CacheFields[fieldIndex].IsCalculated)
                throw new InvalidOperationException("The specified field is not calculated and it's expression can not be changed.");
            UpdateCalculatedPivotCacheField();
            PivotTable.Cache.NotifyRelatedPivotTables(ErrorHandler, PivotTableOutOfDateState.CalculatedCache);
        }
        void UpdateCalculatedPivotCacheField() {
            PivotTable.Cache.CacheFields[fieldIndex].Expression = Expression;
        }
        protected override int GetFieldIndex() {
            return fieldIndex;
        }
    }
}
