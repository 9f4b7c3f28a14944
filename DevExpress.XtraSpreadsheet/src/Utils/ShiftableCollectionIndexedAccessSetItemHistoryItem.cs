/*
 * Records single-slot changes of an undoable indexed collection as history items, one for storing
 * an item at an index and one for removing it, each the mirror of the other. Both apply changes
 * through the collection's SetItemFromHistory and ClearItemCore, so the collection's after-set and
 * before-clear hooks run on redo and undo. Both serialize the item through the collection's
 * SerializeItem, followed by the index.
 */
using DevExpress.Office;
using DevExpress.Office.History;
namespace DevExpress.XtraSpreadsheet.Utils {
    public class ShiftableCollectionIndexedAccessSetItemHistoryItem<T> : HistoryItem where T : IIndexedObjectColumns {
        readonly UndoableShiftableCollectionIndexedAccess<T> collection;
        readonly T item;
        readonly int index;
        public ShiftableCollectionIndexedAccessSetItemHistoryItem(IDocumentModel documentModel, T item, int index, UndoableShiftableCollectionIndexedAccess<T> collection)
            : base(documentModel.MainPart) {
            this.collection = collection;
            this.item = item;
            this.index = index;
        }
        /// <summary>
        /// Redo stores the item; undo clears the slot and passes the item so BeforeClearItem sees
        /// what is removed.
        /// </summary>
        protected override void RedoCore() {
            collection.SetItemFromHistory(index, item);
        }
        protected override void UndoCore() {
            collection.ClearItemCore(index, item);
        }
        public override object GetTargetObject() {
            return collection;
        }
        public override void Register(IHistoryWriter writer, bool undone) {
            base.Register(writer, undone);
            writer.RegisterObject(item);
        }
        /// <summary>
        /// Writes the item object only when undone is true; the remove record below uses the
        /// opposite condition.
        /// </summary>
        public override void WriteObjects(IHistoryWriter writer, bool undone) {
            if (undone)
                writer.WriteObject(item);
        }
        public override void Write(IHistoryWriter writer) {
            base.Write(writer);
            collection.SerializeItem(writer, item);
            writer.Write(index);
        }
    }
    public class ShiftableCollectionIndexedAccessRemoveHistoryItem<T> : HistoryItem where T : IIndexedObjectColumns {
        readonly UndoableShiftableCollectionIndexedAccess<T> collection;
        readonly T item;
        readonly int index;
        public ShiftableCollectionIndexedAccessRemoveHistoryItem(IDocumentModel documentModel, T item, int index, UndoableShiftableCollectionIndexedAccess<T> collection)
            : base(documentModel.MainPart) {
            // A null item is rejected here, so a remove record cannot be built for an empty slot.
            DevExpress.Utils.Guard.ArgumentNotNull(item, "item");
            this.collection = collection;
            this.item = item;
            this.index = index;
        }
        /// <summary>
        /// Redo clears the slot and undo puts the same item back, the reverse of the set-item
        /// record.
        /// </summary>
        protected override void RedoCore() {
            collection.ClearItemCore(index, item);
        }
        protected override void UndoCore() {
            collection.SetItemFromHistory(index, item);
        }
        public override object GetTargetObject() {
            return collection;
        }
        public override void Register(IHistoryWriter writer, bool undone) {
            base.Register(writer, undone);
            writer.RegisterObject(item);
        }
        public override void WriteObjects(IHistoryWriter writer, bool undone) {
            if (!undone)
                writer.WriteObject(item);
        }
        public override void Write(IHistoryWriter writer) {
            base.Write(writer);
            collection.SerializeItem(writer, item);
            writer.Write(index);
        }
    }
}
