/*
 * Sort field collection that adds a parameterless Add and Clear to its base.
 */
using DevExpress.Office;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
    public interface TableSortFieldCollection : ISimpleCollection<TableSortField> {
        void Add();
        void Clear();
    }
}
