/*
 * Creates a table's initial columns from its header row, one column per header cell, each named
 * after its cell's display text. Empty cells get the localized default prefix plus a counter, and
 * repeated texts get a numeric suffix. Each generated name is checked against names already
 * assigned and against the texts of header cells further right. One counter, currentPostfix,
 * serves both default names and suffixes, and lastPostfix records the value last issued. Cells are
 * read one at a time until the first name check, which scans all remaining cells once into a cache
 * that is used from then on.
 */
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Localization;
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
    public class TableColumnsInitialCreationCommand : SpreadsheetModelCommand {
        readonly Table table;
        readonly int leftTableColumnIndex;
        readonly int rightTableColumnIndex;
        readonly Row headerRow;
        readonly string defaultColumnNamePrefix;
        readonly HashSet<string> usedNames;
        
        DisplayTextFromExistingHeaderCellsCache displayTextCache;
        DisplayTextFromExistingHeaderCellsCache partialInitializedDisplayTextFromExistingHeaderCellsCache;
        
        int currentPostfix;
        int lastPostfix;

        public TableColumnsInitialCreationCommand(Table table)
            : base(table.Worksheet) {
            this.table = table;
            this.defaultColumnNamePrefix = XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.DefaultInitialTableColumnNamePrefix);
            this.usedNames = new HashSet<string>(StringExtensions.ComparerInvariantCultureIgnoreCase);
            this.displayTextCache = null;
            this.partialInitializedDisplayTextFromExistingHeaderCellsCache = new DisplayTextFromExistingHeaderCellsCache();

            this.currentPostfix = 1;
            this.lastPostfix = -1;

            // Without a header range, the column bounds stay 0 and headerRow stays null.
            CellRange headersRange = table.TryGetHeadersRowRange();
            if (headersRange == null)
                return;
            leftTableColumnIndex = headersRange.LeftColumnIndex;
            rightTableColumnIndex = headersRange.RightColumnIndex;
            headerRow = Worksheet.Rows[headersRange.TopRowIndex];
        }

        protected internal override bool Validate() {
            return table.HasHeadersRow;
        }

        protected internal override void ExecuteCore() {
            // There is one column per header cell, with relative indices 0 to count-1. A header
            // spanning columns B to D gives 3.
            int columnsCount = rightTableColumnIndex - leftTableColumnIndex + 1;
            for (int i = 0; i < columnsCount; i++) {
                SuggestedName suggestedName = FindAvailableName(i);
                AddColumn(i, suggestedName);
            }
        }
        void AddColumn(int position, SuggestedName suggestedName) {
            TableColumn column = new TableColumn(table, suggestedName.Name);
            table.InsertColumnCore(column, position);
            // The header cell is set only for generated names and for names taken from formula or
            // non-text cells.
            if (suggestedName.IsDifferentNameThanCellHas)
                column.SetHeadersCellValue(position); 
        }

        SuggestedName FindAvailableName(int relativeIndex) {
            CellDisplayTextInfo info = this.TryGetInfoFromCell(relativeIndex);
            // The name defaults to the cell's own text. It is flagged as different when that text
            // came from a formula or a non-text value.
            SuggestedName suggestedName = new SuggestedName(info);
            if (info.IsEmpty) {
                suggestedName = new SuggestedName { 
                    Name = SuggestName(defaultColumnNamePrefix, relativeIndex), 
                    IsDifferentNameThanCellHas = true 
                };
                // This marks the counter value just issued as taken. For example, with two empty
                // cells and default prefix P, the first search returns P1 and leaves lastPostfix
                // at 1. For the second cell, postfix 1 is at or below lastPostfix, so the search
                // moves on to P2.
                lastPostfix = currentPostfix;
            }
            else 
                if (usedNames.Contains(info.DisplayText)) {
                    this.currentPostfix++;
                    string cellText = info.DisplayText;
                    // The first duplicate searches from suffix 2 for a free name, and later
                    // duplicates append the incremented counter without checking. For example,
                    // header texts A, A, A give the names A, A2 and A3.
                    string next = (currentPostfix == 2) ? SuggestName(cellText, relativeIndex) : Concat(cellText, currentPostfix);
                    lastPostfix = currentPostfix;
                    suggestedName = new SuggestedName { 
                        Name = next, 
                        IsDifferentNameThanCellHas = true 
                    };
                }
            usedNames.Add(suggestedName.Name);
            return suggestedName;
        }

        string SuggestName(string prefix, int position) {
            string suggestedName = Concat(prefix, currentPostfix);
            while (NameIsUsed(suggestedName, position))
                suggestedName = Concat(prefix, ++currentPostfix);
            return suggestedName;
        }

        static string Concat(string prefix, int postfix) {
            return prefix + postfix.ToString();
        }

        bool NameIsUsed(string suggestedName, int position) {
            // A postfix at or below lastPostfix counts as taken. Otherwise usedNames, which holds
            // the earlier columns, is checked first and then the header texts.
            bool result = currentPostfix <= lastPostfix || usedNames.Contains(suggestedName);
            return result ? true : IsNameIsUsedAfter(suggestedName, position);
        }

        CellDisplayTextInfo TryGetInfoFromCell(int relativePosition) {
            CellDisplayTextInfo result = CellDisplayTextInfo.Empty;
            // Once the full cache exists, it holds every non-empty header cell, so lookups replace
            // cell reads.
            if(IsDisplayTextCacheInitializationCompleted) {
                displayTextCache.TryGetValue(relativePosition, out result);
                return result;
            }
            ICell headerCell = headerRow.Cells.TryGetCell(leftTableColumnIndex + relativePosition);
            if (headerCell != null) {
                VariantValue cellValue = headerCell.Value;
                if (!cellValue.IsEmpty) {
                    result = GetDisplayTextInfoFromExistingNonEmptyCell(headerCell, cellValue);
                    // Cells read before the full scan are stored here. The later scan starts after
                    // the current position, so it never adds a key that is already in this
                    // dictionary.
                    partialInitializedDisplayTextFromExistingHeaderCellsCache.Add(relativePosition, result);
                }
            }
            return result;
        }
        bool IsDisplayTextCacheInitializationCompleted { get { return displayTextCache != null; } }
        void OnCompleteInitializeDisplayTextCache() {
            displayTextCache = partialInitializedDisplayTextFromExistingHeaderCellsCache;
            partialInitializedDisplayTextFromExistingHeaderCellsCache = null;
        }
        static CellDisplayTextInfo AddCellDisplayTextToCache(int relativeColumnIndex, ICell columnHeaderCell, DisplayTextFromExistingHeaderCellsCache cache, VariantValue variantValue) {
            CellDisplayTextInfo info = GetDisplayTextInfoFromExistingNonEmptyCell(columnHeaderCell, variantValue);
            cache.Add(relativeColumnIndex, info);
            return info;
        }
        static CellDisplayTextInfo GetDisplayTextInfoFromExistingNonEmptyCell(ICell existingNonEmptyCell, VariantValue variantValue) {
            // Any non-text value, such as a number, is treated like a formula result, so its
            // display-text name is flagged as differing from the cell.
            bool unlockedCell = !variantValue.IsText;
            bool fromFormula = existingNonEmptyCell.HasFormula || unlockedCell;
            CellDisplayTextInfo info = new CellDisplayTextInfo(existingNonEmptyCell.Text, fromFormula);
            return info;
        }
        bool IsNameIsUsedAfter(string suggestedName, int position) {
            bool result = false;
            // The first check triggers the one-time scan, which both answers for this name and
            // completes the cache. After that, only cached texts are compared.
            if (!IsDisplayTextCacheInitializationCompleted) {
                result = InitializeExistingDisplayTextFromHeaderCache(position, suggestedName, partialInitializedDisplayTextFromExistingHeaderCellsCache);
                OnCompleteInitializeDisplayTextCache();
                return result;
            }
            // The cache holds every non-empty header cell, not only those after the position, so
            // earlier texts can also match.
            foreach (CellDisplayTextInfo info in this.displayTextCache.Values)
                if (info.IsSame(suggestedName)) {
                    result = true;
                    break;
                }
            return result;
        }

        bool InitializeExistingDisplayTextFromHeaderCache(int relativePosition, string name, DisplayTextFromExistingHeaderCellsCache cache) {
            bool result = false;
            int position = leftTableColumnIndex + relativePosition;
            int pos = position + 1;
            // Only existing cells from the position after this one to the header's right column
            // are visited. The loop does not stop at a match, because every non-empty cell must be
            // cached before the cache is marked complete.
            IEnumerator<ICell> cellsEnumerator = headerRow.Cells.GetExistingCellsEnumerator(pos, rightTableColumnIndex);
            while (cellsEnumerator.MoveNext()) {
                ICell currentCell = cellsEnumerator.Current;
                VariantValue cellValue = currentCell.Value;
                if(!cellValue.IsEmpty) {
                    VariantValue cachedValue = cellValue;
                    int columnHeaderCellIndex = currentCell.ColumnIndex - leftTableColumnIndex;
                    CellDisplayTextInfo info = AddCellDisplayTextToCache(columnHeaderCellIndex, currentCell, cache, cachedValue);
                    if (info.IsSame(name))
                        result = true;
                }
            }
            return result;
        }

        class DisplayTextFromExistingHeaderCellsCache : Dictionary<int, CellDisplayTextInfo> {
        }

        struct SuggestedName {
            public  string Name {
                get;
                set;
            }
            public bool IsDifferentNameThanCellHas {
                get;
                set;
            }
            public SuggestedName(CellDisplayTextInfo fromInfo)
                : this() {
                Name = fromInfo.DisplayText;
                IsDifferentNameThanCellHas = fromInfo.FromFormulas;
            }
        }
    }
}
