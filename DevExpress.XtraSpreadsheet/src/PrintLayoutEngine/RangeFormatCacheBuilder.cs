/*
 * Builds one RangeFormatCache for a print range by running the conditional formatting, table,
 * pivot table and column builders in that fixed order. All of them work on the same cache through
 * one shared RangeFormatCacheUpdater. A source merged later is split against pieces placed
 * earlier, so the order decides whose provider gets cloned and whose merge callback runs on
 * overlaps. FormattingOwnerType flags choose which sources take part.
 */
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
    using DevExpress.XtraSpreadsheet.Model;
    public class RangeFormatCacheBuilder {
        readonly RangeFormatCacheUpdater updater = new RangeFormatCacheUpdater();
        readonly ConditionalFormattingsRangeFormatsCacheBuilder cfsBuilder = new ConditionalFormattingsRangeFormatsCacheBuilder();
        readonly TablesRangeFormatsCacheBuilder tablesBuilder = new TablesRangeFormatsCacheBuilder();
        readonly PivotTablesRangeFormatsCacheBuilder pivotsBuilder = new PivotTablesRangeFormatsCacheBuilder();
        readonly ColumnsRangeFormatsCacheBuilder columnsBuilder = new ColumnsRangeFormatsCacheBuilder();
        /// <summary>
        /// Each call starts from a fresh cache; the updater and builders held in the fields are
        /// reused across calls.
        /// </summary>
        public RangeFormatCache Build(CellRange printRange, FormattingOwnerType type) {
            RangeFormatCache result = new RangeFormatCache();
            this.Populate(result, printRange, type);
            return result;
        }
        protected virtual void Populate(RangeFormatCache cache, CellRange printRange, FormattingOwnerType type) {
            CellPosition topLeft = printRange.TopLeft;
            CellPosition bottomRight = printRange.BottomRight;
            // The explicit cast means the print range must belong to a Worksheet; any other owner
            // type throws InvalidCastException.
            Worksheet worksheet = (Worksheet)printRange.Worksheet;
            this.Populate(cache, worksheet.ConditionalFormattings, topLeft, bottomRight, type);
            this.Populate(cache, worksheet.Tables, topLeft, bottomRight, type);
            this.Populate(cache, worksheet.PivotTables, topLeft, bottomRight, type);
            this.Populate(cache, worksheet.Columns, topLeft, bottomRight, type);
        }
        /// <summary>
        /// Flag test by bitwise AND: type Table | Column admits tables and columns only, and even a
        /// selected source is skipped when its collection is empty.
        /// </summary>
        bool CheckPopulate(FormattingOwnerType processedType, FormattingOwnerType checkedType, int count) {
            return (processedType & checkedType) != 0 && count > 0;
        }
        void Populate(RangeFormatCache cache, ConditionalFormattingCollection conditionalFormattings, CellPosition topLeft, CellPosition bottomRight, FormattingOwnerType type) {
            if (this.CheckPopulate(type, FormattingOwnerType.ConditionalFormatting, conditionalFormattings.Count))
                this.cfsBuilder.Build(cache, this.updater, conditionalFormattings, topLeft, bottomRight);
        }
        void Populate(RangeFormatCache cache, TableCollection tables, CellPosition topLeft, CellPosition bottomRight, FormattingOwnerType type) {
            if (this.CheckPopulate(type, FormattingOwnerType.Table, tables.Count))
                this.tablesBuilder.Build(cache, this.updater, tables, topLeft, bottomRight);
        }
        void Populate(RangeFormatCache cache, PivotTableCollection pivotTables, CellPosition topLeft, CellPosition bottomRight, FormattingOwnerType type) {
            if (this.CheckPopulate(type, FormattingOwnerType.PivotTable, pivotTables.Count))
                this.pivotsBuilder.Build(cache, this.updater, pivotTables, topLeft, bottomRight);
        }
        void Populate(RangeFormatCache cache, ColumnCollection columns, CellPosition topLeft, CellPosition bottomRight, FormattingOwnerType type) {
            if (this.CheckPopulate(type, FormattingOwnerType.Column, columns.Count))
                this.columnsBuilder.Build(cache, this.updater, columns, topLeft, bottomRight);
        }
    }
}
