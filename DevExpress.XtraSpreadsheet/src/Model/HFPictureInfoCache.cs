/*
 * Caches HFPictureInfo values. DefaultItemIndex is 0, and CreateDefaultItem supplies a freshly
 * constructed HFPictureInfo with its standard defaults.
 */
using DevExpress.Office;

namespace DevExpress.XtraSpreadsheet.Model {
    public class HFPictureInfoCache : UniqueItemsCache<HFPictureInfo> {
        public const int DefaultItemIndex = 0;

        public HFPictureInfoCache(IDocumentModelUnitConverter converter) 
            : base(converter) {
        }

        protected override HFPictureInfo CreateDefaultItem(IDocumentModelUnitConverter unitConverter) {
            return new HFPictureInfo();
        }
    }
}
