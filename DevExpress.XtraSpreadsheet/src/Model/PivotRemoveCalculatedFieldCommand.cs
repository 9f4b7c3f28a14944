/*
 * Deletes one calculated field from a pivot cache by customizing the clear-calculated-fields base.
 * It marks only the field at the given index for removal and rewrites each remaining calculated
 * field's formula with a visitor built from that index. Validation throws instead of reporting
 * through the error handler when the target field is not calculated.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
    public class PivotRemoveCalculatedFieldCommand : PivotClearCalculatedFieldsCommand {
        int fieldIndex;
        public PivotRemoveCalculatedFieldCommand(PivotCache pivotCache, int fieldIndex, IErrorHandler errorHandler) 
            : base(pivotCache, errorHandler) {
            this.fieldIndex = fieldIndex;
        }
        protected internal override bool Validate() {
            if(!PivotCache.CacheFields[fieldIndex].IsCalculated)
                throw new InvalidOperationException("The specified field is not calculated and can not be deleted.");
            return true;
        }
        protected override void CorrectFormula(IPivotCacheField cacheField) {
            if(cacheField.IsCalculated)
                cacheField.UpdateFormula(new PivotSxNameThingMoveVisitor(fieldIndex));
        }
        /// <summary>
        /// The parameter shadows the field; this.fieldIndex is the field being removed.
        /// </summary>
        protected override bool ShouldRemoveField(IPivotCacheField cacheField, int fieldIndex) {
            return this.fieldIndex == fieldIndex;
        }
    }
}
