/*
 * Builds a cell range's precalculated formatting in two passes over a new
 * RangePrecalculatedFormatting. The first pass registers format indexes from tables and pivot
 * tables in the range on per-cell keys. The second pass queues one
 * ConditionalFormattingCalculationVisitor per area of each conditional format found for the range.
 * The builder only holds the model, the differential format cache and the range. Conditional rules
 * are evaluated later, when RangePrecalculatedFormatting is asked for a cell's format and runs the
 * queued visitors against that cell.
 */
using System.Collections.Generic;
using DevExpress.Office;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.TileLayout;
using DevExpress.Office.Drawing;
namespace DevExpress.XtraSpreadsheet.Model {
    public class PrecalculatedRangeFormatBuilder {
        #region Fields
        readonly DocumentModel documentModel;
        readonly DifferentialFormatCache differentialFormatCache;
        readonly CellRange range;
        #endregion
        public PrecalculatedRangeFormatBuilder(DocumentModel documentModel, CellRange range) {
            this.documentModel = documentModel;
            this.differentialFormatCache = documentModel.Cache.DifferentialFormatCache;
            this.range = range;
        }
        #region Calculate
        /// <summary>
        /// Tables must be registered before conditional formats, because AddTableFormatting creates
        /// the per-cell keys that the conditional pass then extends.
        /// </summary>
        public RangePrecalculatedFormatting Calculate() {
            RangePrecalculatedFormatting formatting = new RangePrecalculatedFormatting(documentModel, range);
            ApplyTableFormatting(formatting);
            ApplyConditionalFormattings(formatting);
            return formatting;
        }
        #endregion
        #region Table Formatting
        void ApplyTableFormatting(RangePrecalculatedFormatting formatting) {
            Worksheet sheet = (Worksheet)range.Worksheet;
            // Both tables and pivot tables contribute style elements, and they are added in this
            // order.
            List<Table> tablesInRange = sheet.Tables.GetItems(range, true);
            foreach (Table table in tablesInRange)
                ApplyTableFormatting(formatting, table);
            List<PivotTable> pivotTablesInRange = sheet.PivotTables.GetItems(range, true);
            foreach (PivotTable pivotTable in pivotTablesInRange)
                ApplyTableFormatting(formatting, pivotTable);
        }
        void ApplyTableFormatting(RangePrecalculatedFormatting formatting, ITableBase tableBase) {
            // Style elements are registered under their plain, non-negative index, so
            // FormattingMerger applies their fills right away rather than deferring them. Elements
            // whose range is null cover no cells and are skipped.
            foreach (TableStyleFormatRangeInfo formatRange in tableBase.GetStyleElementFormattingInfoes()) {
                CellRangeBase range = formatRange.Range;
                if(range != null) {
                    int formatIndex = formatRange.DifferentialFormatIndex;
                    ApplyTableFormatting(formatting, formatRange.Range, differentialFormatCache[formatIndex], formatIndex);
                }
            }
            // This runs after the style element loop, so the whole-table entry reaches each cell's
            // key after the style element entries do.
            ApplyTableElementsFormatting(formatting, tableBase);
        }
        void ApplyTableFormatting(RangePrecalculatedFormatting formatting, CellRangeBase range, DifferentialFormat format, int formatIndex) {
            DifferentialFormatSecondFlags flags = format.SecondFlags;
            bool hasBorder = flags.ApplyBorderFormat;
            bool gradientFill = flags.ApplyFillFormat && flags.FillType == ModelFillType.Gradient;
            // Each area is registered separately. AddTableFormatting intersects it with the
            // builder's range, so table cells outside that range get no key.
            foreach (CellRange area in range.GetAreasEnumerable())
                SetTableFormat(formatting, area, formatIndex);
        }
        void SetTableFormat(RangePrecalculatedFormatting formatting, CellRange range, int formatIndex) {
            formatting.AddTableFormatting(range, formatIndex);
        }
        void SetRangeFormat(LayoutTile tile, CellRange range, DifferentialFormat format, int formatIndex, bool hasGradientFill, bool hasBorder) {
        }
        void ApplyTableElementsFormatting(RangePrecalculatedFormatting formatting, ITableBase tableBase) {
            Table table = tableBase as Table;
            if (table == null)
                return;
            // Element 2 of the table's border formats is applied to the whole table range and is
            // marked deferred by the complemented index, so its fill is applied after conditional
            // formats.
            ApplyTableElementFormatting(formatting, table, table.Range, 2);
        }
        void ApplyTableElementFormatting(RangePrecalculatedFormatting formatting, Table table, CellRange range, int elementIndex) {
            ApplyDifferentialFormatting(formatting, range, table.BorderFormatIndexes[elementIndex]);
        }
        void ApplyDifferentialFormatting(RangePrecalculatedFormatting formatting, CellRange range, int formatIndex) {
            DifferentialFormat format = differentialFormatCache[formatIndex];
            // Formats whose both flag sets are default would change nothing, so they are skipped.
            if(!format.FirstFlags.IsDefault || !format.SecondFlags.IsDefault)
                ApplyTableFormatting(formatting, range, format, ~formatIndex);
        }
        #endregion
        #region Conditional Formattings
        void ApplyConditionalFormattings(RangePrecalculatedFormatting formatting) {
            Worksheet sheet = range.Worksheet as Worksheet;
            // The as-cast returns null for a range whose worksheet is not a Worksheet, and then no
            // conditional formats are queued. The table pass uses a direct cast instead.
            if (sheet == null)
                return;
            // The lookup uses only the range's top-left and bottom-right cells. When it finds
            // nothing, no visitor is queued, and cells get only table and cell formats.
            List<ConditionalFormatting> conditionalFormattings = sheet.ConditionalFormattings.GetConditionalFormattings(range.TopLeft, range.BottomRight);
            if (conditionalFormattings.Count > 0)
                ApplyConditionalFormattings(formatting, conditionalFormattings);
        }
        /// <summary>
        /// Expression rules with StopIfTrue are added first with priority saving, so later rules
        /// can be filtered by priority. The rest are then added in reverse list order.
        /// </summary>
        void ApplyConditionalFormattings(RangePrecalculatedFormatting formatting, List<ConditionalFormatting> conditionalFormattings) {
            int count = conditionalFormattings.Count;
            // Each flag marks a format already queued by the first loop, so the reverse loop skips
            // it and no format is queued twice.
            bool[] optimizeFlags = new bool[count];
            for (int startIndex = 0; startIndex < count; startIndex++) {
                ConditionalFormatting conditionalFormatting = conditionalFormattings[startIndex];
                if ((conditionalFormatting.Type == ConditionalFormattingType.Expression) && conditionalFormatting.StopIfTrue) {
                    ApplyConditionalFormatting(conditionalFormatting, formatting, true);
                    optimizeFlags[startIndex] = true;
                }
            }
            // Trace for the list [A (Expression, StopIfTrue), B, C]: the first loop queues A with
            // priority saving, and this loop queues C and then B without it. The visitors
            // therefore run per cell in the order A, C, B. Once A matches, C and B are skipped
            // unless their priority number is lower than A's.
            for (int i = count - 1; i >= 0; i--) {
                if (!optimizeFlags[i])
                    ApplyConditionalFormatting(conditionalFormattings[i], formatting, false);
            }
        }
        void ApplyConditionalFormatting(ConditionalFormatting conditionalFormatting, RangePrecalculatedFormatting formatting, bool saveCFPriority) {
            // A format spread over several areas yields one visitor per area. Each visitor shares
            // the same format and flag, and a cell only reaches the visitor whose area contains
            // it, through ContainsCell.
            foreach (CellRange cfRange in conditionalFormatting.CellRange.GetAreasEnumerable()) {
                ConditionalFormattingCalculationVisitor cfVisitor =
                    new ConditionalFormattingCalculationVisitor(conditionalFormatting, cfRange, saveCFPriority);
                formatting.AddConditionalFormatting(cfVisitor);
            }
        }
        #endregion
    }
}
