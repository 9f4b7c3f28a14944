/*
 * Adds or removes a table's totals row through commands built on a shared base. Validate must run
 * first, because it stores TargetRange, the one-row range the command works on, and for creation
 * whether worksheet rows can be inserted. Creation inserts a row or reuses an empty one below the
 * table, extends the table by one row, and fills each totals cell inside a pair of history items.
 * Default totals are applied the first time only. Removal notifies the model that the totals row
 * is going, shifting cells up when allowed, and the autofilter range is then refitted.
 */
using DevExpress.Office.Localization;
using DevExpress.Office.Utils;
using DevExpress.Office.Services;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Services.Implementation;
using DevExpress.XtraSpreadsheet.Localization;
using System;
namespace DevExpress.XtraSpreadsheet.Model
{
	#region ChangeTableHeadersTotalsCommandBase
	public abstract class ChangeTableHeadersTotalsCommandBase : ErrorHandledWorksheetCommand
	{
		#region Fields
		readonly Table table;
		/// <summary>
		/// Keeps column formats in step as header or totals rows appear and disappear.
		/// </summary>
		readonly TableColumnFormatUpdater columnsFormatUpdater;
		#endregion
		protected ChangeTableHeadersTotalsCommandBase(Table table, IErrorHandler errorHandler)
			: base(table.Worksheet, errorHandler)
		{
			this.table = table;
			this.columnsFormatUpdater = new TableColumnFormatUpdater(table);
		}
		#region Properties
		protected Table Table { get { return table; } }
		protected CellRange TableRange { get { return table.Range; } }
		protected bool TableHasAutoFilter { get { return table.HasAutoFilter; } }
		protected bool TableHasHeadersRow { get { return table.HasHeadersRow; } }
		protected bool TableHasTotalsRow { get { return table.HasTotalsRow; } }
		protected CellRange TargetRange { get; set; }
		protected TableColumnFormatUpdater ColumnsFormatUpdater { get { return columnsFormatUpdater; } }
		#endregion
		/// <summary>
		/// Returns null when count rows can be inserted at the relative row index, which runs from
		/// 0 to the table height. As a side effect it sets TargetRange. Index 0 under a header row
		/// is rejected, and so is index height when a totals row exists. With count 3 the one-row
		/// range grows downward by 2 rows.
		/// </summary>
		protected IModelErrorInfo CanAddRows(int index, int count)
		{
			int tableHeight = table.Range.Height;
			if (index < 0 || index > tableHeight)
				return new ModelErrorInfo(ModelErrorType.ErrorTableRowIndexOutside);
			if (TableHasHeadersRow && index == 0)
				return new ModelErrorInfo(ModelErrorType.ErrorInsertAboveTableHeaderRow);
			if (TableHasTotalsRow && index == tableHeight)
				return new ModelErrorInfo(ModelErrorType.ErrorInsertBelowTableTotalRow);
			TargetRange = TableRange.GetSubRowRange(index, index);
			if (index > tableHeight)
				TargetRange.Resize(0, -1, 0, -1);
			if (count > 1)
				TargetRange.Resize(0, 0, 0, count - 1);
			return DocumentModel.CanRangeInsert(TargetRange, InsertCellMode.ShiftCellsDown, InsertCellsFormatMode.ClearFormat, NotificationChecks.All);
		}
		protected void AddWorksheetRows()
		{
			Worksheet.InsertRange((CellRangeBase)TargetRange, InsertCellMode.ShiftCellsDown, InsertCellsFormatMode.ClearFormat, false, ErrorHandler);
		}
		/// <summary>
		/// The autofilter never covers the totals row, so its last row is dropped when the table
		/// has one.
		/// </summary>
		protected CellRange GetAutoFilterRange()
		{
			if (!TableHasTotalsRow)
				return TableRange.Clone();
			return TableRange.GetResized(0, 0, 0, -1);
		}
		protected virtual void ChangeAutoFilterRange()
		{
			if (TableHasAutoFilter)
				table.AutoFilter.Range = GetAutoFilterRange();
		}
		/// <summary>
		/// A null range or one containing any table counts as not empty, so it cannot be reused.
		/// </summary>
		protected bool IsRangeEmpty(CellRange range)
		{
			if (range == null)
				return false;
			if (Worksheet.Tables.ContainsItemsInRange(range, true))
				return false;
			return range.HasData() ? false : true;
		}
		/// <summary>
		/// Pairs the n-th cell of the one-row TargetRange with the n-th table column, so the range
		/// must be exactly as wide as the table.
		/// </summary>
		protected void AssignRowCellsValues()
		{
			int columnIndex = 0;
			foreach (ICell cell in TargetRange.GetAllCellsEnumerable())
			{
				TableColumn column = table.Columns[columnIndex];
				SetCellValue(column, cell);
				UpdateColumnFormat(column, cell);
				columnIndex++;
			}
		}
		protected abstract void SetCellValue(TableColumn column, ICell cell);
		protected abstract void UpdateColumnFormat(TableColumn column, ICell cell);
	}
	#endregion
	#region ChangeTableTotalsCommand
	public class ChangeTableTotalsCommand : ChangeTableHeadersTotalsCommandBase
	{
		readonly bool hasTotalsRow;
		bool canAddRows;
		public ChangeTableTotalsCommand(Table table, bool hasTotalsRow, IErrorHandler errorHandler)
			: base(table, errorHandler)
		{
			this.hasTotalsRow = hasTotalsRow;
		}
		#region Validate
		protected internal override bool Validate()
		{
			// Asking for the state the table already has is not an error. Validate simply returns
			// false.
			if (hasTotalsRow == TableHasTotalsRow)
				return false;
			return hasTotalsRow ? ValidateCreateTotals() : ValidateRemoveTotals();
		}
		#endregion
		protected internal override void ExecuteCore()
		{
			if (hasTotalsRow)
				CreateTotals();
			else
				RemoveTotals(TargetRange);
			ChangeAutoFilterRange();
		}
		protected override void SetCellValue(TableColumn column, ICell cell)
		{
			column.SetTotalsCellValue(cell);
		}
		#region ValidateCreateTotals
		bool ValidateCreateTotals()
		{
			int tableHeight = TableRange.Height;
			// The relative row index equal to the height is the first row below the table.
			TargetRange = TableRange.GetSubRowRange(tableHeight, tableHeight);
			if (TargetRange == null)
				return HandleError(new ModelErrorInfo(ModelErrorType.ErrorChangingPartOfAnArray));
			// The result is kept for CreateTotals, which inserts a worksheet row only when this
			// check passes.
			this.canAddRows = CanAddRows(tableHeight, 1) == null;
			if (canAddRows)
				return true;
			// If no row can be inserted, the row below is used as it is when it is empty.
			// Otherwise the handler decides whether an overlap may overwrite it.
			return IsRangeEmpty(TargetRange) ? true : HandleError(new ModelErrorInfo(ModelErrorType.TableOverlap));
		}
		#endregion
		#region ValidateRemoveTotals
		bool ValidateRemoveTotals()
		{
			this.TargetRange = Table.TryGetTotalsRowRange();
			return this.TargetRange != null;
		}
		#endregion
		#region CreateTotals
		void CreateTotals()
		{
			if (this.canAddRows)
				AddWorksheetRows();
			// Growing the table by one row at the bottom brings TargetRange into it. The totals
			// flag is set afterwards, so ChangeAutoFilterRange then sees the new state.
			Table.Range = TableRange.GetResized(0, 0, 0, 1);
			AssignCellsValues();
			Table.SetHasTotalsRow(true);
			// Default totals are applied once per table. Later toggles keep whatever labels and
			// functions the columns already hold.
			if (!Table.TotalsRowCreated)
			{
				CreateDefaultTotals();
				Table.TotalsRowCreated = true;
			}
		}
		#endregion
		#region AssignCellsValues
		void AssignCellsValues()
		{
			// Each history item is added before it executes, so undo replays the same steps around
			// the cell writes.
			BeforeAssignCellValues();
			AssignRowCellsValues();
			AfterAssignCellValues();
		}
		#endregion
		#region BeforeAssignCellValues
		void BeforeAssignCellValues()
		{
			ChangingTableTotalsRowHistoryItem item = new ChangingTableTotalsRowHistoryItem(Worksheet, false, true);
			DocumentModel.History.Add(item);
			item.Execute();
		}
		#endregion
		protected override void UpdateColumnFormat(TableColumn column, ICell cell)
		{
			ColumnsFormatUpdater.OnCreateTotals(cell, column);
		}
		#region AfterAssignCellValues
		void AfterAssignCellValues()
		{
			ChangingTableTotalsRowHistoryItem item = new ChangingTableTotalsRowHistoryItem(Worksheet, true, false);
			DocumentModel.History.Add(item);
			item.Execute();
		}
		#endregion
		#region CreateDefaultTotals
		void CreateDefaultTotals()
		{
			int columnsCount = Table.Columns.Count;
			// A single-column table gets no label, because its only column receives the function
			// instead.
			if (columnsCount > 1)
			{
				TableColumn firstColumn = Table.Columns[0];
				firstColumn.TotalsRowLabel = XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_Subtotal_SumName);
			}
			TableColumn lastColumn = Table.Columns[columnsCount - 1];
			CellRange columnDataRange = lastColumn.GetColumnRangeWithoutHeadersAndTotalsRows();
			lastColumn.TotalsRowFunction = GetTotalRowFunctionType(columnDataRange);
		}
		TotalsRowFunctionType GetTotalRowFunctionType(CellRange columnDataRange)
		{
			bool hasNumericValues = false;
			// Any non-numeric or date value gives Count at once. Sum needs at least one plain
			// number and no other values. For example, 1, blank, 3 gives Sum, while an all-empty
			// column gives Count.
			foreach (ICell cell in columnDataRange.GetExistingCellsEnumerable())
			{
				VariantValue value = cell.Value;
				if (value.IsEmpty)
					continue;
				if (!value.IsNumeric || cell.IsDateTime)
					return TotalsRowFunctionType.Count;
				hasNumericValues = true;
			}
			return hasNumericValues ? TotalsRowFunctionType.Sum : TotalsRowFunctionType.Count;
		}
		#endregion
		#region RemoveTotals
		/// <summary>
		/// totalsRow is the TargetRange found in ValidateRemoveTotals. Column formats are updated
		/// before the cells are removed.
		/// </summary>
		void RemoveTotals(CellRange totalsRow)
		{
			ColumnsFormatUpdater.OnRemoveTotals(totalsRow);
			// Cells below are shifted up when the check passes; otherwise nothing is shifted. The
			// finally block always sends the after-notification and pops the pushed context, even
			// if removal throws.
			bool canRangeRemove = DocumentModel.CanRangeRemove(totalsRow, RemoveCellMode.ShiftCellsUp, NotificationChecks.SkipProtectedSheetCheck | NotificationChecks.SkipFilteredRowsCheck | NotificationChecks.SkipMergedCellsCheck | NotificationChecks.CheckEditPermissions) == null;
			RemoveCellMode removeMode = canRangeRemove ? RemoveCellMode.ShiftCellsUp : RemoveCellMode.NoShiftOrRangeToPasteCutRange;
			RemoveRangeNotificationContext context = RemoveRangeNotificationContext.Create(removeMode, true, false, false, DataContext);
			context.Range = totalsRow;
			DocumentModel.DataContext.PushNotificationContext(context);
			try
			{
				DocumentModel.OnBeforeRangeRemoving(Worksheet.SheetId, totalsRow, context);
				DocumentModel.OnSingleRangeRemoving(context);
			}
			finally
			{
				DocumentModel.OnAfterRangeRemoving(Worksheet.SheetId, totalsRow, context);
				context.OnAfterProcessing();
				DocumentModel.DataContext.PopNotificationContext();
			}
		}
		#endregion
	}
	#endregion
}
