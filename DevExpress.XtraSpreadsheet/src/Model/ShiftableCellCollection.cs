/*
 * Stores one row's cells, indexed by column, on top of an undoable shiftable collection. Reading
 * through the indexer or GetCell creates a missing cell and stores it, while TryGetCell only
 * looks. The AfterSetItem and BeforeClearItem hooks keep side state in step: they reset the row's
 * cached height, notify the workbook's calculation chain, and raise a cell-removing event before
 * removal. The enumerator helpers walk a column range. Some return only stored cells, optionally
 * filtered by visibility or emptiness. Others fill gaps with placeholder cells built by the nested
 * ShiftableCollectionAllItemsEnumerator subclasses, or combine stored cells with cells from column
 * layouts and tables.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Collections;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.Office.History;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model.History;
#endregion
namespace DevExpress.XtraSpreadsheet.Model {
	#region ShiftableCellCollection
	public class ShiftableCellCollection : UndoableShiftableCollection<ICell>, ICellCollection {
		readonly IRow row;
		public ShiftableCellCollection(IRow row)
			: base(row.DocumentModel, 32) {
			this.row = row;
		}
		public override ICell this[int index] {
			get {
				return GetCell(index);
			}
		}
		/// <summary>
		/// Get-or-create: when no cell is stored at the column, a new one is made for this row and
		/// stored. A plain read can therefore grow the collection.
		/// </summary>
		public ICell GetCell(int index) {
			ICell cell = GetItem(index);
			if (cell == null) {
				cell = CreateNewCell(index);
				SetItem(index, cell);
			}
			return cell;
		}
		/// <summary>
		/// Only builds the cell at (columnIndex, row.Index). It does not store it, so callers other
		/// than GetCell must insert the result themselves.
		/// </summary>
		public ICell CreateNewCell(int columnIndex) {
			return row.Sheet.CreateCellCore(new CellPosition(columnIndex, row.Index));
		}
		/// <summary>
		/// Never creates a cell and returns null for an empty column. The read is taken under a
		/// lock on the owning row object.
		/// </summary>
		public ICell TryGetCell(int columnIndex) {
		  lock (row)
			  return GetItem(columnIndex);
		}
		object ICellCollectionBase.TryGetCell(int index) {
			return TryGetCell(index);
		}
		/// <summary>
		/// Rewrites the cell's RowIndex to the owning row's current index. A null input is returned
		/// unchanged.
		/// </summary>
		public ICell ApplyRowIndex(ICell cell) {
			if (cell != null)
				cell.RowIndex = row.Index;
			return cell;
		}
		public ICell GetCellAssumeSequential(int index) {
			return GetCell(index);
		}
		/// <summary>
		/// Deferred: the delegate builds a fresh enumerator each time the result is enumerated, so
		/// every pass sees the collection's current contents.
		/// </summary>
		public IEnumerable<ICell> GetExistingCells(int leftColumn, int rightColumn, bool reverseOrder) {
			return new Enumerable<ICell>(delegate() { return GetExistingItemsEnumerator(leftColumn, rightColumn, reverseOrder); });
		}
		public IEnumerator<ICell> GetExistingCellsEnumerator(int leftColumn, int rightColumn) {
			return GetExistingItemsEnumerator(leftColumn, rightColumn);
		}
		/// <summary>
		/// Always throws; callers need one of the unordered enumerator methods instead.
		/// </summary>
		public IOrderedEnumerator<ICell> GetExistingCellsEnumeratorOrdered(int leftColumn, int rightColumn, bool reverseOrder) {
			throw new InvalidOperationException("GetExistingCellsEnumeratorOrdered");
		}
		public IEnumerator<ICell> GetExistingCellsEnumerator(int leftColumn, int rightColumn, bool reverseOrder) {
			return GetExistingItemsEnumerator(leftColumn, rightColumn, reverseOrder);
		}
		public IEnumerable<ICell> GetExistingVisibleCells(int leftColumn, int rightColumn, bool reverseOrder) {
			Predicate<ICell> condition = delegate(ICell cell) {
				return cell.Sheet.IsColumnVisible(cell.ColumnIndex) && cell.IsVisible();
			};
			return GetExistingItems(leftColumn, rightColumn, reverseOrder, condition);
		}
		public IEnumerable<ICell> GetExistingNonEmptyVisibleCells(int leftColumn, int rightColumn, bool reverseOrder) {
			return new Enumerable<ICell>(delegate() { return GetExistingNonEmptyVisibleCellsEnumerator(leftColumn, rightColumn, reverseOrder); });
		}
		/// <summary>
		/// Keeps only stored cells whose value is non-empty, whose column is visible and which are
		/// visible themselves. The emptiness test runs first.
		/// </summary>
		public IEnumerator<ICell> GetExistingNonEmptyVisibleCellsEnumerator(int leftColumn, int rightColumn, bool reverseOrder) {
			Predicate<ICell> condition = delegate(ICell cell) {
				return !cell.Value.IsEmpty && cell.Sheet.IsColumnVisible(cell.ColumnIndex) && cell.IsVisible();
			};
			return GetExistingItemsEnumerator(leftColumn, rightColumn, reverseOrder, condition);
		}
		public IEnumerable<ICell> GetAllCellsWithFakeCellsAsNullInRow(Row modelRow, int near, int far, bool reverse) {
			return GetAllItems(near, far, reverse);
		}
		/// <summary>
		/// Ignores stored cells and yields a FakeCell with absolute position for every column from
		/// near through far inclusive. For example, near 3 and far 5 yield cells for columns 3, 4
		/// and 5, and near greater than far yields nothing.
		/// </summary>
		public IEnumerator<ICell> GetContinuousCellsEnumerator(int nearItemIndex, int farItemIndex, bool reverseOrder, Worksheet sheet, int rowIndex) {
			int position = nearItemIndex;
			while (position <= farItemIndex) {
				yield return new FakeCell(new CellPosition(position, rowIndex, PositionType.Absolute, PositionType.Absolute), sheet);
				position++;
			}
		}
		/// <summary>
		/// Walks columns near through far forward, yielding stored cells as they are and a FakeCell
		/// for each gap, using the given sheet and row index.
		/// </summary>
		public IEnumerator<ICell> GetExistingAndContinuousCellsEnumerator(int near, int far, Worksheet worksheet, int index) {
			return new CellCollectionAllItemsEnumerator(worksheet, InnerCollection, index, near, far, false);
		}
		/// <summary>
		/// Stored cells come back with borders overridden from the merged-cell ranges, and gaps
		/// come back as fake cells carrying the computed actual border.
		/// </summary>
		public IEnumerator<ICell> GetAllCellsProvideFakeActualBorderEnumerator(int leftColumn, int rightColumn, bool reverseOrder, int rowIndex, IActualBorderInfo baseActualBorder) {
			return new CellCollectionFakeActualBorderForNonExistingCellsEnumerator(row.Sheet, InnerCollection, rowIndex, leftColumn, rightColumn, false, baseActualBorder);
		}
		public IEnumerator<ICell> GetExistingVisibleAndFakeCellWithRowFormattingEnumerator(Row sheetRow, int leftColumn, int rightColumn) {
			return new CellCollectionExistingVisibleAndFakeCellWithRowFormattingEnumerator(InnerCollection, sheetRow, leftColumn, rightColumn, false);
		}
		/// <summary>
		/// Combines stored visible cells with cells produced for the layout-visible columns, then
		/// adds table cells when tables are given.
		/// </summary>
		public IEnumerator<ICell> GetExistingVisibleAndColumnLayoutVisibleCellsAndTableEnumerator(Row row, int leftColumn, int rightColumn, IEnumerator<IColumnRange> layoutVisibleColumns, IList<ITableBase> tables) {
			IEnumerator<ICell> layoutVisibleCells = new ColumnsLayoutVisibleCellsEnumerator(layoutVisibleColumns, row, leftColumn, rightColumn);
			IEnumerator<ICell> visibleCells = GetExistingVisibleCells(leftColumn, rightColumn, false).GetEnumerator();
			IEnumerator<ICell> visibleAndLayoutVisibleCells = new ShiftableCollectionCombinedEnumerator<ICell>(visibleCells, layoutVisibleCells);
			return ApplyTableFormatting(visibleAndLayoutVisibleCells, tables, row, leftColumn, rightColumn);
		}
		public IEnumerator<ICell> GetExistingVisibleAndTableCellsEnumerator(Row sheetRow, int leftColumn, int rightColumn, IList<ITableBase> tables) {
			IEnumerator<ICell> visibleCells = GetExistingVisibleCells(leftColumn, rightColumn, false).GetEnumerator();
			return ApplyTableFormatting(visibleCells, tables, sheetRow, leftColumn, rightColumn);
		}
		IEnumerator<ICell> ApplyTableFormatting(IEnumerator<ICell> visibleCells, IList<ITableBase> tables, Row sheetRow, int leftColumn, int rightColumn) {
			// With no tables the visible-cell enumerator is returned untouched. Otherwise it is
			// combined with an enumerator of all table cells in this row across the column range.
			if (tables == null || tables.Count <= 0)
				return visibleCells;
			IEnumerator<ICell> tableCells = new TableRowAllCellsEnumerator(sheetRow, tables.GetEnumerator(), leftColumn, rightColumn);
			return new ShiftableCollectionCombinedEnumerator<ICell>(visibleCells, tableCells);
		}
		/// <summary>
		/// Called when a cell is stored. The row's cached height is reset because the new cell can
		/// change it, and the calculation chain learns of the cell.
		/// </summary>
		public override void AfterSetItem(int index, ICell cell) {
			row.ResetCachedHeight();
			DocumentModel modelBottomUp = row.Sheet.Workbook;
			modelBottomUp.CalculationChain.OnAfterCellInsert(cell);
		}
		/// <summary>
		/// The base hook runs first. Then, while the cell is still in the collection, the height
		/// cache is reset, the removing event is raised with the sheet name and cell key, and the
		/// calculation chain is told to drop the cell.
		/// </summary>
		public override void BeforeClearItem(int index, ICell item) {
			base.BeforeClearItem(index, item);
			row.ResetCachedHeight();
			Worksheet ws = row.Sheet;
			DocumentModel documentModelBottomUp = ws.Workbook;
			documentModelBottomUp.RaiseInnerCellRemoving(ws.Name, item.Key);
			documentModelBottomUp.CalculationChain.OnBeforeCellRemove(item);
		}
		/// <summary>
		/// Removes through ClearItem, the path that runs BeforeClearItem.
		/// </summary>
		public void RemoveAtModelIndex(int index) {
			this.ClearItem(index);
		}
		/// <summary>
		/// Scans stored cells in this collection's enumeration order and returns the first one
		/// matching the condition, or null.
		/// </summary>
		public ICell TryGetFirstCellWith(Func<ICell, bool> condition) {
			foreach (ICell cell in this) {
				if (condition(cell))
					return cell;
			}
			return null;
		}
		/// <summary>
		/// Both bounds are exclusive and the scan runs right to left. For example, bounds 2 and 10
		/// check columns 9 down to 3 and return the first match found, or null.
		/// </summary>
		public ICell TryGetLastCellWith(Func<ICell, bool> condition, int firstColumnIndexWhereCellsNotCanBe, int lastColumnIndexWhereCellsNotCanBe) {
			IEnumerator<ICell> enumerator = GetExistingItemsEnumerator(firstColumnIndexWhereCellsNotCanBe + 1, lastColumnIndexWhereCellsNotCanBe - 1, true);
			while (enumerator.MoveNext()) {
				ICell cell = enumerator.Current;
				if (condition(cell))
					return cell;
			}
			return null;
		}
		/// <summary>
		/// Does not overwrite: returns false and leaves the collection unchanged when the cell's
		/// column is already occupied.
		/// </summary>
		public bool TryToInsertCell(ICell cell) {
			if (GetItem(cell.ColumnIndex) != null) 
				return false;
			SetItem(cell.ColumnIndex, cell);
			return true;
		}
		/// <summary>
		/// The source must be an IShiftableCollection&lt;ICell&gt;; any other ICellCollection
		/// throws InvalidOperationException.
		/// </summary>
		public void CopyRangeFrom(ICellCollection collection, int leftColumnIndex, int width) {
			IShiftableCollection<ICell> ec = collection as IShiftableCollection<ICell>;
			if (ec == null)
				throw new InvalidOperationException();
			base.CopyRangeFrom(ec, leftColumnIndex, width);
		}
		/// <summary>
		/// Writes straight into InnerCollection, not through this class's SetItem.
		/// </summary>
		public void InsertInternal(ICell item) {
			InnerCollection.SetItem(item.ColumnIndex, item);
		}
		/// <summary>
		/// The base collection's index axis is the column here, so shifting items down to higher
		/// indexes moves cells right. RemoveCellsShiftLeft uses ShiftUp the same way.
		/// </summary>
		public void InsertCellsShiftRight(int leftColumnIndex, int count) {
			ShiftDown(leftColumnIndex, count);
		}
		public void RemoveCellsShiftLeft(int leftColumnIndex, int count) {
			ShiftUp(leftColumnIndex, count);
		}
		IEnumerator ICellCollectionBase.GetExistingCellsEnumerator(int leftColumn, int rightColumn, bool reverseOrder) {
			return GetExistingCellsEnumerator(leftColumn, rightColumn, reverseOrder);
		}
		IEnumerable ICellCollectionBase.GetExistingNonEmptyVisibleCells(int leftColumn, int rightColumn, bool reverseOrder) {
			return GetExistingNonEmptyVisibleCells(leftColumn, rightColumn, reverseOrder);
		}
		IEnumerable ICellCollectionBase.GetExistingVisibleCells(int leftColumn, int rightColumn, bool reverseOrder) {
			return GetExistingVisibleCells(leftColumn, rightColumn, reverseOrder);
		}
		/// <summary>
		/// Reads an Int32 object id and resolves it through the reader. A resolved object that is
		/// not an ICell becomes null.
		/// </summary>
		protected internal override ICell DeserializeItem(IHistoryReader reader) {
			return reader.GetObject(reader.ReadInt32()) as ICell;
		}
	}
	#endregion
	#region CellCollectionAllItemsEnumerator
	/// <summary>
	/// Yields every column position in the range. Stored cells are all accepted, since IsValidItem
	/// always returns true, and each gap becomes a FakeCell with absolute position on this sheet
	/// and row.
	/// </summary>
	public class CellCollectionAllItemsEnumerator : ShiftableCollectionAllItemsEnumerator<ICell> {
		readonly Worksheet sheet;
		readonly int rowIndex;
		public CellCollectionAllItemsEnumerator(Worksheet sheet, ShiftableCollection<ICell> collection, int rowIndex, int startIndex, int endIndex, bool reverse)
			: base(collection, startIndex, endIndex, reverse) {
			this.sheet = sheet;
			this.rowIndex = rowIndex;
		}
		protected override ICell GetNotExistingItem(int index) {
			return new FakeCell(new CellPosition(index, rowIndex, PositionType.Absolute, PositionType.Absolute), sheet);
		}
		protected override bool IsValidItem(ICell item) {
			return true;
		}
	}
	#endregion
	#region CellCollectionFakeActualBorderForNonExistingCellsEnumerator
	/// <summary>
	/// The merged ranges meeting this one-row span are gathered once in the constructor into an
	/// R-tree. Both fake and stored cells are then given borders that take those merges into
	/// account.
	/// </summary>
	public class CellCollectionFakeActualBorderForNonExistingCellsEnumerator : ShiftableCollectionAllItemsEnumerator<ICell> {
		readonly Worksheet sheet;
		readonly int rowIndex;
		readonly IActualBorderInfo baseActualBorder;
		readonly CellRangesCachedRTree mergedCellsTree;
		public CellCollectionFakeActualBorderForNonExistingCellsEnumerator(Worksheet sheet, ShiftableCollection<ICell> collection, int rowIndex, int startIndex, int endIndex, bool reverse, IActualBorderInfo baseActualBorder)
			: base(collection, startIndex, endIndex, reverse) {
			this.sheet = sheet;
			this.rowIndex = rowIndex;
			this.baseActualBorder = baseActualBorder;
			mergedCellsTree = CalculateMergedCells(rowIndex, startIndex, endIndex);
		}
		CellRangesCachedRTree CalculateMergedCells(int rowIndex, int startIndex, int endIndex) {
			CellRangesCachedRTree result = new CellRangesCachedRTree();
			// Single-row range from startIndex to endIndex at rowIndex. Only merged ranges
			// intersecting it go into the tree.
			CellRange intersectionRange = new CellRange(sheet, new CellPosition(startIndex, rowIndex), new CellPosition(endIndex, rowIndex));
			result.InsertRange(sheet.MergedCells.GetMergedCellRangesIntersectsRange(intersectionRange));
			return result;
		}
		protected override ICell GetNotExistingItem(int index) {
			return CellPositionWithActualBorderFactory.CreateFakeCellWithActualBorder(sheet, index, rowIndex, mergedCellsTree, baseActualBorder);
		}
		protected override ICell PrepareExistingItem(ICell item, int index) {
			return CellPositionWithActualBorderFactory.CreateCellOverriddenBorder(item, mergedCellsTree);
		}
	}
	#endregion
	#region CellCollectionExistingVisibleAndFakeCellWithRowFormattingEnumerator
	/// <summary>
	/// Gaps become FakeCellWithRowFormatting for the given row. Stored cells pass IsValidItem only
	/// when both their column and the cell itself are visible.
	/// </summary>
	public class CellCollectionExistingVisibleAndFakeCellWithRowFormattingEnumerator : ShiftableCollectionAllItemsEnumerator<ICell> {
		readonly Row row;
		public CellCollectionExistingVisibleAndFakeCellWithRowFormattingEnumerator(ShiftableCollection<ICell> collection, Row row, int startIndex, int endIndex, bool reverse)
			: base(collection, startIndex, endIndex, reverse) {
				this.row = row;
			}
		protected override ICell GetNotExistingItem(int index) {
			return new FakeCellWithRowFormatting(index, row);
		}
		protected override bool IsValidItem(ICell item) {
			return item.Sheet.IsColumnVisible(item.ColumnIndex) && item.IsVisible();
		}
	}
	#endregion
}
