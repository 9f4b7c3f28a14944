/*
 * Base for commands that expand or collapse pivot field items. ExecuteCore finds the table and the
 * field zone, opens a table transaction, and passes the field index with the row or column field
 * list to the subclass's ModifyPivotItemHideDetails. Enabling repeats the field lookup, using the
 * active cell.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Menu;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region PivotTableExpandCollapseFieldCommandBase
	public abstract class PivotTableExpandCollapseFieldCommandBase : PivotTableCommandBase {
		protected PivotTableExpandCollapseFieldCommandBase(ISpreadsheetControl control)
			: base(control) {
		}
		protected abstract void ModifyPivotItemHideDetails(PivotTable table, int fieldIndex, PivotTableColumnRowFieldIndices fields);
		protected internal override void ExecuteCore() {
			PivotTable table = TryGetPivotTable();
			if (table == null)
				return;
			PivotFieldZoneInfo pivotFieldInfo = GetPivotFieldZoneInfo(table);
			// A field index of -1 means no field was found, so the command returns before any
			// transaction is opened.
			if (pivotFieldInfo.FieldIndex == -1)
				return;
			table.BeginTransaction(ErrorHandler);
			try {
				// Any axis other than Row goes to the column fields; IsEnabledCore enables the
				// command only for Row or Column.
				if (pivotFieldInfo.Axis == PivotTableAxis.Row)
					ModifyPivotItemHideDetails(table, pivotFieldInfo.FieldIndex, table.RowFields);
				else
					ModifyPivotItemHideDetails(table, pivotFieldInfo.FieldIndex, table.ColumnFields);
			} finally {
				// Being in finally, EndTransaction runs even when the subclass throws.
				table.EndTransaction();
			}
		}
		protected override bool IsEnabled(PivotTable table) {
			if (table == null || InnerControl.IsAnyInplaceEditorActive || InnerControl.IsPivotTableFieldsPanelDeferLayoutUpdate)
				return false;
			return IsEnabledCore(table);
		}
		/// <summary>
		/// Reads the active sheet's active cell from the table's document model and returns true
		/// only when that cell maps to a field on the row or column axis.
		/// </summary>
		public static bool IsEnabledCore(PivotTable table) {
			Worksheet sheet = table.DocumentModel.ActiveSheet;
			PivotFieldZoneInfo pivotFieldInfo = table.CalculationInfo.GetActiveFieldInfo(sheet.Selection.ActiveCell);
			if (pivotFieldInfo.FieldIndex != -1)
				if (pivotFieldInfo.Axis == PivotTableAxis.Row || pivotFieldInfo.Axis == PivotTableAxis.Column)
					return true;
			return false;
		}
	}
	#endregion
}
