/*
 * Caches unique ErrorBarsInfo values on top of UniqueItemsCache. Its default item is a plain
 * ErrorBarsInfo, and the unit converter is not used to build it.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	using DevExpress.Office;
	using DevExpress.Office.History;
	#region ErrorBarsInfoCache
	public class ErrorBarsInfoCache : UniqueItemsCache<ErrorBarsInfo> {
		#region Constructors
		public ErrorBarsInfoCache(DevExpress.Office.IDocumentModelUnitConverter converter)
			: base(converter) {
		}
		#endregion
		#region CreateDefaultItem
		protected override ErrorBarsInfo CreateDefaultItem(DevExpress.Office.IDocumentModelUnitConverter unitConverter) {
			return new ErrorBarsInfo();
		}
		#endregion
	}
	#endregion
}
