/*
 * Ribbon commands that change the active sheet's autofilter inside a single document-model update
 * batch. The base class fetches the filter through an accessor, passes it to a subclass's
 * ModifyFilter, and then requests redraw, layout resets and change notifications before the batch
 * ends. Its UI state is narrowed so the command stays enabled only when the filter is enabled and
 * is sorted or has a filtered column. The clear command's change is a ClearFilter call on that
 * filter.
 */
#region Using directives

using DevExpress.Utils.Commands;
using DevExpress.Utils.Localization;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Services;
#endregion
namespace DevExpress.XtraSpreadsheet.Commands {
	#region AutoFilterRibbonCommandBase

	public abstract class AutoFilterRibbonCommandBase : SpreadsheetMenuItemSimpleCommand {
		readonly DataSortOrFilterAccessor accessor;
		protected AutoFilterRibbonCommandBase(ISpreadsheetControl control)
			: base(control) {
			// The accessor is built once, but GetFilter is called again on each execution and each
			// UI update.
			accessor = new DataSortOrFilterAccessor(control.InnerControl.DocumentModel);
		}
		protected DataSortOrFilterAccessor Accessor { get { return accessor; } }
		protected internal override void ExecuteCore() {
			DocumentModel.BeginUpdate();
			try {
				AutoFilterBase filter = accessor.GetFilter();
				ModifyFilter(filter);
				DocumentModel.ApplyChanges(DocumentModelChangeActions.Redraw | DocumentModelChangeActions.RaiseContentChanged | DocumentModelChangeActions.ResetSelectionLayout | DocumentModelChangeActions.ResetAllLayout | DocumentModelChangeActions.RaiseModifiedChanged | DocumentModelChangeActions.ResetCachedContentVersions | DocumentModelChangeActions.ResetCachedTransactionVersions);
			}
			finally {
				// Because this is in finally, the update batch is closed even when ModifyFilter
				// throws.
				DocumentModel.EndUpdate();
			}
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, !InnerControl.IsAnyInplaceEditorActive && ActiveSheet != null && !ActiveSheet.ReadOnly);
			ApplyActiveSheetProtection(state, (Protection != null) && !Protection.AutoFiltersLocked);
			UpdateState(state);
		}
		protected virtual void UpdateState(ICommandUIState state) {
			// This can only turn enabled off; a state already disabled by the checks above stays
			// disabled.
			if (state.Enabled)
				state.Enabled = IsSortedOrFiltered();
		}
		bool IsSortedOrFiltered() {
			if (ActiveSheet == null)
				return false;
			AutoFilterBase filter = accessor.GetFilter();
			// A disabled filter yields false even if a sort state or column filters remain.
			if (!filter.Enabled)
				return false;
			if (!filter.SortState.IsDefault)
				return true;
			foreach (AutoFilterColumn column in filter.FilterColumns)
				if (column.HasFilter)
					return true;
			// For example, an enabled filter with the default sort and no column filters reaches
			// here, so the command is disabled.
			return false;
		}
		/// <summary>
		/// Called between BeginUpdate and EndUpdate; implementations change the given filter in
		/// place.
		/// </summary>
		protected abstract void ModifyFilter(AutoFilterBase filter);
	}
	#endregion

	#region FilterClearCommand

	public class FilterClearCommand : AutoFilterRibbonCommandBase {
		public FilterClearCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.DataFilterClear; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterClear; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_DataFilterClearDescription; } }
		public override string ImageName { get { return "ClearFilter"; } }
		protected override void ModifyFilter(AutoFilterBase filter) {
			filter.ClearFilter();
		}
	}
	#endregion
}
