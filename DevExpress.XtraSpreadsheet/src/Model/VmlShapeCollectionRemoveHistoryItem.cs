/*
 * Records removing one VML shape, by its dictionary id, as an undoable step. Redo saves the shape
 * stored under that id and removes the entry, and undo puts the saved shape back under the same
 * id. LastIndex is not changed either way. The shape is written to the history stream only while
 * it is removed.
 */
#region Using Directives

using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.Office;
using DevExpress.Office.Utils;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Localization;

#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	public class VmlShapeCollectionRemoveHistoryItem : SpreadsheetHistoryItem {
		readonly VmlShapeCollection collection;
		VmlShape vmlShape;
		int index; 
		public VmlShapeCollectionRemoveHistoryItem(IDocumentModelPart documentModelPart, VmlShapeCollection collection, int index)
			: base(documentModelPart) {
				this.collection = collection;
				this.index = index;
		}
		protected override void UndoCore() {
			collection.InnerCollection.Add(index, vmlShape);
		}
		protected override void RedoCore() {
			// The shape must be read before removal, since undo has no other copy. An absent id
			// throws KeyNotFoundException.
			vmlShape = collection.InnerCollection[index];
			collection.InnerCollection.Remove(index);
		}
		public override void Register(IHistoryWriter writer, bool undone) {
			base.Register(writer, undone);
			writer.RegisterObject(vmlShape);
		}
		public override void WriteObjects(IHistoryWriter writer, bool undone) {
			if (undone)
				return;
			writer.WriteObject(vmlShape);
		}
		public override void Write(IHistoryWriter writer) {
			base.Write(writer);
			// The id is written here; the shape itself goes out through WriteObjects.
			writer.Write(index);
		}
	}
}
