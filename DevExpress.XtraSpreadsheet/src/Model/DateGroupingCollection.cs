/*
 * Keeps a worksheet's date groupings in an undoable collection tied to the workbook. Each add,
 * range add, clear or removal resets the sheet's filtered ranges before changing the list.
 * DeserializeItem rebuilds an item from history by reading an integer and resolving it through the
 * reader.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.Office.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
	#region DateGroupingCollection
	public class DateGroupingCollection : UndoableCollection<DateGrouping> {
		public DateGroupingCollection(Worksheet worksheet)
			: base(worksheet.Workbook) {
			this.sheet = worksheet;
		}
		#region Fields
		Worksheet sheet;
		#endregion
		/// <summary>
		/// Scans the list and compares with groupingInfo.Equals on each item's Info, returning true
		/// on the first match; an empty list gives false without calling Equals.
		/// </summary>
		public bool ContainsInfo(DateGroupingInfo groupingInfo) {
			int count = InnerList.Count;
			if (count == 0)
				return false;
			for (int i = 0; i < count; i++) {
				DateGrouping item = this.InnerList[i];
				if (groupingInfo.Equals(item.Info))
					return true;
			}
			return false;
		}
		#region DeserializeItem
		public override DateGrouping DeserializeItem(IHistoryReader reader) {
			return reader.GetObject(reader.ReadInt32()) as DateGrouping;
		}
		#endregion
		#region AddCore
		public override int AddCore(DateGrouping item) {
			// The reset runs before the base add, so the cached filter state is dropped even if
			// the add then fails.
			this.sheet.ResetFilteredRanges();
			return base.AddCore(item);
		}
		#endregion
		#region AddRangeCore
		public override void AddRangeCore(IEnumerable<DateGrouping> collection) {
			this.sheet.ResetFilteredRanges();
			base.AddRangeCore(collection);
		}
		#endregion
		#region ClearCore
		public override void ClearCore() {
			this.sheet.ResetFilteredRanges();
			base.ClearCore();
		}
		#endregion
		#region RemoveAtCore
		public override void RemoveAtCore(int index) {
			this.sheet.ResetFilteredRanges();
			base.RemoveAtCore(index);
		}
		#endregion
	}
	#endregion
}
