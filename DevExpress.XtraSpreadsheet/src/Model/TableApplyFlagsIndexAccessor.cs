/*
 * Lets the shared index-history machinery read and change a table's cell-style apply flags. Unlike
 * a cache index, the stored index is the flags' PackedValues itself, so GetInfo rebuilds the info
 * directly from ApplyFlagsIndex and every index is accepted. During a batch update the pending
 * info lives on the table's TableBatchUpdateHelper. InitializeDeferredInfo or CopyDeferredInfo
 * seeds it, and ApplyDeferredChanges hands it to Table.ReplaceInfo with the batch's change
 * actions.
 */
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.Office;
using DevExpress.Office.History;
namespace DevExpress.XtraSpreadsheet.Model {
	#region TableApplyFlagsIndexAccessor
	public class TableApplyFlagsIndexAccessor : IIndexAccessor<Table, TableCellStyleApplyFlagsInfo, DocumentModelChangeActions> {
		#region IIndexAccessorBase<Table> Members
		public int GetIndex(Table owner) {
			return owner.ApplyFlagsIndex;
		}
		public int GetDeferredInfoIndex(Table owner) {
			return GetInfoIndex(owner, GetDeferredInfo(owner.BatchUpdateHelper));
		}
		public void SetIndex(Table owner, int value) {
			owner.AssignApplyFlagsIndex(value);
		}
		#endregion
		#region IIndexAccessor<Table,TableCellStyleApplyFlagsInfo,DocumentModelChangeActions> Members
		public int GetInfoIndex(Table owner, TableCellStyleApplyFlagsInfo value) {
			return value.PackedValues;
		}
		public TableCellStyleApplyFlagsInfo GetInfo(Table owner) {
			TableCellStyleApplyFlagsInfo result = new TableCellStyleApplyFlagsInfo();
			result.PackedValues = owner.ApplyFlagsIndex;
			return result;
		}
		/// <summary>
		/// Any int is a valid packed value, so no range check is made.
		/// </summary>
		public bool IsIndexValid(Table owner, int index) { 
			return true;
		}
		public IndexChangedHistoryItemCore<DocumentModelChangeActions> CreateHistoryItem(Table owner) {
			return new TableApplyFlagsIndexChangeHistoryItem(owner);
		}
		/// <summary>
		/// The helper must be a TableBatchUpdateHelper; any other type makes the cast throw.
		/// </summary>
		public TableCellStyleApplyFlagsInfo GetDeferredInfo(MultiIndexBatchUpdateHelper helper) {
			return ((TableBatchUpdateHelper)helper).ApplyFlagsInfo;
		}
		/// <summary>
		/// Stores a Clone() of info instead of the caller's instance, so later edits to that object
		/// do not reach the pending batch state.
		/// </summary>
		public void SetDeferredInfo(MultiIndexBatchUpdateHelper helper, TableCellStyleApplyFlagsInfo info) {
			((TableBatchUpdateHelper)helper).ApplyFlagsInfo = info.Clone();
		}
		public void InitializeDeferredInfo(Table owner) {
			SetDeferredInfo(owner.BatchUpdateHelper, GetInfo(owner));
		}
		public void CopyDeferredInfo(Table owner, Table from) {
			SetDeferredInfo(owner.BatchUpdateHelper, GetInfo(from));
		}
		public bool ApplyDeferredChanges(Table owner) {
			return owner.ReplaceInfo(this, GetDeferredInfo(owner.BatchUpdateHelper), owner.GetBatchUpdateChangeActions());
		}
		#endregion
	}
	#endregion
}
