/*
 * Worksheet commands that validate, insert, remove, clear and rename tables. TableCommandBase runs
 * a candidate range through a fixed chain of checks and hands the first failure to HandleError.
 * The insert-with-style commands override ApplyTableProperties to set a style and select the new
 * table. The removal commands walk the document model with a formula walker for the table's name,
 * notify slicers, then drop the table from the worksheet's collection, and the API variants also
 * clear the cells the table covered. Renaming adds a history item, executes it and then rewrites
 * formulas from the old name to the new one.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.Office.Model;
using DevExpress.Office.PInvoke;
using DevExpress.Office.Services;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Layout;
namespace DevExpress.XtraSpreadsheet.Model {
	#region TableCommandBase
	public abstract class TableCommandBase : ErrorHandledWorksheetCommand {
		protected TableCommandBase(IDocumentModelPart part, IErrorHandler errorHandler) 
			: base(part, errorHandler) {
		}
		public abstract bool HasHeaders { get; set; }
		/// <summary>
		/// The range comes from ActualRange, which each subclass supplies; HandleError decides from
		/// the ValidateRange result whether the command goes on.
		/// </summary>
		protected internal override bool Validate() {
			return HandleError(ValidateRange(ActualRange));
		}
		/// <summary>
		/// Returns null when the range is acceptable, otherwise the first failing check, in this
		/// order: null, union, no worksheet or another worksheet, CanPrepareRange, overlap with
		/// tables or pivot tables, multi-cell array formulas, autofilter conflict, and last the
		/// bounded-range rules that depend on HasHeaders.
		/// </summary>
		protected internal IModelErrorInfo ValidateRange(CellRangeBase range) {
			if (range == null)
				return new ModelErrorInfo(ModelErrorType.InvalidReference);
			if (range.RangeType == CellRangeType.UnionRange)
				return new ModelErrorInfo(ModelErrorType.UnionRangeNotAllowed); 
			if (range.Worksheet == null)
				return new ModelErrorInfo(ModelErrorType.InvalidReference);
			if (range.Worksheet != Worksheet)
				return new ModelErrorInfo(ModelErrorType.ErrorUseRangeFromAnotherWorksheet);
			// Union ranges were rejected above, so the range is cast to a single CellRange, and
			// every later check, CanPrepareRange included, receives the clone rather than the
			// original.
			CellRange tableRange = (CellRange)range;
			tableRange = tableRange.Clone();
			IModelErrorInfo canPrepareResult = CanPrepareRange(tableRange);
			if (canPrepareResult != null)
				return canPrepareResult;
			if (HasTablesInRange(tableRange)) 
				return new ModelErrorInfo(ModelErrorType.TableCanNotOverlapTable);
			if (Worksheet.PivotTables.ContainsItemsInRange(tableRange, true))
				return new ModelErrorInfo(ModelErrorType.TableCanNotOverlapTable);
			if (Worksheet.ArrayFormulaRanges.CheckMultiCellArrayFormulasInRange(tableRange))
				return new ModelErrorInfo(ModelErrorType.MultiCellArrayFormulaInTable);
			if (InvalidSheetFilterIntersection(tableRange))
				return new ModelErrorInfo(ModelErrorType.AutoFilterCannotBeChanged);
			IModelErrorInfo result = Worksheet.BoundedRanges.CanTableInsert(tableRange, HasHeaders);
			if (result != null)
				return result;
			return null;
		}
		protected virtual bool HasTablesInRange(CellRange cellRange) {
			return Worksheet.Tables.ContainsItemsInRange(cellRange, true);
		}
		/// <summary>
		/// Hook that runs before the overlap checks; the base version accepts any range by
		/// returning null.
		/// </summary>
		protected virtual IModelErrorInfo CanPrepareRange(CellRange tableRange) {
			return null;
		}
		/// <summary>
		/// Only an enabled autofilter that the range intersects can cause a conflict. Example: with
		/// the filter on rows 5 to 20, a range starting at row 3 that touches it fails, and a range
		/// that fully contains it passes.
		/// </summary>
		bool InvalidSheetFilterIntersection(CellRange range) {
			SheetAutoFilter sheetAutoFilter = Worksheet.AutoFilter;
			if (sheetAutoFilter.Enabled) {
				CellRange sheetAutoFilterRange = sheetAutoFilter.Range;
				if (range.Intersects(sheetAutoFilterRange)) {
					if (range.TopLeft.Row < sheetAutoFilterRange.TopLeft.Row)
						return true;
					else if (range.ContainsRange(sheetAutoFilterRange))
						return false;
					else {
						// Reached only for a partial overlap starting at or below the filter's top
						// row; the table is allowed only if it covers the shrinked filter range.
						sheetAutoFilterRange = sheetAutoFilter.GetShrinkedRange();
						return !range.ContainsRange(sheetAutoFilterRange);
					}
				}
			}
			return false;
		}
		protected abstract CellRangeBase ActualRange { get;}
	}
	#endregion
	#region InsertTableWithDefaultStyle
	public class InsertTableWithDefaultStyleCommand : InsertTableCommand {
		public InsertTableWithDefaultStyleCommand(IErrorHandler errorHandler, Worksheet worksheet, string displayName, bool hasHeaders, bool applyAutoFitTableColum)
			: base(errorHandler, worksheet, displayName, hasHeaders, applyAutoFitTableColum) {
		}
		protected override void ApplyTableProperties(Table table) {
			table.Style = GetTableStyle();
			Worksheet.Selection.SetSelection(table.Range);
		}
		/// <summary>
		/// Falls back to the predefined TableStyleMedium2 when the stylesheet has no default table
		/// style name.
		/// </summary>
		TableStyle GetTableStyle() {
			TableStyleCollection tableStyles = DocumentModel.StyleSheet.TableStyles;
			if (!tableStyles.HasDefaultTableStyleName) {
				return TableStyle.CreateTablePredefinedStyle(DocumentModel, PredefinedTableStyleId.TableStyleMedium2);
			}
			else
				return tableStyles.DefaultTableStyle;
		}
	}
	#endregion
	#region InsertTableWithStyle
	public class InsertTableWithStyleCommand : InsertTableCommand {
		public InsertTableWithStyleCommand(IErrorHandler errorHandler, Worksheet worksheet, string displayName, bool hasHeaders, bool applyAutoFitTableColumn, string style)
			: base(errorHandler, worksheet, displayName, hasHeaders, applyAutoFitTableColumn) {
			this.Style = style;
		}
		protected override void ApplyTableProperties(Table table) {
			// The style is looked up by the name passed to the constructor.
			table.Style = DocumentModel.StyleSheet.TableStyles[Style];
			Worksheet.Selection.SetSelection(table.Range);
		}
	}
	#endregion
	#region TableRemoveCommand
	public class TableRemoveCommand : SpreadsheetModelCommand {
		Table table;
		int index = int.MinValue;
		public TableRemoveCommand(Worksheet worksheet, int index)
			: base(worksheet) {
			// The table is captured here, but ExecuteCore removes by index, so index must still
			// point at this table when the command runs.
			this.table = worksheet.Tables[index];
			this.index = index;
		}
		protected internal override void ExecuteCore() {
			// Formulas are rewritten while the table is still in the collection. Unlike
			// TableRemoveApiCommand, this command leaves the cell contents in place.
			TableRemovedFormulaWalker walker = new TableRemovedFormulaWalker(table.Name, table.Worksheet.DataContext);
			walker.Walk(table.DocumentModel);
			SlicerNotifications.OnTableRemoved(table);
			Worksheet.Tables.RemoveAt(index);
		}
	}
	public class TableRemoveApiCommand : ErrorHandledWorksheetCommand {
		readonly Table table;
		/// <summary>
		/// This constructor leaves table null; it serves TableCollectionClearApiCommand, which
		/// overrides Validate and ExecuteCore and never reads the field.
		/// </summary>
		protected TableRemoveApiCommand(IErrorHandler errorHandler, Worksheet worksheet)
			: base(worksheet, errorHandler) {
		}
		public TableRemoveApiCommand(IErrorHandler errorHandler, Table table)
			: this(errorHandler, table.Worksheet) {
			this.table = table;
		}
		int index;
		protected internal override bool Validate() {
			// The position is resolved at validation time; a table no longer in the worksheet
			// gives -1 and is reported as an invalid object.
			index = Worksheet.Tables.IndexOf(table);
			if (index < 0)
				return HandleError(new ModelErrorInfo(ModelErrorType.UsingInvalidObject));
			return base.Validate();
		}
		protected internal override void ExecuteCore() {
			ClearTableReferences(table);
			SlicerNotifications.OnTableRemoved(table);
			Worksheet.Tables.RemoveAt(index);
			// Cells are cleared after removal, using the range still held by the removed table
			// object.
			Worksheet.ClearAll(table.Range, ErrorHandler);
		}
		/// <summary>
		/// Walks the whole document model for formula references to the table's name; both callers
		/// run it before the table leaves the collection.
		/// </summary>
		protected void ClearTableReferences(Table table) {
			TableConvertedToRangeFormulaWalker walker = new TableConvertedToRangeFormulaWalker(table.Name, DataContext);
			walker.Walk(DocumentModel);
		}
	}
	public class TableCollectionClearApiCommand : TableRemoveApiCommand {
		public TableCollectionClearApiCommand(IErrorHandler errorHandler, Worksheet worksheet)
			: base(errorHandler, worksheet) {
		}
		/// <summary>
		/// Clearing all tables is always allowed, so no lookup or error check is done.
		/// </summary>
		protected internal override bool Validate() {
			return true;
		}
		protected internal override void ExecuteCore() {
			// On an empty collection nothing happens, so OnTableCollectionClear is not raised.
			if (Worksheet.Tables.Count <= 0)
				return;
			// Ranges are collected inside the loop so that cells are cleared only after the
			// collection is emptied and InternalAPI has been notified.
			List<CellRangeBase> ranges = new List<CellRangeBase>();
			foreach (Table table in Worksheet.Tables) {
				ClearTableReferences(table);
				ranges.Add(table.Range);
				SlicerNotifications.OnTableRemoved(table);
			}
			Worksheet.Tables.Clear();
			DocumentModel.InternalAPI.OnTableCollectionClear(Worksheet);
			foreach (CellRangeBase range in ranges) {
				Worksheet.ClearAll(range, ErrorHandler);
			}
		}
	}
	#endregion
	#region TableRenameCommand
	public class TableRenameCommand : SpreadsheetModelCommand {
		readonly Table table;
		readonly string newName;
		public TableRenameCommand(Table table, string newName)
			: base(table.Worksheet) {
			this.table = table;
			this.newName = newName;
		}
		protected internal override void ExecuteCore() {
			// Read before the history item runs, so the walker receives the name that formulas
			// currently use.
			string oldName = table.Name;
			DocumentHistory history = this.DocumentModel.History;
			// The rename is added to the document history first and then executed through the
			// item.
			ChangeTableDisplayNameHistoryItem renameTableOp = new ChangeTableDisplayNameHistoryItem(table, oldName, newName);
			history.Add(renameTableOp);
			renameTableOp.Execute();
			TableRenamedFormulaWalker walker = new TableRenamedFormulaWalker(oldName, newName, table.Worksheet.DataContext);
			walker.Walk(table.DocumentModel);
		}
	}
	#endregion
}
