/*
 * Reads and writes the gradient stop collection of a range. It adds helpers that build a changed
 * collection from the current value and write it back. Each helper returns the result of SetValue,
 * except a rejected removal, which returns false without writing.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;
using System.Drawing;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
    public class GradientFillStopsPropertyAccessor : RangeFormatsValuePropertyAccessor<IGradientStopCollection> {
        public GradientFillStopsPropertyAccessor(CellRangeBase range) : base(range) {
        }

        protected internal override FormatBasePropertyModifier<IGradientStopCollection> CreateModifier() {
            return new GradientFillStopsPropertyModifier();
        }

        protected internal bool AddGradientStop(double position, Color color) {
            // The new stop is created against this document model, then merged with the current
            // stops through the document's gradient stop cache into a new collection.
            var itemInfo = GradientStopInfo.Create(DocumentModel, position, color);
            var currentValue = GetValue();
            var cache = DocumentModel.Cache.GradientStopInfoCache;
            var newValue = GradientStopInfoIndexCollection.GetNewCollectionWithAddedInfo(currentValue, cache, itemInfo);
            return SetValue(newValue);
        }

        protected internal bool ClearGradientStops() {
            // Clearing writes the shared empty collection instead of removing stops one by one.
            return SetValue(GradientStopInfoIndexCollection.Empty);
        }

        protected internal bool RemoveAtGradientStop(int index) {
            var collection = GetValue();
            var count = collection.Count;
            // An empty collection or an index at or beyond Count returns false before anything is
            // written; for example, index 3 with 3 stops is rejected.
            if (count == 0 || index >= count)
                return false;

            var cache = DocumentModel.Cache.GradientStopInfoCache;
            var newValue = GradientStopInfoIndexCollection.GetNewCollectionWithRemoveAt(collection, index);
            return SetValue(newValue);
        }
    }
}
