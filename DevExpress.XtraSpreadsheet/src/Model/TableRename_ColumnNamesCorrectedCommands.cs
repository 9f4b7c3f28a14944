/*
 * Thin model commands that run table column-name operations. The correction command turns on both
 * formula correction and cell updates before executing its operation. The rename command first
 * records the table's saved description in the data context, then runs the rename.
 */
using DevExpress.XtraSpreadsheet.Model;
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model {
	public class TableColumnNamesCorrectedCommand : SpreadsheetModelCommand {
		readonly TableColumnNamesCorrectedOperationBase operation;
		public TableColumnNamesCorrectedCommand(TableColumnNamesCorrectedOperationBase operation)
			: base(operation.Table.Worksheet) {
			this.operation = operation;
		}
		protected internal override void ExecuteCore() {
			operation.ShouldCorrectColumnFormulas = true;
			operation.ShouldUpdateColumnCells = true;
			operation.Execute();
		}
	}
	public class TableColumnRenameCommand : SpreadsheetModelCommand {
		readonly TableColumnRenameOperation operation;
		public TableColumnRenameCommand(TableColumn column, string newName)
			: base(column.Worksheet) {
			operation = new TableColumnRenameOperation(column, newName);
		}
		/// <summary>
		/// Exposes the rename operation's own name mapping. It is filled by the operation when it
		/// executes.
		/// </summary>
		public Dictionary<string, string> RenamedColumnNames { get { return operation.RenamedColumnNames; } }
		protected internal override void ExecuteCore() {
			// The table's description is recorded before the rename, so it reflects the names the
			// table had before the change.
			DataContext.TableSavedDescriptions.AddTable(operation.Table);
			operation.Execute();
		}
	}
}
