/*
 * Stores a sheet's VML shapes in a dictionary keyed by integer id, with LastIndex holding the last
 * id handed out. Adding and removing go through history items that change the dictionary, and on
 * add LastIndex, so both can be undone. Clear resets everything directly without history. Range
 * notifications are passed to every shape.
 */
using System.Collections.Generic;
using System.Collections;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.Office.Drawing;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Model {
	public class VmlShapeCollection : IEnumerable<VmlShape> {
		int lastIndex;
		Dictionary<int, VmlShape> innerCollection; 
		readonly InternalSheetBase sheet;
		public VmlShapeCollection(InternalSheetBase sheet) {
			this.sheet = sheet;
			innerCollection = new Dictionary<int,VmlShape>();
			// Starts at -1 so the first added shape gets id 0.
			lastIndex = -1;
		}
		public int Count { get { return innerCollection.Count; } }
		/// <summary>
		/// Looks up by id, not by position; Dictionary throws KeyNotFoundException for an absent
		/// id.
		/// </summary>
		public VmlShape this[int id] { get { return innerCollection[id]; } }
		public Dictionary<int, VmlShape> InnerCollection { get { return innerCollection; } }
		protected internal int LastIndex { get { return lastIndex; } set { lastIndex = value; } }
		public int AddItem(VmlShape item) {
			VmlShapeCollectionAddHistoryItem history = new VmlShapeCollectionAddHistoryItem(sheet, this, item);
			sheet.Workbook.History.Add(history);
			history.Execute();
			// Read after Execute. When Execute applies the add item's RedoCore, LastIndex has been
			// incremented and the shape stored under it, so this is the new shape's id.
			return lastIndex;
		}
		public void Clear() {
			lastIndex = -1;
			innerCollection.Clear();
		}
		/// <summary>
		/// The index is a dictionary id, as in the indexer, and is not compacted afterwards.
		/// </summary>
		public void RemomeAt(int index) {
			VmlShapeCollectionRemoveHistoryItem historyItem = new VmlShapeCollectionRemoveHistoryItem(sheet, this, index);
			sheet.Workbook.History.Add(historyItem);
			historyItem.Execute();
		}
		public IEnumerator<VmlShape> GetEnumerator() {
			// The order follows Dictionary.Values, which is not guaranteed to match id order.
			return innerCollection.Values.GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
		protected internal void OnRangeInserting(InsertRangeNotificationContext context) {
			foreach(VmlShape shape in innerCollection.Values)
				shape.OnRangeInserting(context);
		}
		protected internal void OnRangeRemoving(RemoveRangeNotificationContext context) {
			foreach(VmlShape shape in innerCollection.Values)
				shape.OnRangeRemoving(context);
		}
	}
}
