/*
 * Records inserting count empty positions at itemIndex. Redo calls ShiftDownCore, and undo
 * reverses it with ShiftUpCore, using the same index and count. Write emits itemIndex then count,
 * and a reader must follow that order.
 */
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils;
using DevExpress.Office;

namespace DevExpress.XtraSpreadsheet.Utils {
	public class ShiftableCollectionShiftDownHistoryItem<T> : HistoryItem
		where T : IIndexedObject {
		private UndoableShiftableCollection<T> collection;
		private int itemIndex;
		private int count;

		public ShiftableCollectionShiftDownHistoryItem(IDocumentModel documentModel, int itemIndex, int count, UndoableShiftableCollection<T> collection)
			: base(documentModel.MainPart) {
			this.collection = collection;
			this.count = count;
			this.itemIndex = itemIndex;
		}

		protected override void RedoCore() {
			this.collection.ShiftDownCore(itemIndex, count);
		}

		protected override void UndoCore() {
			this.collection.ShiftUpCore(itemIndex, count);
		}
		public override object GetTargetObject() {
			return this.collection;
		}
		public override void Write(IHistoryWriter writer) {
			base.Write(writer);
			writer.Write(itemIndex);
			writer.Write(count);
		}
	}
}
