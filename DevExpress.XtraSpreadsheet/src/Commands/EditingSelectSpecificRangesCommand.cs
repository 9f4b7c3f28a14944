/*
 * Shared base for commands that replace the current selection with ranges computed by a subclass.
 * ChangeSelection calls the abstract GetRanges. If the result is null or empty, it queues a "no
 * cells were found" warning on the UI thread and returns false; otherwise the ranges become the
 * selected ranges and it returns true. UpdateUIStateCore enables the command only when no in-place
 * editor is active and a sheet is active.
 */
#region Using Directives
using DevExpress.Office.Utils;
using DevExpress.Office.Services;
using DevExpress.Office.Services.Implementation;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using System.Collections.Generic;
using Commands = System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommand>;
#endregion
namespace DevExpress.XtraSpreadsheet.Commands {
	#region EditingSelectSpecificRangesCommand
	public abstract class EditingSelectSpecificRangesCommand : SpreadsheetSelectionCommand {
		protected EditingSelectSpecificRangesCommand(ISpreadsheetControl control) : base(control) {
		}
		#region Properties
		protected override bool ExpandsSelection { get { return false; } }
		#endregion
		#region ChangeSelection
		protected internal override bool ChangeSelection() {
			IList<CellRangeBase> specificRanges = GetRanges();
			// Null and an empty list are treated the same way, as finding nothing.
			if (specificRanges == null || specificRanges.Count <= 0) {
				// The warning is routed through the thread sync service so it runs on the UI
				// thread. If that service is not registered, no message is shown, but false is
				// still returned.
				IThreadSyncService threadSyncService = InnerControl.GetService<IThreadSyncService>();
				if (threadSyncService != null) {
					threadSyncService.EnqueueInvokeInUIThread(
					delegate() {
						Control.ShowWarningMessage(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Msg_NoCellsWereFound));
					}
					);
				}
				return false;
			}
			// The whole list replaces the selection in a single call, in the order GetRanges
			// produced.
			Selection.SetSelectedRanges(specificRanges, true);
			return true;
		}
		protected abstract IList<CellRangeBase> GetRanges();
		#endregion
		#region UpdateUIState
		protected override void UpdateUIStateCore(ICommandUIState state) {
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, !InnerControl.IsAnyInplaceEditorActive && ActiveSheet != null);
		}
		#endregion
	}
	#endregion
}
