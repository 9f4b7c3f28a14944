/*
 * Shared logic for sort commands: the derived Validate decides whether to go on and, through the
 * protected setters, supplies the sort range and active column. ExecuteCore then builds a
 * one-condition SortState keyed on the active column and offers it to the sheet's bound data
 * ranges. It applies the state to the cells only when that binding does not handle the sort. All
 * model changes happen inside one BeginUpdate/EndUpdate pair. HandleError wraps an error type,
 * passes it to the error handler and returns false on Abort.
 */
#region Using Directives

using DevExpress.Utils.Commands;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;

#endregion
namespace DevExpress.XtraSpreadsheet.Commands {
	#region DataSortCommandBase
	public abstract class DataSortCommandBase : SpreadsheetMenuItemSimpleCommand {
		CellRange sortRange;
		int activeColumn;
		SortState sortState;
		protected abstract bool IsDescending { get; }
		protected abstract bool Validate();
		protected DataSortCommandBase(ISpreadsheetControl control)
			: base(control) {
		}
		protected SheetViewSelection Selection { get { return ActiveSheet.Selection; } }
		protected CellPosition ActiveCell { get { return Selection.ActiveCell; } }
		protected internal CellRange SortRange {
			get { return sortRange; }
			set { sortRange = value; }
		}
		protected SortState SortState {
			get { return sortState; }
			set { sortState = value; }
		}
		protected internal int ActiveColumn {
			get { return activeColumn; }
			set { activeColumn = value; }
		}
		protected internal override void ExecuteCore() {
			if(!Validate())
				return;
			DocumentModel.BeginUpdate();
			try {
				// A SortState assigned before this point, such as a table's AutoFilter state, is
				// cleared and reused; otherwise a new one is built for the active sheet.
				if(sortState == null)
					sortState = new SortState(ActiveSheet);
				else
					sortState.Clear();
				SetupSortState(sortState);
				if(ActiveSheet.BoundedRanges.TrySortDataBinding(sortRange, sortState))
					return;
				sortState.Apply(ErrorHandler);
			}
			finally {
				DocumentModel.EndUpdate();
			}
		}
		void SetupSortState(SortState sortState) {
			SortCondition condition = new SortCondition(ActiveSheet, GetSortColumnRange());
			condition.Descending = IsDescending;
			sortState.SortConditions.Add(condition);
			sortState.SortRange = sortRange.Clone();
		}
		protected virtual CellRange GetSortColumnRange() {
			// Offset of the active column inside the range: if the range starts at column 2 and
			// the active column is 4, the offset is 2.
			int firstPosition = activeColumn - SortRange.TopLeft.Column;
			return SortRange.GetSubColumnRange(firstPosition, firstPosition);
		}
		protected bool HandleError(ModelErrorType errorType) {
			IModelErrorInfo error;
			if(errorType == ModelErrorType.CellOrChartIsReadonly)
				error = new ReadonlyObjectErrorInfo(ModelErrorType.CellOrChartIsReadonly);
			else
				error = new ModelErrorInfo(errorType);
			if(ErrorHandler.HandleError(error) == ErrorHandlingResult.Abort)
				return false;
			return true;
		}
	}
	#endregion
}
