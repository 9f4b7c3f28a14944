/*
 * Caches unique sort condition infos and supplies the default item for the cache.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	using DevExpress.Office;
	public class SortConditionInfoCache : UniqueItemsCache<SortConditionInfo> {
		public SortConditionInfoCache(IDocumentModelUnitConverter unitConverter)
			: base(unitConverter) {
		}
		#region CreateDefaultItem
		protected override SortConditionInfo CreateDefaultItem(IDocumentModelUnitConverter unitConverter) {
			SortConditionInfo result = new SortConditionInfo();
			result.SortBy = SortBy.Value;
			result.IconSet = IconSetType.None;
			result.Descending = false;
			// The default sorts by value in ascending order, with no icon set and an icon id of
			// -1.
			result.IconId = -1;
			return result;
		}
		#endregion
	}
}
