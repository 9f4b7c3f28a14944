/*
 * Splits the visible columns of a row into consecutive column ranges, each paired with the format
 * index that applies there, and collects them in a RowCellsFormat. The factory chooses the path. A
 * row whose format differs from the default cell format gets ranges that also fill the gaps
 * before, between and after its cells with the row's format. A default-format row gets only one
 * range per visible cell. The builders walk a VisibleRowCellsEnumerator: Setup takes the first
 * cell, ProcessCellCore flushes the pending range at each later cell, and Finish flushes the last
 * one. The pending range lives in instance fields, and the factory reuses one builder of each
 * kind, so builds on one factory must not overlap.
 */
namespace DevExpress.XtraSpreadsheet.Layout {
    using DevExpress.Office.Layout;
    using DevExpress.Spreadsheet;
    using DevExpress.XtraSpreadsheet.Model;

    public class RowCellsFormatBuilder {
        int rowFormatIndex;
        int rowIndex;
        /// <summary>
        /// These three fields hold the pending range: the most recently seen cell, not yet added to
        /// the result. Start and end are set to the same column, since each cell forms its own
        /// range.
        /// </summary>
        int processedStartColumn;
        int processedEndColumn;   
        int processedFormatIndex;

        protected int RowFormatIndex { get { return rowFormatIndex; } }
        protected int RowIndex { get { return rowIndex; } }
        protected int ProcessedStartColumn { get { return processedStartColumn; } }
        protected int ProcessedEndColumn { get { return processedEndColumn; } }
        protected int ProcessedFormatIndex { get { return processedFormatIndex; } }

        protected void ProcessCellProperties(int startColumn, int endColumn, int formatIndex) {
            processedStartColumn = startColumn;
            processedEndColumn = endColumn;
            processedFormatIndex = formatIndex;
        }

        /// <summary>
        /// The enumerator must already be positioned on the first visible cell, because Setup reads
        /// Current before any MoveNext; the factory calls MoveNext first. In the base builder, n
        /// visible cells give exactly n ranges.
        /// </summary>
        public RowCellsFormat Build(VisibleRowCellsEnumerator cellsEnumerator, int rowIndex, int rowFormatIndex) {
            this.rowFormatIndex = rowFormatIndex;
            this.rowIndex = rowIndex;
            RowCellsFormat result = new RowCellsFormat();
            Setup(result, cellsEnumerator.Current);
            while (cellsEnumerator.MoveNext())
                ProcessCell(result, cellsEnumerator.Current);
            Finish(result);
            return result;
        }
        protected void ProcessCell(RowCellsFormat result, ICell current) {
            int currentColumn = current.ColumnIndex;
            int currentFormatIndex = current.FormatIndex;
            ProcessCellCore(result, currentColumn, currentFormatIndex);
        }
        /// <summary>
        /// hasCell false marks a range whose format comes from the row rather than from a cell. The
        /// range always lies in the row passed to Build.
        /// </summary>
        protected RangeFormat CreateFormat(int startColumn, int endColumn, int formatIndex, bool hasCell) {
            FormatProvider formatProvider = new FormatProvider();
            formatProvider.UpdateCellFormatIndex(formatIndex, hasCell);
            CellPosition startPosition = new CellPosition(startColumn, RowIndex);
            CellPosition endPosition = new CellPosition(endColumn, RowIndex);
            return new RangeFormat(startPosition, endPosition, formatProvider);
        }
        protected RangeFormat CreateProcessedCellFormat() {
            return CreateFormat(ProcessedStartColumn, ProcessedEndColumn, ProcessedFormatIndex, true);
        }
        protected virtual void Setup(RowCellsFormat result, ICell firstCell) {
            int firstColumn = firstCell.ColumnIndex;
            ProcessCellProperties(firstColumn, firstColumn, firstCell.FormatIndex);
        }
        /// <summary>
        /// Gaps are not filled here. Example: cells at columns 2 and 5 give ranges [2,2] and [5,5]
        /// only, and columns 3–4 get no entry.
        /// </summary>
        protected virtual void ProcessCellCore(RowCellsFormat result, int currentColumn, int currentFormatIndex) {
            result.Add(CreateProcessedCellFormat());
            ProcessCellProperties(currentColumn, currentColumn, currentFormatIndex);
        }
        protected virtual void Finish(RowCellsFormat result) {
            result.Add(CreateProcessedCellFormat());
        }
    }

