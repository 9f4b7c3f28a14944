/*
 * Keeps DrawingObjectInfo items in a UniqueItemsCache and supplies the cache's default item.
 */
#region Using Directives

using DevExpress.Office;
#endregion

namespace DevExpress.XtraSpreadsheet.Model {
	public class DrawingObjectInfoCache : UniqueItemsCache<DrawingObjectInfo> {
		public const int DrawingInfoIndex = 0;
		public DrawingObjectInfoCache(IDocumentModelUnitConverter converter)
			: base(converter) {
		}
		#region Overrides of UniqueItemsCache<DrawingObjectInfo>
		/// <summary>
		/// The default locks and prints with the sheet and leaves the other three flags cleared.
		/// Its title, description and hyperlink strings are empty rather than null, while Macro
		/// stays null.
		/// </summary>
		protected override DrawingObjectInfo CreateDefaultItem(IDocumentModelUnitConverter unitConverter) {
			DrawingObjectInfo info = new DrawingObjectInfo();
			info.LocksWithSheet = true;
			info.PrintsWithSheet = true;
			info.Title = "";
			info.Description = "";
			info.HyperlinkClickTargetFrame = "";
			info.HyperlinkClickTooltip = "";
			info.HyperlinkClickUrl = "";
			return info;
		}
		#endregion
	}
}
