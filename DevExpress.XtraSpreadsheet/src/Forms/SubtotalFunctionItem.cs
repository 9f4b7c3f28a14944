/*
 * Builds the list of aggregate choices shown by a subtotal form. Each item joins a localized name
 * and a display text to a function index. The list order decides the order in which the choices
 * appear. Equality and hashing look only at the index, so lookups and comparisons match items by
 * function, whatever their text. ToString returns the display text, which a list control can show
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Forms {
    public class SubtotalFunctionItem {
        private string name;
        private string displayName;
        private int index;
        /// <summary>
        /// Builds a new list on each call, with localized strings read at that moment. Sum comes
        /// first with index 9; the other indexes follow their own numbering, not list position.
        /// </summary>
        public static List<SubtotalFunctionItem> GetSubtotalFormItems() {
            List<SubtotalFunctionItem> items = new List<SubtotalFunctionItem>();

            items.Add(new SubtotalFunctionItem(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_Subtotal_SumName), XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FunctionsInsertSum), 9));
            items.Add(new SubtotalFunctionItem(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FunctionsInsertCount), 3));
            items.Add(new SubtotalFunctionItem(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FunctionsInsertAverage), 1));
            items.Add(new SubtotalFunctionItem(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FunctionsInsertMax), 4));
            items.Add(new SubtotalFunctionItem(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FunctionsInsertMin), 5));
            items.Add(new SubtotalFunctionItem(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FunctionsInsertProduct), 6));
            // Shares its Name with the index-3 count item but shows different text, so only the
            // index and display text tell the two apart.
            items.Add(new SubtotalFunctionItem(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FunctionsInsertCount), XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FunctionsInsertCountNumbers), 2));
            items.Add(new SubtotalFunctionItem(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FunctionsInsertStdDev), 7));
            items.Add(new SubtotalFunctionItem(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FunctionsInsertStdDevp), 8));
            items.Add(new SubtotalFunctionItem(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FunctionsInsertVar), 10));
            items.Add(new SubtotalFunctionItem(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FunctionsInsertVarp), 11));

            return items;
        }

        /// <summary>
        /// Uses the name as the display text as well.
        /// </summary>
        public SubtotalFunctionItem(string name, int index)
            : this(name, name, index) {
        }
        public SubtotalFunctionItem(string name, string displayName, int index) {
            this.name = name;
            this.displayName = displayName;
            this.index = index;
        }
        public string Name {
            get { return name; }
        }
        public int Index {
            get { return index; }
        }
        /// <summary>
        /// Only the index counts. A null argument or an object of another type gives false.
        /// </summary>
        public override bool Equals(object obj) {
            SubtotalFunctionItem item = obj as SubtotalFunctionItem;
            if(item == null)
                return false;
            return item.index == index;
        }
        /// <summary>
        /// Hashes the index alone, so items that are equal always get the same hash.
        /// </summary>
        public override int GetHashCode() {
            return index.GetHashCode();
        }
        /// <summary>
        /// Gives the display text, not Name. The Sum item therefore shows its menu text while its
        /// Name is the caption string.
        /// </summary>
        public override string ToString() {
            return displayName;
        }
    }
}
