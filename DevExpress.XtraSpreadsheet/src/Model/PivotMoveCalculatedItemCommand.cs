/*
 * Moves one calculated item within a pivot cache's collection by a signed offset, clamping the
 * target position to the collection's bounds. Only when the position actually changes does it
 * invalidate the calculated data of each pivot table, on any sheet, that uses this cache, each
 * inside its own transaction.
 */
using System;
using System.Linq;
using DevExpress.Office.Localization;
using DevExpress.Office.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
    public class PivotMoveCalculatedItemCommand : PivotCacheErrorHandledCommand {
        int offset;
        int calculatedItemIndex;
        public PivotMoveCalculatedItemCommand(PivotCache cache, int calculatedItemIndex, int offset, IErrorHandler errorHandler)
            : base(errorHandler, cache) {
            ValueChecker.CheckValue(calculatedItemIndex, 0, cache.CalculatedItems.Count);
            this.offset = offset;
            this.calculatedItemIndex = calculatedItemIndex;
        }
        protected internal override void ExecuteCore() {
            PivotCacheCalculatedItemCollection items = PivotCache.CalculatedItems;
            // Example: index 1 with offset -5 clamps to 0, and with 4 items an offset of +10 from
            // index 1 clamps to 3.
            int newItemIndex = calculatedItemIndex + offset;
            if(newItemIndex < 0)
                newItemIndex = 0;
            else if(newItemIndex >= items.Count)
                newItemIndex = items.Count - 1;
            if(newItemIndex != calculatedItemIndex) {
                items.Move(calculatedItemIndex, newItemIndex);
                NotifyRelatedPivotTables();
            }
        }
        void NotifyRelatedPivotTables() {
            foreach(Worksheet sheet in DocumentModel.Sheets) {
                foreach(PivotTable table in sheet.PivotTables) {
                    if(table.Cache == PivotCache) {
                        // The finally block runs EndTransaction even if invalidation throws, so
                        // each begin is paired with an end.
                        table.BeginTransaction(ErrorHandler);
                        try {
                            table.CalculationInfo.InvalidateCalculatedCache();
                        }
                        finally {
                            table.EndTransaction();
                        }
                    }
                }
            }
        }
    }
}
