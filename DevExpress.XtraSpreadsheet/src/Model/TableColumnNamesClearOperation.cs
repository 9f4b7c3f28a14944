/*
 * Gives fresh names to table columns whose header cells fall inside a cleared area and keeps the
 * names of the other columns. InitCore fixes the cleared part of the header row and the right end
 * of the affected span, and both ExecuteCore and ContainsColumnNameCore read these. InitCore
 * returns false when the header row and the given range do not intersect. ExecuteCore first adds
 * every name outside the span to CachedTexts. It then walks the span left to right, generating a
 * name for each cleared header cell.
 */
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.Model {
    public class TableColumnNamesClearOperation : TableColumnNamesCorrectedOperationBase {
        int rightColumnIndex;
        public CellRangeBase ClearableHeaderRange { get; set; }
        int TableLeftColumn { get { return TableRange.LeftColumnIndex; } }
        int TopRowIndex { get { return TableRange.TopRowIndex; } }
        protected override bool InitCore(CellRange tableHeaderRange, CellRangeBase intersectionRange) {
            VariantValue value = tableHeaderRange.IntersectionWith(intersectionRange);
            if (value.IsError || value.CellRangeValue == null )
                return false;
            this.ClearableHeaderRange = value.CellRangeValue;
            // The index is relative to the table's first column. For a table starting at column C
            // (index 2) and a cleared range D1:E1, this is 4 - 2 = 2.
            this.rightColumnIndex = this.ClearableHeaderRange.BottomRight.Column - this.TableLeftColumn;
            return true;
        }
        protected override void ExecuteCore() {
            int leftColumnIndex = this.ClearableHeaderRange.TopLeft.Column - this.TableLeftColumn;
            for (int i = 0; i < leftColumnIndex; i++)
                this.CachedTexts.Add(this.Columns[i].Name, i);
            int count = this.Columns.Count;
            for (int i = this.rightColumnIndex + 1; i < count; i++)
                this.CachedTexts.Add(this.Columns[i].Name, i);
            for (int i = leftColumnIndex; i <= this.rightColumnIndex; i++) {
                // A column in the span whose header cell is not in the cleared range keeps its
                // current name.
                bool isHeaderCell = this.ClearableHeaderRange.ContainsCell(this.TableLeftColumn + i, this.TopRowIndex);
                if (isHeaderCell) {
                    string name = this.CalculateColumnNameByPostfixCore(i);
                    this.CachedTexts.Add(name, i);
                    this.RegisterColumnNameCore(i, name);
                } else
                    this.CachedTexts.Add(this.Columns[i].Name, i);
            }
        }
        /// <summary>
        /// Checks for a clash only with kept names further right in the span, which ExecuteCore has
        /// not yet added to CachedTexts when it generates the name for this position. Case is
        /// ignored under the invariant culture.
        /// </summary>
        protected override bool ContainsColumnNameCore(string name, int position) {
            for (int i = position + 1; i <= this.rightColumnIndex; i++)
                if (!this.ClearableHeaderRange.ContainsCell(this.TableLeftColumn + i, this.TopRowIndex) && StringExtensions.CompareInvariantCultureIgnoreCase(name, this.Columns[i].Name) == 0)
                    return true;
            return false;
        }
    }
}
