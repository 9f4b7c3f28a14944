/*
 * Records setting one item at a model index; it is the inverse of the remove entry. Redo stores
 * the item through SetItemFromHistory, and undo clears it through ClearItemCore. The item object
 * is written only in the undone state, and Write emits the serialized item followed by the index.
 */
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office;

namespace DevExpress.XtraSpreadsheet.Utils {
	public class ShiftableCollectionSetItemHistoryItem<T> : HistoryItem
		where T : IIndexedObject {
		private UndoableShiftableCollection<T> collection;
		private T item;
		private int index;

		public ShiftableCollectionSetItemHistoryItem(IDocumentModel documentModel, T item, int index, UndoableShiftableCollection<T> collection)
			: base(documentModel.MainPart) {
			this.collection = collection;
			this.item = item;
			this.index = index;
		}

		protected override void RedoCore() {
			this.collection.SetItemFromHistory(index, item);
		}

		protected override void UndoCore() {
			this.collection.ClearItemCore(index, item);
		}
		public override object GetTargetObject() {
			return this.collection;
		}
		public override void Register(IHistoryWriter writer, bool undone) {
			base.Register(writer, undone);
			writer.RegisterObject(item);
		}
		public override void WriteObjects(DevExpress.Office.History.IHistoryWriter writer, bool undone) {
			if(undone)
				writer.WriteObject(item);
		}
		public override void Write(IHistoryWriter writer) {
			base.Write(writer);
			this.collection.SerializeItem(writer, item);
			writer.Write(index);
		}
	}
}
