/*
 * Caches unique group and outline settings. Its default item turns ApplyStyles off and turns
 * ShowColumnSumsRight and ShowRowSumsBelow on.
 */
#region Using Directives

using DevExpress.Office;

#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	#region GroupAndOutlinePropertiesInfo
	public class GroupAndOutlinePropertiesInfoCache : UniqueItemsCache<GroupAndOutlinePropertiesInfo> {
		public GroupAndOutlinePropertiesInfoCache(IDocumentModelUnitConverter unitConverter) : base(unitConverter) {
		}
		/// <summary>
		/// The unit converter is not used here, because none of these defaults depends on units.
		/// </summary>
		protected override GroupAndOutlinePropertiesInfo CreateDefaultItem(IDocumentModelUnitConverter unitConverter) {
			GroupAndOutlinePropertiesInfo result = new GroupAndOutlinePropertiesInfo();
			result.ApplyStyles = false;
			result.ShowColumnSumsRight = true;
			result.ShowRowSumsBelow = true;
			return result;
		}
	}
	#endregion
}
