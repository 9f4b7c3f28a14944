/*
 * Supports reordering and deleting the calculated items of a pivot table. GetCalculatedItems
 * builds one "name = formula" line per item, and the caller stores that list in CalculatedItems.
 * CalculatedItem tracks the selected line, and the move and delete states come from that line's
 * position in the list.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
    using System;
    using System.Collections.Generic;
    using DevExpress.XtraSpreadsheet.Commands;
    using DevExpress.XtraSpreadsheet.Model;

    public class PivotTableCalculatedItemSolveOrderViewModel : ViewModelBase {
        ISpreadsheetControl control;
        string calculatedItem;

        public PivotTableCalculatedItemSolveOrderViewModel(ISpreadsheetControl control) {
            this.control = control;
        }

        public PivotTable PivotTable { get; set; }
        public IErrorHandler ErrorHandler { get { return control.InnerControl.ErrorHandler; } }

        public List<string> CalculatedItems { get; set; }
        public string CalculatedItem {
            get { return calculatedItem; }
            set {
                if(CalculatedItem == value)
                    return;
                calculatedItem = value;
                OnPropertyChanged("CalculatedItem");
                // MoveDownEnabled and DeleteEnabled also depend on the selection.
                OnPropertyChanged("MoveUpEnabled");
                OnPropertyChanged("MoveDownEnabled");
                OnPropertyChanged("DeleteEnabled");
            }
        }
        /// <summary>
        /// Returns -1 when nothing is selected or the selected line is not in the list.
        /// </summary>
        public int CalculatedItemIndex { get { return CalculatedItems.IndexOf(calculatedItem); } }

        /// <summary>
        /// The first line cannot move up and the last cannot move down, and with nothing selected
        /// all three states are false. For example, with 3 lines and the last one selected, the
        /// index 2 equals Count - 1, so MoveDownEnabled is false.
        /// </summary>
        public bool MoveUpEnabled { get { return calculatedItem != null && CalculatedItemIndex != 0; } }
        public bool MoveDownEnabled { get { return calculatedItem != null && CalculatedItemIndex != CalculatedItems.Count - 1; } }
        public bool DeleteEnabled { get { return calculatedItem != null; } }

        public List<string> GetCalculatedItems(PivotTable table) {
            List<string> calculatedItems = new List<string>();
            // Items, names and formulas all come from the table passed in.
            foreach(CalculatedObjectAdapter item in PivotListFormulasCommand.GetItems(table)) {
                calculatedItems.Add(item.GetName(table) + " = " + item.GetFormula(table));
            }
            return calculatedItems;
        }
    }
}
