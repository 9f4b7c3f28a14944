/*
 * Two pivot layout commands insert or remove blank lines for each item of a pivot table. Each
 * finds the table, then wraps one model call between BeginTransaction and EndTransaction, with the
 * end in a finally block. Both inherit their enabled rule from LayoutPivotTableCommandBase.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Commands.Internal;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region PivotTableInsertBlankLineCommand
	public class PivotTableInsertBlankLineCommand : LayoutPivotTableCommandBase {
		public PivotTableInsertBlankLineCommand(ISpreadsheetControl control) : base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.PivotTableInsertBlankLineEachItem; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_PivotTableInsertBlankLine; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		public override string ImageName { get { return "InsertBlankLinePivotTable"; } }
		protected internal override void ExecuteCore() {
			PivotTable pivotTable = TryGetPivotTable();
			if (pivotTable == null)
				return;
			// ErrorHandler goes to both BeginTransaction and InsertBlankRows; EndTransaction sits
			// in finally, so an exception from InsertBlankRows still ends the transaction.
			pivotTable.BeginTransaction(ErrorHandler);
			try {
				pivotTable.InsertBlankRows(ErrorHandler);
			} finally {
				pivotTable.EndTransaction();
			}
		}
	}
	#endregion
	#region PivotTableRemoveBlankLineCommand
	public class PivotTableRemoveBlankLineCommand : LayoutPivotTableCommandBase {
		public PivotTableRemoveBlankLineCommand(ISpreadsheetControl control) : base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.PivotTableRemoveBlankLineEachItem; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_PivotTableRemoveBlankLine; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		public override string ImageName { get { return "RemoveBlankLinePivotTable"; } }
		protected internal override void ExecuteCore() {
			PivotTable pivotTable = TryGetPivotTable();
			if (pivotTable == null)
				return;
			pivotTable.BeginTransaction(ErrorHandler);
			try {
				// Same transaction shape as the insert command; only the model call differs.
				pivotTable.RemoveBlankRows(ErrorHandler);
			} finally {
				pivotTable.EndTransaction();
			}
		}
	}
	#endregion
	#region LayoutPivotTableCommandBase
	public abstract class LayoutPivotTableCommandBase : PivotTableCommandBase {
		protected LayoutPivotTableCommandBase(ISpreadsheetControl control) : base(control) {
		}
		protected override bool IsEnabled(PivotTable table) {
			// Adds a deferred-layout check on top of IsEnabledCore: while the pivot fields panel
			// defers layout updates, both commands stay disabled.
			return IsEnabledCore(table) && !InnerControl.IsPivotTableFieldsPanelDeferLayoutUpdate;
		}
		/// <summary>
		/// Returns false when there is no active sheet, no table, or an in-place editor is active.
		/// Unlike the expand/collapse check, it does not require the active cell to be on a row or
		/// column field.
		/// </summary>
		protected bool IsEnabledCore(PivotTable table) {
			if (ActiveSheet == null)
				return false;
			CellPosition activeCell = ActiveSheet.Selection.ActiveCell;
			if (table == null || InnerControl.IsAnyInplaceEditorActive)
				return false;
			return true;
		}
	}
	#endregion
}
