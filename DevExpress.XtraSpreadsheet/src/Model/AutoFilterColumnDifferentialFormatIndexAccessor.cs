/*
 * Lets the generic index machinery read and change an auto-filter column's differential format,
 * which the column stores only as an index into the document model's shared
 * DifferentialFormatCache. Outside a batch, GetInfo resolves FormatIndex through that cache.
 * During a batch, InitializeDeferredInfo or CopyDeferredInfo places a clone on the column's batch
 * helper, edits go to that clone, and ApplyDeferredChanges hands it to owner.ReplaceInfo together
 * with the batch's change actions.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	public class AutoFilterColumnDifferentialFormatIndexAccessor : Office.IIndexAccessor<AutoFilterColumn, DifferentialFormat, DocumentModelChangeActions> {
		public int GetInfoIndex(AutoFilterColumn owner, DifferentialFormat value) {
			return GetInfoCache(owner).GetItemIndex(value);
		}
		public DifferentialFormat GetInfo(AutoFilterColumn owner) {
			return GetInfoCache(owner)[GetIndex(owner)];
		}
		public DifferentialFormat GetDeferredInfo(Office.MultiIndexBatchUpdateHelper helper) {
			return ((AutoFilterColumnBatchUpdateHelper)helper).DifferentialFormat;
		}
		public void SetDeferredInfo(Office.MultiIndexBatchUpdateHelper helper, DifferentialFormat info) {
			((AutoFilterColumnBatchUpdateHelper)helper).DifferentialFormat = info.Clone();
		}
		public int GetIndex(AutoFilterColumn owner) {
			return owner.FormatIndex;
		}
		public void SetIndex(AutoFilterColumn owner, int value) {
			owner.AssignFormatIndex(value);
		}
		public bool IsIndexValid(AutoFilterColumn owner, int index) {
			return index < GetInfoCache(owner).Count;
		}
		public int GetDeferredInfoIndex(AutoFilterColumn owner) {
			return GetInfoIndex(owner, GetDeferredInfo(owner.BatchUpdateHelper));
		}
		public void InitializeDeferredInfo(AutoFilterColumn owner) {
			SetDeferredInfo(owner.BatchUpdateHelper, GetInfo(owner));
		}
		public void CopyDeferredInfo(AutoFilterColumn owner, AutoFilterColumn from) {
			SetDeferredInfo(owner.BatchUpdateHelper, GetInfo(from));
		}
		public bool ApplyDeferredChanges(AutoFilterColumn owner) {
			return owner.ReplaceInfo(this, GetDeferredInfo(owner.BatchUpdateHelper), owner.GetBatchUpdateChangeActions());
		}
		public Office.History.IndexChangedHistoryItemCore<DocumentModelChangeActions> CreateHistoryItem(AutoFilterColumn owner) {
			return new History.AutoFilterColumnDifferentialFormatIndexChangeHistoryItem(owner);
		}
		Office.UniqueItemsCache<DifferentialFormat> GetInfoCache(AutoFilterColumn owner) {
			return owner.DocumentModel.Cache.DifferentialFormatCache;
		}
	}
}
