/*
 * Pairs a pivot field index with an item index in that field, pinning one item in a sort-area
 * reference.
 */
namespace DevExpress.XtraSpreadsheet.Model  {
    public class PivotItemReference {
        public int FieldIndex { get; set; }
        public int ItemIndex { get; set; }
        public PivotItemReference(int fieldIndex, int itemIndex) {
            FieldIndex = fieldIndex;
            ItemIndex = itemIndex;
        }
    }
}
