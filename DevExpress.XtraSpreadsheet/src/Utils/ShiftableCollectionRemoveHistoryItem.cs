/*
 * Records the removal of one item at a model index for undo and redo. Redo clears it through
 * ClearItemCore; undo puts the same instance back through SetItemFromHistory. The item must be
 * non-null. Write emits the serialized item and then the index, and a reader must consume them in
 * that order. The item object itself is written only when not undone.
 */
using DevExpress.Office.History;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office;

namespace DevExpress.XtraSpreadsheet.Utils {
	public class ShiftableCollectionRemoveHistoryItem<T> : HistoryItem
		where T : IIndexedObject {
		private UndoableShiftableCollection<T> collection;
		private T item;
		private int index;

		public ShiftableCollectionRemoveHistoryItem(IDocumentModel documentModel, T item, int index, UndoableShiftableCollection<T> collection)
			: base(documentModel.MainPart) {
			Guard.ArgumentNotNull(item, "item");
			this.collection = collection;
			this.item = item;
			this.index = index;
		}

		protected override void RedoCore() {
			this.collection.ClearItemCore(index, item);
		}

		protected override void UndoCore() {
			this.collection.SetItemFromHistory(index, item);
		}
		public override object GetTargetObject() {
			return this.collection;
		}
		public override void Register(IHistoryWriter writer, bool undone) {
			base.Register(writer, undone);
			writer.RegisterObject(item);
		}
		public override void WriteObjects(DevExpress.Office.History.IHistoryWriter writer, bool undone) {
			if(!undone)
				writer.WriteObject(item);
		}
		public override void Write(IHistoryWriter writer) {
			base.Write(writer);
			this.collection.SerializeItem(writer, item);
			writer.Write(index);
		}
	}
}
