/*
 * Caches SparklineGroupInfo items, using a newly constructed SparklineGroupInfo as the default
 * item.
 */
using DevExpress.Office;

namespace DevExpress.XtraSpreadsheet.Model {
	public class SparklineGroupInfoCache : UniqueItemsCache<SparklineGroupInfo> {
		public const int DefaultItemIndex = 0;
		#region с-tor
		public SparklineGroupInfoCache(IDocumentModelUnitConverter converter)
			: base(converter) {
		}
		#endregion
		protected override SparklineGroupInfo CreateDefaultItem(IDocumentModelUnitConverter unitConverter) {
			return new SparklineGroupInfo();
		}
	}
}
