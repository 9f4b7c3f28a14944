/*
 * Refreshes each pivot cache in the command's collection whose EnableRefresh flag is set, sharing
 * one error handler across all of them.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	public class PivotCacheRefreshAllCommand : PivotCacheCollectionErrorHandledCommand {
		public PivotCacheRefreshAllCommand(PivotCacheCollection pivotCaches, IErrorHandler errorHandler)
			: base(pivotCaches, errorHandler) {
		}
		protected internal override void ExecuteCore() {
			foreach (PivotCache cache in PivotCaches) {
				if (cache.EnableRefresh)
					cache.Refresh(ErrorHandler);
			}
		}
		protected internal override bool Validate() {
			PivotCacheCollection pivotCaches = DocumentModel.PivotCaches;
			foreach (PivotCache cache in pivotCaches) {
				// Validation walks the document model's caches rather than the command's
				// collection, and fails on the first cache that the single-cache refresh command
				// rejects.
				if (!new PivotCacheRefreshCommand(ErrorHandler, cache).Validate())
					return false;
			}
			return true;
		}
	}
}
