/*
 * Provides bases for commands that act on the current selection, plus commands that change the
 * active sheet. SpreadsheetSelectedRangesCommand calls BeforeModifying and then Modify on the
 * whole selection, inside BeginUpdateFromUI/EndUpdateFromUI.
 * SpreadsheetSelectedRangeByRangeCommand splits that range into its areas and calls a per-area
 * Modify for each one. ChangeActiveSheetCommandBase finds the active sheet among the visible
 * sheets and lets a subclass pick the new one. MoveToNextSheetCommand picks the following sheet.
 */
using System;
using System.Collections.Generic;
using DevExpress.Office.History;
using DevExpress.Office.Localization;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Forms;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region SpreadsheetSelectedRangesCommand
	public abstract class SpreadsheetSelectedRangesCommand : SpreadsheetMenuItemSimpleCommand {
		protected SpreadsheetSelectedRangesCommand(ISpreadsheetControl control)
			: base(control) {
		}
		protected internal override void ExecuteCore() {
			DocumentModel.BeginUpdateFromUI();
			try {
				// BeforeModifying runs inside the same update and before the selection is read;
				// the default implementation does nothing.
				BeforeModifying();
				CellRangeBase range = ActiveSheet.Selection.AsRange();
				Modify(range);
			}
			finally {
				DocumentModel.EndUpdateFromUI();
			}
		}
		protected internal abstract void Modify(CellRangeBase range);
		protected internal virtual void BeforeModifying() {
		}
	}
	#endregion
	#region SpreadsheetSelectedRangeByRangeCommand
	public abstract class SpreadsheetSelectedRangeByRangeCommand : SpreadsheetSelectedRangesCommand {
		protected SpreadsheetSelectedRangeByRangeCommand(ISpreadsheetControl control)
			: base(control) {
		}
		protected internal override void Modify(CellRangeBase range) {
			// A selection made of several areas, such as two separate blocks, is split so the
			// CellRange overload runs once per area.
			foreach (CellRange area in range.GetAreasEnumerable())
				Modify(area);
		}
		protected internal abstract void Modify(CellRange range);
	}
	#endregion
	#region ChangeActiveSheetCommandBase
	public abstract class ChangeActiveSheetCommandBase : SpreadsheetMenuItemSimpleCommand {
		protected ChangeActiveSheetCommandBase(ISpreadsheetControl control)
			: base(control) {
		}
		protected internal override void ExecuteCore() {
			DocumentModel.BeginUpdateFromUI();
			try {
				List<InternalSheetBase> sheets = DocumentModel.GetVisibleSheets();
				// IndexOf gives -1 when the active sheet is not among the visible sheets.
				int index = sheets.IndexOf(DocumentModel.GetActiveSheetCore());
				// In that case the first visible sheet becomes active and the subclass is not
				// consulted; sheets[0] needs at least one visible sheet.
				if (index < 0) {
					DocumentModel.SetActiveSheetCore(sheets[0]);
					return;
				}
				InternalSheetBase actualSheet = GetActualSheet(sheets, index);
				// A null result from GetActualSheet leaves the active sheet unchanged.
				if (actualSheet != null)
					DocumentModel.SetActiveSheetCore(actualSheet);
			}
			finally {
				DocumentModel.EndUpdateFromUI();
			}
		}
		protected internal abstract InternalSheetBase GetActualSheet(List<InternalSheetBase> sheets, int currentIndex);
		/// <summary>
		/// The override is empty, so the command applies no UI-state changes of its own.
		/// </summary>
		protected override void UpdateUIStateCore(ICommandUIState state) {
		}
	}
	#endregion
	#region MoveToNextSheetCommand
	public class MoveToNextSheetCommand : ChangeActiveSheetCommandBase {
		public MoveToNextSheetCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MoveToNextSheet; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MoveToNextSheetDescription; } }
		protected internal override InternalSheetBase GetActualSheet(List<InternalSheetBase> sheets, int currentIndex) {
			// There is no wrap-around: with three visible sheets, index 1 moves to sheet 2, while
			// index 2 returns null and nothing changes.
			if (currentIndex == sheets.Count - 1)
				return null;
			return sheets[currentIndex + 1];
		}
	}
	#endregion
}
