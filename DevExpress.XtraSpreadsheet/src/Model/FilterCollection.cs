/*
 * Stores a worksheet's filter values as an undoable string collection tied to the workbook. Each
 * add, range add, clear or removal first calls ResetFilteredRanges on the sheet and then hands off
 * to the base collection.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	using DevExpress.Office;
	using DevExpress.Office.History;
	using DevExpress.Office.Utils;
	using DevExpress.XtraSpreadsheet.Model.History;
	using System.Collections.Generic;
	public class FilterCollection : UndoableStringCollection {
		#region Fields
		Worksheet sheet;
		#endregion
		public FilterCollection(Worksheet sheet)
			: base(sheet.Workbook) {
			this.sheet = sheet;
		}
		#region AddCore
		public override int AddCore(string item) {
			// Any change to the filter values can change which rows pass the filter, so the
			// sheet's filtered ranges are cleared first.
			this.sheet.ResetFilteredRanges();
			return base.AddCore(item);
		}
		#endregion
		#region AddRangeCore
		public override void AddRangeCore(IEnumerable<string> collection) {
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
}
