/*
 * Caches DataTableInfo items as unique shared entries; when a default item is needed, it is a
 * DataTableInfo built with its parameterless constructor.
 */
namespace DevExpress.XtraSpreadsheet.Model {
    #region DataTableInfoCache
    public class DataTableInfoCache : DevExpress.Office.UniqueItemsCache<DataTableInfo> {
        public DataTableInfoCache(DevExpress.Office.IDocumentModelUnitConverter converter) : base(converter) {
        }
        protected override DataTableInfo CreateDefaultItem(DevExpress.Office.IDocumentModelUnitConverter unitConverter) {
            return new DataTableInfo();
        }
    }
    #endregion
}
