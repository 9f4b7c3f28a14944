/*
 * Toggles a table's style options: last column, first column, banded columns and banded rows. The
 * shared base finds the selected table and does nothing when there is none. Otherwise it passes
 * the table to ModifySelectedTable, inherited from ModifyTableCommandBase, inside a
 * BeginUpdate/EndUpdate pair. Each subclass reads one Boolean flag in IsChecked, which also sets
 * the checked state of its UI element through ModifyState. Its ModifyTable writes that flag's
 * inverse.
 */
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Internal;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region ModifyTableStyleOptionsCommandBase
	public abstract class ModifyTableStyleOptionsCommandBase : ModifyTableCommandBase {
		protected ModifyTableStyleOptionsCommandBase(ISpreadsheetControl control)
			: base(control) {
		}
		/// <summary>
		/// True both when Protection is null and when FormatCellsLocked is set; the null test comes
		/// first, so FormatCellsLocked is never read on a missing object.
		/// </summary>
		protected override bool ProtectionOption { get { return Protection == null || Protection.FormatCellsLocked; } }
		protected internal override void ExecuteCore() {
			// A null result means no table is selected, so the command ends before any update is
			// opened.
			Table table = TryGetSelectedTable();
			if (table == null)
				return;
			// The finally block makes EndUpdate run even if ModifySelectedTable throws, so every
			// BeginUpdate is matched.
			DocumentModel.BeginUpdate();
			try {
				ModifySelectedTable(table);
			}
			finally {
				DocumentModel.EndUpdate();
			}
		}
		/// <summary>
		/// Reports the current value of the flag the command toggles; both ModifyState and
		/// ModifyTable read it.
		/// </summary>
		protected abstract bool IsChecked(Table table);
		protected override void ModifyState(Table activeTable, ICommandUIState state) {
			// The UI element shows as checked exactly when the flag is currently on.
			state.Checked = IsChecked(activeTable);
		}
	}
	#endregion
	#region TableToolsToggleLastColumnCommand
	public class TableToolsToggleLastColumnCommand : ModifyTableStyleOptionsCommandBase {
		public TableToolsToggleLastColumnCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_TableToolsToggleLastColumnCommand; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_TableToolsToggleLastColumnCommandDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.TableToolsToggleLastColumn; } }
		protected override bool IsChecked(Table table) {
			return table.ShowLastColumn;
		}
		protected override void ModifyTable(Table table) {
			// Writes the inverse of the current value: true becomes false and false becomes true,
			// so running the command twice restores the original state.
			table.ShowLastColumn = !IsChecked(table);
		}
	}
	#endregion
	#region TableToolsToggleFirstColumnCommand
	public class TableToolsToggleFirstColumnCommand : ModifyTableStyleOptionsCommandBase {
		public TableToolsToggleFirstColumnCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_TableToolsToggleFirstColumnCommand; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_TableToolsToggleFirstColumnCommandDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.TableToolsToggleFirstColumn; } }
		protected override bool IsChecked(Table table) {
			return table.ShowFirstColumn;
		}
		protected override void ModifyTable(Table table) {
			// Same toggle pattern, applied to ShowFirstColumn.
			table.ShowFirstColumn = !IsChecked(table);
		}
	}
	#endregion
	#region TableToolsToggleBandedColumnsCommand
	public class TableToolsToggleBandedColumnsCommand : ModifyTableStyleOptionsCommandBase {
		public TableToolsToggleBandedColumnsCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_TableToolsToggleBandedColumnsCommand; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_TableToolsToggleBandedColumnsCommandDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.TableToolsToggleBandedColumns; } }
		protected override bool IsChecked(Table table) {
			// The banded-columns option is backed by ShowColumnStripes.
			return table.ShowColumnStripes;
		}
		protected override void ModifyTable(Table table) {
			table.ShowColumnStripes = !IsChecked(table);
		}
	}
	#endregion
	#region TableToolsToggleBandedRowsCommand
	public class TableToolsToggleBandedRowsCommand : ModifyTableStyleOptionsCommandBase {
		public TableToolsToggleBandedRowsCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_TableToolsToggleBandedRowsCommand; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_TableToolsToggleBandedRowsCommandDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.TableToolsToggleBandedRows; } }
		protected override bool IsChecked(Table table) {
			// The banded-rows option is backed by ShowRowStripes.
			return table.ShowRowStripes;
		}
		protected override void ModifyTable(Table table) {
			table.ShowRowStripes = !IsChecked(table);
		}
	}
	#endregion
}