    /// <summary>
    /// Left and Right must be set before Build, because they bound the row-format fill at both ends
    /// of the row.
    /// </summary>
    public class RowCellsFormatWithRowBuilder : RowCellsFormatBuilder {
        int left;
        int right;

        public int Left { get { return left; } set { left = value; } }
        public int Right { get { return right; } set { right = value; } }
        protected override void Setup(RowCellsFormat format, ICell firstCell) {
            int firstColumn = firstCell.ColumnIndex;
            int firstFormatIndex = firstCell.FormatIndex;
            // Example: Left 0 with the first cell at column 3 adds a row-format range [0,2]. A
            // first cell at or before Left adds no leading range.
            if (firstColumn > left) {
                format.Add(CreateFormat(left, firstColumn - 1, RowFormatIndex, false));
                ProcessCellProperties(firstColumn, firstColumn, firstFormatIndex);
            }
            else
                ProcessCellProperties(firstColumn, firstColumn, firstFormatIndex);
        }
        protected override void ProcessCellCore(RowCellsFormat result, int currentColumn, int currentFormatIndex) {
            result.Add(CreateProcessedCellFormat());
            // Example: the pending cell is at 2 and the next cell at 5. This adds [2,2], then the
            // row-format gap [3,4], and 5 becomes pending. Adjacent cells such as 2 and 3 add no
            // gap.
            if (ProcessedEndColumn + 1 != currentColumn)
                result.Add(CreateFormat(ProcessedEndColumn + 1, currentColumn - 1, RowFormatIndex, false));
            ProcessCellProperties(currentColumn, currentColumn, currentFormatIndex);
        }
        protected override void Finish(RowCellsFormat result) {
            result.Add(CreateProcessedCellFormat());
            // Example: the last cell at 7 with Right 10 adds a trailing row-format range [8,10].
            if (ProcessedEndColumn < right)
                result.Add(CreateFormat(ProcessedEndColumn + 1, right, RowFormatIndex, false));
        }
    }

    public class RowCellsFormatBuildersFactory {
        readonly RowCellsFormatWithRowBuilder rowBuilder = new RowCellsFormatWithRowBuilder();
        readonly RowCellsFormatBuilder cellsBuilder = new RowCellsFormatBuilder();

        /// <summary>
        /// For a custom-format row with no cells, or no cell visible in [left, right], the whole
        /// span becomes one row-format range. A default-format row with no visible cell yields
        /// RowCellsFormat.Empty.
        /// </summary>
        public RowCellsFormat Build(Row row, int left, int right) {
            int formatIndex = row.FormatIndex;
            int rowIndex = row.Index;
            if (row.FormatIndex != row.DocumentModel.StyleSheet.DefaultCellFormatIndex) {
                if (row.Cells.IsEmpty)
                    return GetFormatForEmptyVisibleCells(left, right, rowIndex, formatIndex);
                else {
                    VisibleRowCellsEnumerator enumerator = new VisibleRowCellsEnumerator(row, left, right);
                    enumerator.HasCustomRowFormat = true;
                    if (enumerator.MoveNext()) {
                        rowBuilder.Left = left;
                        rowBuilder.Right = right;
                        return rowBuilder.Build(enumerator, rowIndex, formatIndex);
                    }
                    else
                        return GetFormatForEmptyVisibleCells(left, right, rowIndex, formatIndex);
                }
            }
            else {
                VisibleRowCellsEnumerator enumerator = new VisibleRowCellsEnumerator(row, left, right);
                if (enumerator.MoveNext())
                    return cellsBuilder.Build(enumerator, rowIndex, formatIndex);
                else
                    return RowCellsFormat.Empty;
            }
        }
        /// <summary>
        /// Builds a single range over the whole span with hasCell false, so the row's format covers
        /// every column.
        /// </summary>
        RowCellsFormat GetFormatForEmptyVisibleCells(int startColumn, int endColumn, int row, int formatIndex) {
            RowCellsFormat format = new RowCellsFormat();
            FormatProvider formatProvider = new FormatProvider();
            formatProvider.UpdateCellFormatIndex(formatIndex, false);
            CellPosition startPosition = new CellPosition(startColumn, row);
            CellPosition endPosition = new CellPosition(endColumn, row);
            RangeFormat rangeFormat = new RangeFormat(startPosition, endPosition, formatProvider);
            format.Add(rangeFormat);
            return format;
        }
    }
}
