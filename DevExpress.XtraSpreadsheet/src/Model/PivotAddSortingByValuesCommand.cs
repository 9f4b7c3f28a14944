/*
 * Sets a pivot field to be sorted by the values of a data field, rewriting the field's sort area
 * so its first reference names the data field and each later reference pins one item of another
 * field. The base class holds the target field index and sort type and reports a negative index
 * through the error handler. The derived command also reports calculated items with positional
 * references. ExecuteCore sets the sort type, resets the area flags, sizes the reference list to
 * one slot plus one per ItemReferences entry, fills the data slot, and then fills the item slots
 * in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Model {
    public abstract class PivotSortingCommandBase : PivotTableTransactedCommand {
        readonly int fieldIndex;
        readonly PivotTableSortTypeField sortType;
        protected PivotSortingCommandBase(PivotTable pivotTable, int fieldIndex, PivotTableSortTypeField sortType, IErrorHandler errorHandler)
            : base(pivotTable, errorHandler) {
            this.fieldIndex = fieldIndex;
            this.sortType = sortType;
        }
        public int FieldIndex { get { return fieldIndex; } }
        public PivotTableSortTypeField SortType { get { return sortType; } }
        protected internal override bool Validate() {
            // A negative index stops validation only when the error handler declines to continue;
            // otherwise base validation still runs.
            if(fieldIndex < 0)
                if (!HandleError(new ModelErrorInfo(ModelErrorType.PivotCanNotDetermineField)))
                    return false;
            return base.Validate();
        }
    }
    public class PivotAddSortingByValuesCommand : PivotSortingCommandBase {
        readonly int dataFieldIndex;
        List<PivotItemReference> itemReferences;
        public PivotAddSortingByValuesCommand(PivotTable pivotTable, int fieldIndex, int dataFieldIndex, PivotTableSortTypeField sortType, IErrorHandler errorHandler)
            : base(pivotTable, fieldIndex, sortType, errorHandler) {
            this.dataFieldIndex = dataFieldIndex;
            this.itemReferences = new List<PivotItemReference>();
        }
        /// <summary>
        /// Callers fill this list before execution, and its count decides how many references the
        /// sort area gets beyond the data slot.
        /// </summary>
        public List<PivotItemReference> ItemReferences { get { return itemReferences; } set { itemReferences = value; } }
        protected internal override bool Validate() {
            if(!base.Validate())
                return false;
            // Each calculated item with positional references is reported, and one refusal from
            // the handler ends validation with false; if the handler accepts all of them,
            // validation succeeds.
            foreach(PivotCacheCalculatedItem item in PivotTable.Cache.CalculatedItems) {
                if(item.HasPositionalReferences())
                    if(!HandleError(new ModelErrorInfo(ModelErrorType.PivotPositionalReferences)))
                        return false;
            }
            return true;
        }
        protected internal override void ExecuteCore() {
            #region content
            PivotField field = PivotTable.Fields[FieldIndex];
            field.SortType = SortType;
            PivotArea sortArea = field.SortArea;
            // Order matters: the fill steps index References[0] and References[i+1] and write
            // SharedItemsIndex[0] without adding entries, so the list must be prepared first.
            PrepareSortArea(sortArea);
            PrepareReferences(sortArea.References);
            FillDataReference(sortArea.References[0]);
            FillItemReferences(sortArea.References);
            #endregion
        }
        void PrepareSortArea(PivotArea sortArea) {
            sortArea.IsDataOnly = false;
            sortArea.IsOutline = false;
            sortArea.FieldPosition = 0;
        }
        void PrepareReferences(PivotAreaReferenceCollection references) {
            // A list of the wrong length is discarded and rebuilt; for example, two item
            // references need exactly three references. A list of the right length is kept, and
            // each entry is trimmed to a single shared-item slot.
            if(references.Count != itemReferences.Count + 1)
                references.Clear();
            if(references.Count <= 0) {
                // The inclusive bound runs Count+1 times: slot 0 is for the data field and the
                // rest are for item references. Each slot starts with one shared index 0 so the
                // fill steps can overwrite index 0.
                for(int i = 0; i <= itemReferences.Count; i++) {
                    PivotAreaReference reference = new PivotAreaReference(DocumentModel);
                    references.Add(reference);
                    reference.SharedItemsIndex.Add(0);
                }
            }
            else {
                foreach(PivotAreaReference reference in references) {
                    if(reference.SharedItemsIndex.Count != 1) {
                        reference.SharedItemsIndex.Clear();
                        reference.SharedItemsIndex.Add(0);
                    }
                }
            }
        }
        void FillDataReference(PivotAreaReference dataFieldReference) {
            // The data slot's Field gets this fixed constant rather than a field index, and its
            // single shared-item entry holds the data field's position.
            dataFieldReference.Field = 4294967294L;
            dataFieldReference.IsSelected = false;
            dataFieldReference.SharedItemsIndex[0] = dataFieldIndex;
        }
        void FillItemReferences(PivotAreaReferenceCollection references) {
            for(int i = 0; i < itemReferences.Count; i++) {
                PivotItemReference itemReference = itemReferences[i];
                // Item references are shifted by one because slot 0 belongs to the data field, so
                // itemReferences[0] fills references[1].
                PivotAreaReference reference = references[i+1];
                reference.Field = itemReference.FieldIndex;
                reference.SharedItemsIndex[0] = itemReference.ItemIndex;
                reference.IsSelected = false;
            }
        }
    }
}
