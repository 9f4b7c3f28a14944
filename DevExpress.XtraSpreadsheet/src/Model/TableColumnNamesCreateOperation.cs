/*
 * Generates successive default names for table columns inserted at a given position. Init takes
 * the name of the column just before that position. If that name ends in digits, ignoring trailing
 * spaces, counting continues from that number with the text before the digits as the prefix.
 * Otherwise counting starts from the localized default prefix. Each GetNextName call returns the
 * next unused name, and it starts a nested counting sequence when the next plain number is already
 * taken.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Model {
    public class TableColumnNamesCreateOperation {
        string prefix;
        int currentPostfix;
        int lastPostfix;
        bool isCustomNameGenerate;
        string rightSpaces;

        public void Init(TableColumnInfoCollection columns, int startPosition) {
            string defaultPrefix = XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.DefaultInitialTableColumnNamePrefix);
            if (startPosition == 0) {
                InitPrefixPostfix(defaultPrefix, 0);
                return;
            }
            // For example, with the previous name "Sales12 " the trailing space goes to
            // rightSpaces. The digit loop reads 2 and then 1 to give 12, and the prefix becomes
            // "Sales".
            prefix = columns[startPosition - 1].Name;
            string cutEndSpacesName = prefix.TrimEnd(new char[] { ' ' });
            rightSpaces = prefix.Remove(0, cutEndSpacesName.Length);
            int i = cutEndSpacesName.Length - 1;
            int pos = 0;
            int coef = 1;
            while (i >= 0) {
                char curChar = cutEndSpacesName[i];
                if (!Char.IsDigit(curChar))
                    break;
                pos += ((int)curChar - 48) * coef;
                i--;
                coef *= 10;
                isCustomNameGenerate = true;
            }

            if (isCustomNameGenerate)
                InitPrefixPostfix(i >= 0 ? cutEndSpacesName.Remove(i + 1) : string.Empty, pos);
            else
                InitPrefixPostfix(defaultPrefix, 0);
        }

        public string GetNextName(TableColumnInfoCollection columns) {
            if (isCustomNameGenerate)
                return GetNextNameCore(columns);
            // In the default sequence, the first call starts at postfix 1 and searches upward for
            // a free name. Later calls check only the next number.
            if (currentPostfix == 0) {
                currentPostfix++;
                return GetNameCore(columns);
            }
            return GetNextNameCore(columns);
        }

        void InitPrefixPostfix(string prefix, int postfix) {
            this.prefix = prefix;
            this.currentPostfix = postfix;
            this.lastPostfix = -1;
        }

        string GetNameCore(TableColumnInfoCollection columns) {
            CalculateCurrentPostfix(columns);
            return GetName(prefix, currentPostfix);
        }

        string GetNextNameCore(TableColumnInfoCollection columns) {
            // If prefix plus the next number exists, such as "Sales13", the last issued name plus
            // rightSpaces becomes the new prefix and counting restarts at 2. The search then
            // begins at "Sales12 2".
            if (ContainsColumnName(columns, GetName(prefix, currentPostfix + 1))) {
                string nameWithoutSpaces = GetName(prefix, currentPostfix) + rightSpaces;
                InitPrefixPostfix(nameWithoutSpaces, 2);
                return GetNameCore(columns);
            }

            return GetName(prefix, ++currentPostfix);
        }

        string GetName(string prefix, int postfix) {
            return string.Format("{0}{1}", prefix, postfix.ToString());
        }

        void CalculateCurrentPostfix(TableColumnInfoCollection columns) {
            string sName = GetName(prefix, currentPostfix);
                while (ContainsColumnName(columns, sName))
                    sName = GetName(prefix, ++currentPostfix);
        }

        bool ContainsColumnName(TableColumnInfoCollection columns, string name) {
            // lastPostfix is the highest postfix found taken for the current prefix, and any
            // postfix at or below it counts as taken without a lookup. InitPrefixPostfix resets
            // lastPostfix to -1 for each new prefix.
            if (currentPostfix <= lastPostfix)
                return true;
            bool isContainsName = columns.ContainsName(name);
            if (isContainsName)
                lastPostfix = currentPostfix;
            return isContainsName;
        }
    }
}
