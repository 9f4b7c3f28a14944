/*
 * Holds the pivot table commands. Two filter-item commands pick the row or column axis and decide
 * visibility from the active sheet's pivot static info. Three abstract group bases are enabled
 * only when the active cell lies in a pivot table, and a tools group shows contextual pivot tools.
 * Each group base first applies editability and sheet-protection restrictions to the state, then
 * folds in pivot-specific conditions with &=. Those later checks can therefore only turn the state
 * off, never re-enable it.
 */
namespace DevExpress.XtraSpreadsheet.Commands.Internal {
	#region PivotTableRowFieldsFilterItemsCommand
	public class PivotTableRowFieldsFilterItemsCommand : PivotTableNonPageFieldsFilterItemsCommand {
		public PivotTableRowFieldsFilterItemsCommand(ISpreadsheetControl control) : 
			base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.PivotTableRowFieldsFilterItems; } }
		public override DevExpress.XtraSpreadsheet.Model.PivotTableAxis Axis { get { return DevExpress.XtraSpreadsheet.Model.PivotTableAxis.Row; } }
		#endregion
		/// <summary>
		/// Shown only for the row-field filter case. The pivot static info must not be in
		/// page-filter mode and must flag row fields, and the table argument is not consulted.
		/// </summary>
		protected override bool IsVisible(DevExpress.XtraSpreadsheet.Model.PivotTable table) {
			if (ActiveSheet == null)
				return false;
			return !ActiveSheet.PivotTableStaticInfo.IsPageFilter && ActiveSheet.PivotTableStaticInfo.IsRowFieldsFilter;
		}
	}
	#endregion
	#region PivotTableColumnFieldsFilterItemsCommand
	public class PivotTableColumnFieldsFilterItemsCommand : PivotTableNonPageFieldsFilterItemsCommand {
		public PivotTableColumnFieldsFilterItemsCommand(ISpreadsheetControl control) : 
			base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.PivotTableColumnFieldsFilterItems; } }
		public override DevExpress.XtraSpreadsheet.Model.PivotTableAxis Axis { get { return DevExpress.XtraSpreadsheet.Model.PivotTableAxis.Column; } }
		#endregion
		protected override bool IsVisible(DevExpress.XtraSpreadsheet.Model.PivotTable table) {
			if(ActiveSheet == null)
				return false;
			// This is the complement of the row command. When a sheet exists and the filter is not
			// a page filter, exactly one of the two commands is visible.
			return !ActiveSheet.PivotTableStaticInfo.IsPageFilter && !ActiveSheet.PivotTableStaticInfo.IsRowFieldsFilter;
		}
	}
	#endregion
	#region SpreadsheetPivotTableCommandRefreshGroupBase
	public abstract class SpreadsheetPivotTableCommandRefreshGroupBase : SpreadsheetCommandGroup {
		protected SpreadsheetPivotTableCommandRefreshGroupBase(ISpreadsheetControl control)
			: base(control) {
		}
		protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default);
			// This overload receives whether protection options exist and leave pivot tables
			// unlocked, whereas the layout group calls the overload without that argument.
			ApplyActiveSheetProtection(state, Protection != null && !Protection.PivotTablesLocked);
			if (ActiveSheet == null) {
				state.Enabled = false;
				return;
			}
			// A null pivot here disables the group before any cache check runs.
			DevExpress.XtraSpreadsheet.Model.PivotTable pivot = ActiveSheet.TryGetPivotTable(ActiveSheet.Selection.ActiveCell);
			if (pivot == null) {
				state.Enabled = false;
				return;
			}
			// Refresh counts as possible when either this pivot's cache or any pivot cache can
			// update. The group therefore stays enabled when only a refresh-all would have work.
			bool cacheCanUpdate = RefreshPivotTableCommand.IsCurrentPivotCacheCanUpdate(pivot) || RefreshAllPivotTableCommand.IsAnyPivotCacheCanUpdate(pivot);
			// The &= keeps any restriction applied above. The group also turns off while an
			// in-place editor is active or the fields panel defers layout updates.
			state.Enabled &= !InnerControl.IsAnyInplaceEditorActive && cacheCanUpdate && !InnerControl.IsPivotTableFieldsPanelDeferLayoutUpdate;
		}
	}
	#endregion
	#region SpreadsheetPivotTableCommandLayoutGroupBase
	public abstract class SpreadsheetPivotTableCommandLayoutGroupBase : SpreadsheetCommandGroup {
		protected SpreadsheetPivotTableCommandLayoutGroupBase(ISpreadsheetControl control) : 
			base(control) {
		}
		protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default);
			// Here protection is applied without the pivot-table-lock argument used by the refresh
			// and action groups.
			ApplyActiveSheetProtection(state);
			if (ActiveSheet == null) {
				state.Enabled = false;
				return;
			}
			DevExpress.XtraSpreadsheet.Model.PivotTable pivot = ActiveSheet.TryGetPivotTable(ActiveSheet.Selection.ActiveCell);
			// There is no cache check here: any pivot under the active cell is enough, together
			// with the editor and deferred-layout checks.
			state.Enabled &= pivot != null && !InnerControl.IsAnyInplaceEditorActive && !InnerControl.IsPivotTableFieldsPanelDeferLayoutUpdate;
		}
	}
	#endregion
	#region SpreadsheetPivotTableActionCommandsGroupBase
	public abstract class SpreadsheetPivotTableActionCommandsGroupBase : SpreadsheetCommandGroup {
		protected SpreadsheetPivotTableActionCommandsGroupBase(ISpreadsheetControl control)
			: base(control) {
		}
		protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default);
			ApplyActiveSheetProtection(state, Protection != null && !Protection.PivotTablesLocked);
			if (ActiveSheet == null) {
				state.Enabled = false;
				return;
			}
			DevExpress.XtraSpreadsheet.Model.PivotTable pivot = ActiveSheet.TryGetPivotTable(ActiveSheet.Selection.ActiveCell);
			// Apart from the deferred-layout check, enablement is decided by
			// PivotTableCommandBase.IsEnabledCore, which receives the pivot even when it is null.
			state.Enabled &= PivotTableCommandBase.IsEnabledCore(Control.InnerControl, pivot) && !InnerControl.IsPivotTableFieldsPanelDeferLayoutUpdate;
		}
	}
	#endregion
	#region ToolsPivotTableCommandGroup
	public class ToolsPivotTableCommandGroup : SpreadsheetToolsCommandGroup {
		public ToolsPivotTableCommandGroup(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ToolsPivotTableCommandGroup; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId MenuCaptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_None; } }
		public override DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId DescriptionStringId { get { return DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetStringId.MenuCmd_None; } }
		#endregion
		/// <summary>
		/// Only a locked sheet changes the base result. Without protection options, or when the
		/// sheet is unlocked, the visibility set by the base stands.
		/// </summary>
		public override void UpdateUIState(DevExpress.Utils.Commands.ICommandUIState state) {
			base.UpdateUIState(state);
			DevExpress.XtraSpreadsheet.Model.WorksheetProtectionOptions protection = Protection;
			if (protection == null || !protection.SheetLocked)
				return;
			// On a locked sheet, the group is hidden if pivot tables are locked too. It can never
			// become visible here if the base already hid it.
			state.Visible = state.Visible && !protection.PivotTablesLocked;
		}
		/// <summary>
		/// Tools count as active only when a sheet exists and its active cell belongs to a pivot
		/// table.
		/// </summary>
		protected override bool IsToolsActive() {
			if (ActiveSheet == null)
				return false;
			DevExpress.XtraSpreadsheet.Model.PivotTable pivot = ActiveSheet.TryGetPivotTable(ActiveSheet.Selection.ActiveCell);
			if (pivot == null)
				return false;
			return true;
		}
	}
	#endregion
}
