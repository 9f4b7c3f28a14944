/*
 * Holds a document's input cells in an undoable collection and routes each removal through the
 * document history, so it can be undone, redone and written to the history stream. RemoveAt checks
 * the index, adds a history item to the history and then executes it. The nested item captures the
 * cell when it runs, puts it back at the same index on undo, and stores the index plus the cell's
 * object id so that Read can restore both.
 */
using System;
using DevExpress.Office.History;
using DevExpress.Office.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	#region InputCellCollection
	public class InputCellCollection : DevExpress.Office.UndoableCollection<InputCell> {
		public InputCellCollection(DocumentModel model)
			: base(model) {
		}
		/// <summary>
		/// An empty collection is rejected first because the range check would otherwise run
		/// against 0..-1; any other index must lie in 0..Count-1.
		/// </summary>
		public override void RemoveAt(int index) {
			if(Count == 0)
				throw new ArgumentOutOfRangeException("index value out of range");
			ValueChecker.CheckValue(index, 0, Count - 1, "index");
			// The item is added to history before Execute, and RedoCore captures the cell only
			// when it runs.
			InputCellCollectionRemoveAtHistoryItem item = new InputCellCollectionRemoveAtHistoryItem(DocumentModel, this, index);
			this.DocumentModel.History.Add(item);
			item.Execute();
		}
		public override InputCell DeserializeItem(DevExpress.Office.History.IHistoryReader reader) {
			// Reads an object id and resolves it through the reader; the result is null when that
			// object is not an InputCell.
			return reader.GetObject(reader.ReadInt32()) as InputCell;
		}
		#region InputCellCollectionRemoveAtHistoryItem
		public class InputCellCollectionRemoveAtHistoryItem : HistoryItem {
			InputCellCollection collection;
			int index;
			InputCell item;
			public InputCellCollectionRemoveAtHistoryItem(DevExpress.Office.IDocumentModel documentModel, InputCellCollection collection, int index)
				: base(documentModel.MainPart) {
				this.collection = collection;
				this.index = index;
			}
			protected override void UndoCore() {
				collection.InsertCore(index, item);
				item.Undone = true;
			}
			protected override void RedoCore() {
				// The cell must be captured before removal so that UndoCore has something to
				// reinsert at the same index.
				this.item = collection[index];
				collection.RemoveAtCore(index);
			}
			#region GetTargetObject() override
			public override object GetTargetObject() {
				return this.collection;
			}
			#endregion
			#region Register() override
			public override void Register(DevExpress.Office.History.IHistoryWriter writer, bool undone) {
				base.Register(writer, undone);
				// The cell is registered only for an item that is not undone; WriteObjects applies
				// the same condition.
				if(!undone) {
					writer.RegisterObject(this.item);
				}
			}
			#endregion
			#region WriteObjects() override
			public override void WriteObjects(DevExpress.Office.History.IHistoryWriter writer, bool undone) {
				if(!undone) {
					writer.WriteObject(this.item);
				}
			}
			#endregion
			#region Write() override
			/// <summary>
			/// Read must consume fields in this order: base data, the index, then the cell's object
			/// id.
			/// </summary>
			public override void Write(DevExpress.Office.History.IHistoryWriter writer) {
				base.Write(writer);
				writer.Write(this.index);
				writer.Write(writer.GetObjectId(this.item));
			}
			public override void Read(DevExpress.Office.History.IHistoryReader reader) {
				base.Read(reader);
				this.index = reader.ReadInt32();
				this.item = reader.GetObject(reader.ReadInt32()) as InputCell;
			}
			#endregion
		}
		#endregion
	}
	#endregion
}
