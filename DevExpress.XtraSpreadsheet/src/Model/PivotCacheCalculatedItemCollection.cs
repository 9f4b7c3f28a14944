/*
 * An undoable collection of calculated items whose CopyFrom builds fresh items in another
 * worksheet's workbook, offsets their pivot areas and adds them without recording history.
 * Deserialization resolves an item from an integer read from the history reader.
 */
using DevExpress.Office;
using DevExpress.Office.History;
namespace DevExpress.XtraSpreadsheet.Model {
	public class PivotCacheCalculatedItemCollection : UndoableCollection<PivotCacheCalculatedItem> {
		public PivotCacheCalculatedItemCollection(IDocumentModel documentModel)
			: base(documentModel.MainPart) {
		}
		public void CopyFrom(PivotCacheCalculatedItemCollection source, Worksheet anotherWorksheet, CellPositionOffset rangeOffset) {
			// Capacity is set to the source count up front so the adds below do not regrow the
			// list.
			this.Capacity = source.Count;
			DocumentModel anotherModel = anotherWorksheet.Workbook;
			foreach (PivotCacheCalculatedItem item in source) {
				PivotCacheCalculatedItem clonedItem = new PivotCacheCalculatedItem(anotherModel);
				clonedItem.CopyFrom(item, anotherModel, anotherWorksheet, rangeOffset);
				// Added without history and notifications, so building the copy cannot be undone
				// step by step.
				this.AddWithoutHistoryAndNotifications(clonedItem);
			}
		}
		public override PivotCacheCalculatedItem DeserializeItem(IHistoryReader reader) {
			// Returns null when the object found for the id is not a calculated item.
			return reader.GetObject(reader.ReadInt32()) as PivotCacheCalculatedItem;
		}
	}
}
