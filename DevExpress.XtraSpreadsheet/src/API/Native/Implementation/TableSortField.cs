/*
 * Describes one table sort field: its key range, order, priority and sort target. Key is
 * read-only, so ModifyKey is the way to change it, and Delete removes the field.
 */
using System;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
    public interface TableSortField {
        bool CustomOrder { get; }
        TableSortDataOption DataOption { get; set; }
        DevExpress.Spreadsheet.Range Key { get; }
        void ModifyKey(DevExpress.Spreadsheet.Range newRange);
        TableSortOrder SortOrder { get; set; }
        long Priority { get; set; }
        TableSortOn SortOn { get; set; }
        object SortOnValue { get; }
        void Delete();
    }
}
