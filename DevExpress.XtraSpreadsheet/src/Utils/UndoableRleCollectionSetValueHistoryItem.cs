/*
 * Records setting one element of an undoable RLE collection so the change can be undone and redone
 * on its Implementation. RedoCore keeps the current value before it writes the new one, so
 * UndoCore restores whatever stood at that index when the change was applied.
 */
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.Utils.Serializing;
namespace DevExpress.XtraSpreadsheet.Utils {
	#region UndoableRleCollectionSetValueHistoryItem<T>
	internal class UndoableRleCollectionSetValueHistoryItem<T> : HistoryItem {
		#region Fields
		readonly UndoableRleCollection<T> collection;
		readonly int index;
		readonly T newValue;
		T oldValue;
		#endregion
		public UndoableRleCollectionSetValueHistoryItem(IDocumentModel documentModel, UndoableRleCollection<T> collection,int index, T value)
			: base(documentModel.MainPart) {
			this.collection = collection;
			this.newValue = value;
			this.index = index;
		}
		protected override void UndoCore() {
			this.collection.Implementation[index] = oldValue;
		}
		protected override void RedoCore() {
			// The old value is captured here rather than in the constructor, so it reflects the
			// collection's state at the time of redo.
			this.oldValue = this.collection.Implementation[index];
			this.collection.Implementation[index] = newValue;
		}
		public override object GetTargetObject() {
			return this.collection;
		}
		public override void Write(IHistoryWriter writer) {
			base.Write(writer);
			// The stream holds the index, then the new value, then the old value.
			writer.Write(this.index);
			this.collection.SerializeItem(writer, this.newValue);
			this.collection.SerializeItem(writer, this.oldValue);
		}
		public override void Read(IHistoryReader reader) {
			base.Read(reader);
			this.oldValue = this.collection.DeserializeItem(reader);
		}
	}
	#endregion
}
