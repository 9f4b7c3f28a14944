/*
 * Supplies RunFontInfo.CreateDefault as the default item of a unique-items cache of run fonts and
 * exposes 0 as DefaultItemIndex; the unit converter goes to the base constructor and is not used
 * when building the default.
 */
#region Using Directives

using DevExpress.Export;
using DevExpress.Export.Xl;
using DevExpress.Office;
using DevExpress.Office.Model;
using DevExpress.Office.History;
using DevExpress.Office.Drawing;

#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	#region RunFontInfoCache
	public class RunFontInfoCache : UniqueItemsCache<RunFontInfo> {
		internal const int DefaultItemIndex = 0;
		public RunFontInfoCache(IDocumentModelUnitConverter unitConverter)
			: base(unitConverter) {
		}
		#region Overrides
		protected override RunFontInfo CreateDefaultItem(IDocumentModelUnitConverter unitConverter) {
			return RunFontInfo.CreateDefault();
		}
		#endregion
	}
	#endregion
}
