/*
 * Expands collapsed outline groups (show detail) for the selected range. It reuses the ungroup
 * command's plumbing but replaces execution: the range comes in through a value-based UI state and
 * is handed to per-axis detail commands on the active sheet.
 */
using DevExpress.Data.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
namespace DevExpress.XtraSpreadsheet.Commands {
	public class ShowDetailCommand : UngroupCommand {
		public ShowDetailCommand(ISpreadsheetControl control) : base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ShowDetail; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ShowDetailCommandDescription; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_ShowDetailCommand; } }
		public override string ImageName { get { return "ShowDetail"; } }
		/// <summary>
		/// Runs inside a workbook UI update bracketed by begin and end notifications; the finally
		/// block closes both even when the early return below is taken.
		/// </summary>
		public override void ForceExecute(ICommandUIState state) {
			CheckExecutedAtUIThread();
			ActiveSheet.Workbook.BeginUpdateFromUI();
			NotifyBeginCommandExecution(state);
			try {
				IValueBasedCommandUIState<CellRangeBase> rangeState = state as IValueBasedCommandUIState<CellRangeBase>;
				// A missing range state or a multi-area union selection does nothing, because only
				// a single contiguous CellRange is passed on.
				if (rangeState == null || rangeState.Value.RangeType == CellRangeType.UnionRange)
					return;
				OpenOutline(rangeState.Value as CellRange);
			}
			finally {
				NotifyEndCommandExecution(state);
				ActiveSheet.Workbook.EndUpdateFromUI();
			}
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// Availability depends on the Group.Expand behavior option and on there being an
			// active sheet; sheet protection is then applied on top.
			ApplyCommandRestrictionOnEditableControl(state, Options.InnerBehavior.Group.Expand, ActiveSheet != null);
			ApplyActiveSheetProtection(state);
		}
		void OpenOutline(CellRange range) {
			bool isWholeWorksheetRange = range.IsWholeWorksheetRange();
			// Because && binds tighter than ||, a whole-sheet selection always expands columns.
			// Otherwise columns expand only when the sheet has column outline levels above zero
			// and the range is not a row interval, so selecting whole rows never touches column
			// groups.
			if(isWholeWorksheetRange || ActiveSheet.Properties.FormatProperties.OutlineLevelCol > 0 && !range.IsRowRangeInterval()) {
				ShowColumnDetailCommand command = new ShowColumnDetailCommand(ActiveSheet, range);
				command.Execute();
			}
			// Mirrors the column test: a row-interval selection with row outline level 1 expands
			// row groups, while a column-interval selection skips this step.
			if(isWholeWorksheetRange || ActiveSheet.Properties.FormatProperties.OutlineLevelRow > 0 && !range.IsColumnRangeInterval()) {
				ShowRowDetailCommand command = new ShowRowDetailCommand(ActiveSheet, range);
				command.Execute();
			}
		}
	}
}
