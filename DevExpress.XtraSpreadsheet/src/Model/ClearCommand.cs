/*
 * Clears a range by pasting an empty copy of each of its areas from a blank scratch worksheet, so
 * that RangeCopyOperation resets content and formatting as its flags direct. After that it can
 * delete leftover cell objects outside tables, bounded ranges and filtered or hidden rows, and
 * clear the auto filter. ClearAllNoChecksCommand only calls Removes on the copy operation.
 * ClearAllCommand runs the full Execute without copying row heights or column widths, and deletes
 * cells only in unstyled rows and columns. ClearSourceRangeAfterCutCommand keeps unlocked cells on
 * a protected sheet and gives them the row or column format with Locked cleared.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model.CopyOperation;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.Utils.Zip;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.Office.Utils;
namespace DevExpress.XtraSpreadsheet.Model {
	public class ClearAllNoChecksCommand : ErrorHandledWorksheetCommand {
		readonly Worksheet emptySourceWorksheet;
		readonly CellRangeBase range;
		bool clearAutoFilter;
		bool deleteCellsAfterPaste;
		bool removeIntersectedHyperlinks;
		bool suppressPivotTableRemoving;
		bool suppressSparklineRemoving;
		/// <summary>
		/// Defaults: clearAutoFilter true, removeIntersectedHyperlinks false, deleteCellsAfterPaste
		/// true and suppressPivotTableRemoving false.
		/// </summary>
		public ClearAllNoChecksCommand(Worksheet sheet, CellRangeBase range, IErrorHandler errorHandler)
			: this(sheet, range, errorHandler, true, false, true, false) {
		}
		public ClearAllNoChecksCommand(Worksheet sheet, CellRangeBase range, IErrorHandler errorHandler, bool clearAutoFilter, bool removeIntersectedHyperlinks, bool deleteCellsAfterPaste, bool suppressPivotTableRemoving)
			: base(sheet, errorHandler) {
			// This blank sheet in the same workbook is the source of every copy. Cloning an area
			// onto it gives a range of the same shape with nothing in it.
			emptySourceWorksheet = new Worksheet(Worksheet.Workbook, "emptySourceworksheet");
			this.range = range;
			this.clearAutoFilter = clearAutoFilter;
			this.removeIntersectedHyperlinks = removeIntersectedHyperlinks;
			this.deleteCellsAfterPaste = deleteCellsAfterPaste;
			this.suppressPivotTableRemoving = suppressPivotTableRemoving;
		}
		/// <summary>
		/// Must be set before execution, because CreateCopyOperation reads it for each area.
		/// </summary>
		public bool SuppressSparklineRemoving { get { return suppressSparklineRemoving; } set { suppressSparklineRemoving = value; } }
		#region Validate and ExecuteCore
		/// <summary>
		/// The return inside the loop means only the first area's copy operation is validated, and
		/// its result is returned. A range with no areas returns true.
		/// </summary>
		protected internal override bool Validate() {
			foreach (CellRange area in range.GetAreasEnumerable()) {
				RangeCopyOperation copyOperation = CreateCopyOperation(area);
				return copyOperation.Validate();
			}
			return true;
		}
		/// <summary>
		/// Column formats are reset to the default format before any paste. Each area gets its own
		/// copy operation, followed at once by its cell deletion. The auto filter is cleared once,
		/// over the whole range, at the end.
		/// </summary>
		protected internal override void ExecuteCore() {
			ToggleColumnFormats();
			foreach (CellRange area in range.GetAreasEnumerable()) {
				RangeCopyOperation copyOperation = CreateCopyOperation(area);
				PasteEmptyRange(copyOperation);
				if (deleteCellsAfterPaste) {
					CellRangeBase cellsToDelete = GetCellsToDeleteRange(area);
					if (cellsToDelete != null)
						ClearCells(cellsToDelete);
				}
			}
			if (clearAutoFilter)
				Worksheet.ClearAutoFilter(range);
		}
		void ToggleColumnFormats() {
			ToggleColumnFormatCommand cmd = new ToggleColumnFormatCommand(range, Worksheet.Workbook.StyleSheet.DefaultCellFormatIndex);
			cmd.Execute();
		}
		/// <summary>
		/// ModelPasteSpecialFlags.All makes every aspect come from the empty source. Filtered rows
		/// are skipped so they are left untouched, affected cells are collected, and
		/// TableColumnNamesClearOperation handles the names of table columns that are cleared.
		/// </summary>
		RangeCopyOperation CreateCopyOperation(CellRange targetRangetoClear) {
			CellRange emptySourceRange = targetRangetoClear.Clone(emptySourceWorksheet) as CellRange;
			SourceTargetRangesForCopy sourceTarget = new SourceTargetRangesForCopy(emptySourceRange, targetRangetoClear);
			RangeCopyOperation copyOperation = new RangeCopyOperation(sourceTarget, ModelPasteSpecialFlags.All);
			copyOperation.ErrorHandler = ErrorHandler;
			copyOperation.ShouldCollectAffectedCells = true;
			copyOperation.ShouldSkipFilteredRows = true;
			copyOperation.RemoveHyperlinksIntersectedClearedRange = removeIntersectedHyperlinks;
			copyOperation.TableColumnNamesCorrectedOperation = new TableColumnNamesClearOperation();
			copyOperation.SuppressPivotTableRemoving = suppressPivotTableRemoving;
			copyOperation.SuppressSparklineRemoving = suppressSparklineRemoving;
			return copyOperation;
		}
		protected virtual void PasteEmptyRange(RangeCopyOperation copyOperation) {
			copyOperation.Removes();
		}
		/// <summary>
		/// Starts from a copy of the area, then removes each table's range, each bounded range and
		/// the filtered or hidden rows. ExcludeRange can leave nothing, hence the null checks. For
		/// example, A1:C10 with a table on A1:B5 leaves C1:C5 and A6:C10 before rows are excluded.
		/// </summary>
		CellRangeBase GetCellsToDeleteRange(CellRange range) {
			List<Table> items = Worksheet.Tables.GetItems(range, true);
			CellRangeBase externalCluneRange = range.Clone();
			foreach (Table item in items)
				externalCluneRange = externalCluneRange.ExcludeRange(item.Range);
			List<IBoundedRange> boundedRange = Worksheet.BoundedRanges.GetBoundedRangesIntersectingWith(range);
			foreach (IBoundedRange item in boundedRange) {
				if (externalCluneRange != null)
					externalCluneRange = externalCluneRange.ExcludeRange(item.Range);
			}
			if (externalCluneRange != null) {
				CellRangeBase filteredRowsRange = GetFilteredRowsRange(range);
				if (filteredRowsRange != null)
					externalCluneRange = externalCluneRange.ExcludeRange(filteredRowsRange);
			}
			return externalCluneRange;
		}
		#region GetFilteredRowsRange
		/// <summary>
		/// Marks rows in a run-length bool collection, then turns each run of marked rows into a
		/// whole-row interval. For example, rows 3, 4, 5 and 9 become the intervals 3–5 and 9–9
		/// joined in a CellUnion. If no row is marked, or the range type is neither single nor
		/// union, the result is null.
		/// </summary>
		CellRangeBase GetFilteredRowsRange(CellRangeBase range) {
			RleCollection<bool> affectedRows = new RleCollection<bool>(IndicesChecker.MaxRowCount, false);
			List<CellRange> filteredRanges = Worksheet.GetFilteredRanges(range);
			if (range.RangeType == CellRangeType.SingleRange) {
				GetFilteredRowsSingleRange(range, affectedRows, filteredRanges);
			}
			else
				if (range.RangeType == CellRangeType.UnionRange) {
					CellUnion unionRange = ((CellUnion)range);
					foreach (CellRangeBase area in unionRange.InnerCellRanges)
						GetFilteredRowsSingleRange(area, affectedRows, filteredRanges);
				}
			List<CellRangeBase> unionRanges = new List<CellRangeBase>();
			foreach (IIndexRange affectedRowsRange in affectedRows.GetIndexRangeEnumerable(true, 0, IndicesChecker.MaxRowIndex)) {
				unionRanges.Add(CellIntervalRange.CreateRowInterval(range.Worksheet, affectedRowsRange.StartIndex, PositionType.Absolute, affectedRowsRange.EndIndex, PositionType.Absolute));
			}
			if (unionRanges.Count > 0)
				return new CellUnion(unionRanges);
			else
				return null;
		}
		/// <summary>
		/// A row counts when any of the sheet's filtered ranges filters it out, or when it is not
		/// visible for any other reason.
		/// </summary>
		void GetFilteredRowsSingleRange(CellRangeBase range, RleCollection<bool> affectedRows, List<CellRange> filteredRanges) {
			int topRowIndex = range.TopLeft.Row;
			int bottomRowIndex = range.BottomRight.Row;
			for (int row = topRowIndex; row <= bottomRowIndex; row++) {
				if (Worksheet.IsRowFiltered(row, filteredRanges) || !Worksheet.IsRowVisible(row))
					affectedRows[row] = true;
			}
		}
		#endregion
		#region ClearCells
		/// <summary>
		/// Only rows and cells that already exist are visited, because TryGet returns null for
		/// absent ones. After each area, CheckForEmptyRows runs over that area's rows.
		/// </summary>
		protected virtual void ClearCells(CellRangeBase range) {
			foreach (CellRange currentRange in range.GetAreasEnumerable()) {
				for (int rowIndex = currentRange.TopRowIndex; rowIndex <= currentRange.BottomRowIndex; rowIndex++) {
					Row row = Worksheet.Rows.TryGetRow(rowIndex);
					if (row == null)
						continue;
					for (int columnIndex = currentRange.LeftColumnIndex; columnIndex <= currentRange.RightColumnIndex; columnIndex++) {
						ICell cell = row.Cells.TryGetCell(columnIndex);
						if (cell != null)
							ClearCellCore(row, columnIndex);
					}
				}
				Worksheet.Rows.CheckForEmptyRows(currentRange.TopRowIndex, currentRange.BottomRowIndex);
			}
		}
		protected void ClearCellCore(Row row, int columnIndex) {
			row.Cells.RemoveAtModelIndex(columnIndex);
		}
		#endregion
		#endregion
	}
	public class ClearAllCommand : ClearAllNoChecksCommand {
		public ClearAllCommand(Worksheet sheet, CellRangeBase range, IErrorHandler errorHandler) : base(sheet, range, errorHandler) { }
		public ClearAllCommand(Worksheet sheet, CellRangeBase range, IErrorHandler errorHandler, bool clearAutoFilter, bool removeIntersectedHyperlinks, bool deleteCellsAfterPaste, bool suppressPivotTableRemoving) 
			: base(sheet, range, errorHandler, clearAutoFilter, removeIntersectedHyperlinks, deleteCellsAfterPaste, suppressPivotTableRemoving) { }
		#region PasteEmptyRange
		/// <summary>
		/// Runs the full paste instead of Removes, with row-height and column-width copying turned
		/// off so the blank sheet's default sizes do not overwrite the target's.
		/// </summary>
		protected override void PasteEmptyRange(RangeCopyOperation copyOperation) {
			copyOperation.ShouldCopyRowHeightClearAll = false;
			copyOperation.ShouldCopyColumnWidthClearAll = false;
			copyOperation.Execute();
		}
		#endregion
		#region ClearCells
		/// <summary>
		/// The columns are collected first, keeping only those whose GetColumnFormat value is -1 or
		/// more. Then every existing cell in those columns is passed to ClearCell, which decides
		/// whether to delete it.
		/// </summary>
		protected override void ClearCells(CellRangeBase range) {
			foreach (CellRange currentRange in range.GetAreasEnumerable()) {
				Dictionary<int, int> columns = new Dictionary<int, int>();
				for (int columnIndex = currentRange.LeftColumnIndex; columnIndex <= currentRange.RightColumnIndex; columnIndex++) {
					Column column = Worksheet.Columns.TryGetColumn(columnIndex);
					int columnFormat = GetColumnFormat(column);
					if (columnFormat >= -1)
						columns.Add(columnIndex, columnFormat);
				}
				for (int rowIndex = currentRange.TopRowIndex; rowIndex <= currentRange.BottomRowIndex; rowIndex++) {
					Row row = Worksheet.Rows.TryGetRow(rowIndex);
					if (row == null)
						continue;
					foreach (int columnIndex in columns.Keys) {
						ICell cell = row.Cells.TryGetCell(columnIndex);
						if (cell != null)
							ClearCell(cell, row, columnIndex, columns);
					}
				}
				Worksheet.Rows.CheckForEmptyRows(currentRange.TopRowIndex, currentRange.BottomRowIndex);
			}
		}
		/// <summary>
		/// Returns 0 for an absent or unstyled column, which keeps it, and -2 for a styled column,
		/// which excludes it so its cells are not deleted.
		/// </summary>
		protected virtual int GetColumnFormat(Column column) {
			if (column == null || !column.ApplyStyle)
				return 0;
			else
				return -2;
		}
		/// <summary>
		/// Cells in styled rows keep their cell objects, and the others are deleted.
		/// </summary>
		protected virtual void ClearCell(ICell cell, Row row, int columnIndex, Dictionary<int, int> columns) {
			if (!row.ApplyStyle)
				ClearCellCore(row, columnIndex);
		}
		#endregion
	}
	public class ClearSourceRangeAfterCutCommand : ClearAllCommand {
		public ClearSourceRangeAfterCutCommand(Worksheet sheet, CellRangeBase range, IErrorHandler errorHandler) : base(sheet, range, errorHandler) { }
		public ClearSourceRangeAfterCutCommand(Worksheet sheet, CellRangeBase range, IErrorHandler errorHandler, bool clearAutoFilter, bool removeIntersectedHyperlinks, bool deleteCellsAfterPaste)
			: base(sheet, range, errorHandler, clearAutoFilter, removeIntersectedHyperlinks, deleteCellsAfterPaste, false) { }
		/// <summary>
		/// Returns the column's own format index for a styled column and -1 otherwise. Every column
		/// therefore passes the -1 filter, and the stored value tells ClearCell which format to
		/// apply.
		/// </summary>
		protected override int GetColumnFormat(Column column) {
			if (column != null && column.ApplyStyle)
				return column.FormatIndex;
			return -1;
		}
		/// <summary>
		/// On an unprotected sheet, or for a locked cell, the cell is deleted. On a protected sheet
		/// an unlocked cell is kept and gets the row format if the row is styled, otherwise the
		/// column format when it is 0 or more. With -1 the cell keeps its format.
		/// </summary>
		protected override void ClearCell(ICell cell, Row row, int columnIndex, Dictionary<int, int> columns) {
			if (!this.Worksheet.IsProtected || cell.FormatInfo.ActualProtection.Locked) {
				ClearCellCore(row, columnIndex);
				return;
			}
			if (row.ApplyStyle) {
				ApplyFormat(cell, row.FormatIndex);
				return;
			}
			int columnFormat = columns[columnIndex];
			if (columnFormat >= 0)
				ApplyFormat(cell, columnFormat);
		}
		/// <summary>
		/// A locked format is cloned with Locked set to false, and GetItemIndex then finds the
		/// cached index of that clone. The cell therefore stays unlocked while taking the row or
		/// column look.
		/// </summary>
		void ApplyFormat(ICell cell, int formatIndex) {
			CellFormatBase format = DocumentModel.Cache.CellFormatCache[formatIndex];
			if (format.Protection.Locked) {
				format = format.Clone();
				format.Protection.Locked = false;
				formatIndex = DocumentModel.Cache.CellFormatCache.GetItemIndex(format);
			}
			cell.ApplyFormatIndex(formatIndex);
		}
	}
}
