/*
 * Enumerates source cells for a resize copy and pairs each with a target cell. When source and
 * target span the same rows the base copy order is kept. Otherwise one cell enumerator is opened
 * per row and they are advanced in turns. Each yielded cell also sets SourceCell, TargetCell and
 * both cell keys, which callers read after MoveNext.
 */
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
    using System;
    using System.Collections.Generic;

    #region CellsForResizeEnumerable
    public class CellsForResizeEnumerable : CellsForCopyEnumerable {
        public CellsForResizeEnumerable(CellRange source, CellRange target, RowsForCopyEnumerable rows, ICellsStore newCells, ICellsStore deletedCells)
            : base(source, target, rows, newCells, deletedCells) {
        }
        public CellsForResizeEnumerable(CellRange source, CellRange target, bool cutMode, RowsForCopyEnumerable rows, ICellsStore newCells, ICellsStore deletedCells)
            : base(source, target, cutMode, rows, newCells, deletedCells) {
        }
        public override IEnumerator<ICell> GetEnumerator() {
            // Equal top and bottom rows mean the target only extends sideways, so the base
            // row-by-row order already fits.
            if (SourceRange.TopRowIndex == TargetRange.TopRowIndex && SourceRange.BottomRowIndex == TargetRange.BottomRowIndex) {
                IEnumerator<ICell> baseEnumerator = base.GetEnumerator();
                while (baseEnumerator.MoveNext())
                    yield return baseEnumerator.Current;
            } else {
                // All row enumerators are built before the first cell is yielded; each tuple keeps
                // its row enumerable because the current source and target cells are read from it.
                List<Tuple<CellsInRowForCopyEnumerable, IEnumerator<ICell>>> cellEnumerators = new List<Tuple<CellsInRowForCopyEnumerable, IEnumerator<ICell>>>();
                IEnumerator<Row> rowEnumerator = RowsEnumerable.GetEnumerator();
                while (rowEnumerator.MoveNext()) {
                    Row sourceRow = RowsEnumerable.SourceObjectCurrent;
                    Row targetRow = RowsEnumerable.TargetObjectCurrent;
                    // A source row with no Row object is replaced by a new one at the same index,
                    // so its cells can still be paired with target cells.
                    if (sourceRow == null)
                        sourceRow = new Row(RowsEnumerable.SourceObjectIndexCurrent, WorksheetSource);
                    // This must run while rowEnumerator is on this row, because the override reads
                    // RowsEnumerable's current source and target row indexes.
                    CellsInRowForCopyEnumerable cellEnumerable = GetCellsInRowForCopyEnumerable(SourceRange, TargetRange,
                        sourceRow, targetRow, IsReversedCellsEnumerator);
                    cellEnumerable.CutMode = CutMode;
                    cellEnumerable.IsSheetProtected = WorksheetSource.IsProtected;
                    IEnumerator<ICell> cellEnumerator = cellEnumerable.GetEnumerator();
                    cellEnumerators.Add(new Tuple<CellsInRowForCopyEnumerable, IEnumerator<ICell>>(cellEnumerable, cellEnumerator));
                }
                // Round robin: each pass takes one cell from every open row and drops a row once
                // its enumerator ends, so for three rows the order is first cell of rows 1, 2, 3,
                // then second cell of rows 1, 2, 3.
                while (cellEnumerators.Count > 0) {
                    for (int i = 0; i < cellEnumerators.Count;) {
                        if (!cellEnumerators[i].Item2.MoveNext()) {
                            // i is not incremented after a removal, because the next row has
                            // shifted into slot i.
                            cellEnumerators.RemoveAt(i);
                            continue;
                        } else {
                            CellsInRowForCopyEnumerable cellEnumerable = cellEnumerators[i].Item1;
                            SourceCell = cellEnumerable.SourceObjectCurrent;
                            TargetCell = cellEnumerable.TargetObjectCurrent;
                            CurrentSourceCellkey = cellEnumerable.CurrentSourceCellkey;
                            CurrentTargetCellKey = cellEnumerable.CurrentTargetCellKey;
                            yield return SourceCell;
                        }
                        i++;
                    }
                }
            }
        }
        protected override CellsInRowForCopyEnumerable GetCellsInRowForCopyEnumerable(CellRange rangeSource, CellRange rangeTarget, Row sourceRow, Row targetRow, bool isReversedCellsEnumerator) {
            return new CellsInRowForResizeEnumerable(rangeSource, rangeTarget, sourceRow, targetRow, RowsEnumerable.SourceObjectIndexCurrent, RowsEnumerable.TargetObjectIndexCurrent, isReversedCellsEnumerator);
        }
        /// <summary>
        /// Horizontal order is reversed when the target starts left of the source.
        /// </summary>
        protected override bool CalculateIsReversedHorizontalEnumerator(CellRange sourceRange, CellRange targetRange) {
            return sourceRange.LeftColumnIndex > targetRange.LeftColumnIndex;
        }
    }
    #endregion

    #region CellsInRowForResizeEnumerable
    public class CellsInRowForResizeEnumerable : CellsInRowForCopyEnumerable {
        public CellsInRowForResizeEnumerable(CellRange source, CellRange target, Row _sourceRow, Row _targetRow, int _sourceRowIndex, int _targetRowIndex, bool reversedOrder)
            : base(source, target, _sourceRow, _targetRow, _sourceRowIndex, _targetRowIndex, reversedOrder) {
        }
        /// <summary>
        /// Replaces the base check with a plain bounds test: a target column counts only between
        /// TargetNear and TargetFar inclusive.
        /// </summary>
        protected override bool ValidateTargetObject() {
            return TargetObjectIndexCurrent >= TargetNear && TargetObjectIndexCurrent <= TargetFar;
        }
    }
    #endregion
}
