/*
 * Holds the hierarchies of a pivot table as an undoable collection bound to one document model.
 * The collection can be filled as a deep copy of another collection without recording undo
 * history. When history is replayed, each item is restored by looking up an already-known object
 * by its id.
 */
using DevExpress.Office;
using DevExpress.Office.History;

namespace DevExpress.XtraSpreadsheet.Model {
	#region PivotHierarchyCollection (class)
	public class PivotHierarchyCollection : UndoableCollection<PivotHierarchy> {
		public PivotHierarchyCollection(DocumentModel documentModel)
			: base(documentModel) {
		}
		public void CopyFromNoHistory(PivotHierarchyCollection source) {
			// Clearing and adding go through the Core methods, so neither step enters undo
			// history.
			this.ClearCore();
			this.Capacity = source.Count;
			DocumentModel model = (DocumentModel)DocumentModel;
			foreach (PivotHierarchy pivotHierarchy in source) {
				// Each copy is a new hierarchy owned by this collection's model, so later edits to
				// the source do not reach it.
				PivotHierarchy newPivotHierarchy = new PivotHierarchy(model);
				newPivotHierarchy.CopyFromNoHistory(pivotHierarchy);
				AddCore(newPivotHierarchy);
			}
		}
		#region DeserializeItem
		public override PivotHierarchy DeserializeItem(IHistoryReader reader) {
			int objectId = reader.ReadInt32();
			// If the id resolves to something other than a PivotHierarchy, the cast yields null.
			return reader.GetObject(objectId) as PivotHierarchy;
		}
		#endregion
	}
	#endregion
}
