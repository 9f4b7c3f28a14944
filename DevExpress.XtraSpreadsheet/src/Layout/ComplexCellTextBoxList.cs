/*
 * A chunked list of ComplexCellTextBox items that adds no members of its own.
 */
using DevExpress.Office.Utils;
namespace DevExpress.XtraSpreadsheet.Layout {
    public class ComplexCellTextBoxList : ChunkedList<ComplexCellTextBox> {
    }
}
