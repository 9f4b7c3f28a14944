/*
 * Worksheet sort base. When the selection is in a pivot table, it sorts that pivot table;
 * otherwise it validates the selection and runs the cell sort from DataSortCommandBase. Validation
 * returns the first failing check. Resolving the range through a validator, chosen by table
 * membership and selection size, sets SortRange and ActiveColumn. Inside a table, this also points
 * SortState at the table's AutoFilter state.
 */
#region Using Directives

using System.Collections.Generic;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Model;

#endregion
namespace DevExpress.XtraSpreadsheet.Commands {
	#region WorksheetDataSortCommandBase
	public abstract class WorksheetDataSortCommandBase : DataSortCommandBase {
		protected WorksheetDataSortCommandBase(ISpreadsheetControl control)
			: base(control) {
		}
		protected internal override void ExecuteCore() {
			// An active pivot table takes precedence, and the cell sort path is skipped.
			PivotTable activePivotTable = Selection.TryGetActivePivotTable();
			if(activePivotTable != null) {
				ApplyPivotSort(activePivotTable);
				return;
			}
			base.ExecuteCore();
		}
		protected override bool Validate() {
			IModelErrorInfo error = GetError();
			if(error == null)
				return true;
			// An invalid range cancels the sort without going through the handler.
			if (error.ErrorType == ModelErrorType.ErrorInvalidRange)
				return false;
			// For other errors the handler decides: Abort cancels, and any other result lets the
			// sort proceed.
			if(ErrorHandler.HandleError(error) == ErrorHandlingResult.Abort)
				return false;
			return true;
		}
		/// <summary>
		/// The first failing check wins. The checks after ValidateSortRange read the SortRange it
		/// sets, so they must stay after it.
		/// </summary>
		protected internal IModelErrorInfo GetError() {
			if(Selection.SelectedRanges.Count > 1)
				return new ModelErrorInfo(ModelErrorType.UnableToSortMultipleSelection);
			if(Selection.ContainsPivotTableInActiveRange())
				return new ModelErrorInfo(ModelErrorType.PivotTableCanNotBeChanged);
			IModelErrorInfo validateSortRangeError = ValidateSortRange();
			if(validateSortRangeError != null)
				return validateSortRangeError;
			if(ActiveSheet.PivotTables.ContainsItemsInRange(SortRange, true))
				return new ModelErrorInfo(ModelErrorType.PivotTableCanNotBeChanged);
			if (ActiveSheet.MergedCells.RangeContainsMergedCellRangesOfDifferentSize(SortRange))
				return new ModelErrorInfo(ModelErrorType.UnableToSortMergedCells);
			if (ActiveSheet.ArrayFormulaRanges.CheckMultiCellArrayFormulasInRange(SortRange))
				return new ModelErrorInfo(ModelErrorType.ErrorChangingPartOfAnArray);
			return ActiveSheet.BoundedRanges.CanSortRange(SortRange);
		}
		IModelErrorInfo ValidateSortRange() {
			DataSortRangeValidatorBase validator = GetValidator();
			if (!validator.Validate()) {
				ModelErrorType errorType = validator.ErrorType;
				switch (errorType) {
					// The validator failed without naming a cause, so an invalid-range error is
					// returned, which Validate treats as a quiet cancel.
					case ModelErrorType.NoError:
						return new ModelErrorInfo(ModelErrorType.ErrorInvalidRange);
					case ModelErrorType.CellOrChartIsReadonly:
						return new ReadonlyObjectErrorInfo(errorType);
					default:
						return new ModelErrorInfo(errorType);
				}
			}
			// The column and range are stored only when validation succeeds.
			ActiveColumn = validator.GetActiveColumnIndex();
			SortRange = validator.SortRange;
			return null;
		}
		DataSortRangeValidatorBase GetValidator() {
			CellRange activeRange = Selection.ActiveRange;
			bool isOneCellRange = activeRange.CellCount == 1;
			Table table = ActiveSheet.TryGetTable(ActiveCell);
			if (table != null) {
				// The base class then clears and refills the table's own sort state.
				SortState = table.AutoFilter.SortState;
				CellRange dataRange = table.GetDataRange();
				if (isOneCellRange)
					return new OneCellSortRangeValidator(Control, activeRange, dataRange, true);
				return new TableSortRangeValidator(Control, activeRange, dataRange);
			}
			// Outside a table, the range is expanded from the active cell; a single-cell or merged
			// selection uses the one-cell validator.
			SortOrFilterRangeHelper helper = new SortOrFilterRangeHelper(activeRange);
			CellRange expandedRange = helper.CalculateExtendedRangeFromActiveCell();
			if (isOneCellRange || activeRange.IsMerged)
				return new OneCellSortRangeValidator(Control, activeRange, expandedRange, false);
			return new ManyCellsSortRangeValidator(Control, activeRange, expandedRange);
		}
		bool ValidatePivotSort() {
			if (Selection.SelectedRanges.Count > 1)
				return HandleError(ModelErrorType.UnableToSortMultipleSelection);
			// On a protected sheet, the active range must pass the document's access check.
			if (ActiveSheet.IsProtected && !DocumentModel.CheckRangeAccess(ActiveSheet.Selection.ActiveRange))
				return HandleError(ModelErrorType.CellOrChartIsReadonly);
			return true;
		}
		void ApplyPivotSort(PivotTable activePivotTable) {
			if (ValidatePivotSort()) {
				PivotZone zone = activePivotTable.CalculationInfo.GetPivotZoneByCellPosition(ActiveCell);
				PivotZoneType zoneType = zone.Type;
				PivotTableAxis zoneAxis = zone.GetActiveFieldInfo().Axis;
				PivotTableTransactedCommand command;
				// A value field in a row or column header sorts the data fields; any other zone
				// sorts items by name on the zone's active sort field.
				if (zoneAxis == PivotTableAxis.Value && (zoneType == PivotZoneType.RowHeader || zoneType == PivotZoneType.ColumnHeader))
					command = new SortPivotDataFieldsCommand(activePivotTable, IsDescending, ErrorHandler);
				else
					command = new PivotAddSortingByItemNameCommand(activePivotTable, zone.GetActiveSortFieldIndex(), IsDescending, ErrorHandler);
				command.Execute();
			}
		}
		protected override CellRange GetSortColumnRange() {
			// If the active column is outside the range, for example column 7 with a range
			// spanning columns 2 to 5, the range's first column is used.
			if (ActiveColumn < SortRange.LeftColumnIndex || ActiveColumn > SortRange.RightColumnIndex)
				return SortRange.GetSubColumnRange(0, 0);
			return base.GetSortColumnRange();
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			bool enabled = ActiveSheet != null && !Selection.IsDrawingSelected && !InnerControl.IsAnyInplaceEditorActive;
			bool worksheetProtectionState = Protection != null && !Protection.SortLocked;
			if (ActiveSheet != null) {
				PivotZone activeZone = Selection.TryGetActivePivotZone();
				if (activeZone != null) {
					// A pivot zone needs an active field index of 0 or more, and locked pivot
					// tables also block the command.
					enabled &= activeZone.GetActiveFieldIndex() >= 0;
					worksheetProtectionState &= !Protection.PivotTablesLocked;
				}
			}
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, enabled);
			ApplyActiveSheetProtection(state, worksheetProtectionState);
			state.Enabled &= IsSortPossibleForSelection();
		}
		bool IsSortPossibleForSelection() {
			if (ActiveSheet == null)
				return false;
			CellRange activeRange = Selection.ActiveRange;
			List<Table> selectedTables = ActiveSheet.Tables.GetItems(activeRange, true);
			// No touched table allows the sort, two or more block it, and exactly one allows it
			// only when the selection lies wholly inside that table.
			if (selectedTables.Count == 0)
				return true;
			if (selectedTables.Count != 1)
				return false;
			return selectedTables[0].Range.ContainsRange(activeRange);
		}
	}
	#endregion
}
