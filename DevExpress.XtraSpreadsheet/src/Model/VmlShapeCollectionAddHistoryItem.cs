/*
 * Records adding one VML shape to a VmlShapeCollection as an undoable step. Redo takes the id
 * after LastIndex and stores the shape there. Undo removes the entry at LastIndex, steps LastIndex
 * back and keeps the removed shape for the next redo. The shape is written to the history stream
 * only in the undone state, when the collection no longer holds it.
 */
#region Using Directives

using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Office.Drawing;

#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	public class VmlShapeCollectionAddHistoryItem : SpreadsheetHistoryItem {
		readonly VmlShapeCollection collection;
		VmlShape vmlShape;
		public VmlShapeCollectionAddHistoryItem(IDocumentModelPart documentModelPart, VmlShapeCollection collection, VmlShape vmlShape)
			: base(documentModelPart) {
				this.collection = collection;
			this.vmlShape = vmlShape;
		}
		protected override void UndoCore() {
			// Assumes this item's shape still has the highest id. It is read before removal so a
			// later redo re-adds the same instance.
			vmlShape = collection.InnerCollection[collection.LastIndex];
			collection.InnerCollection.Remove(collection.LastIndex);
			collection.LastIndex--;
		}
		protected override void RedoCore() {
			collection.LastIndex++;
			// Dictionary.Add throws if that id is already taken.
			collection.InnerCollection.Add(collection.LastIndex, vmlShape);
		}
		public override void Register(IHistoryWriter writer, bool undone) {
			base.Register(writer, undone);
			writer.RegisterObject(vmlShape);
		}
		public override void WriteObjects(IHistoryWriter writer, bool undone) {
			if (!undone)
				return;
			writer.WriteObject(vmlShape);
		}
		public override void Write(IHistoryWriter writer) {
			base.Write(writer);
			// Only the shape's object id is written, pointing at the object registered above.
			writer.Write(writer.GetObjectId(vmlShape));
		}
	}
}
