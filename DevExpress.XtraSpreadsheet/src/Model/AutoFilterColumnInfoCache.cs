/*
 * Cache of shared AutoFilterColumnInfo items whose default item describes a column with no filter
 * set: a null dynamic filter type, no icon set, -1 in all four doubles and the icon id, a visible
 * filter button, and the cell-fill and top-order flags switched on.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region AutoFilterColumnInfoCache
	public class AutoFilterColumnInfoCache : Office.UniqueItemsCache<AutoFilterColumnInfo> {
		public const int DefaultItemIndex = 0;
		public AutoFilterColumnInfoCache(Office.IDocumentModelUnitConverter unitConverter)
			: base(unitConverter) {
		}
		protected override AutoFilterColumnInfo CreateDefaultItem(Office.IDocumentModelUnitConverter unitConverter) {
			AutoFilterColumnInfo info = new AutoFilterColumnInfo();
			info.DynamicFilterType = DynamicFilterType.Null;
			info.DynamicMaxValue = -1;
			info.DynamicMinValue = -1;
			info.FilterByCellFill = true;
			info.Top10FilterType = Top10FilterType.Count;
			info.FilterByTopOrder = true;
			info.FilterDoubleValue = -1;
			info.HiddenAutoFilterButton = false;
			info.IconId = -1;
			info.IconSetType = IconSetType.None;
			info.ShowFilterButton = true;
			info.TopOrBottomDoubleValue = -1;
			return info;
		}
	}
	#endregion
}
