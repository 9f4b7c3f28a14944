/*
 * Activates the in-cell control on the active cell. It tries an autofilter drop-down hot zone
 * first, then a pivot table filter hot zone, and otherwise opens the data validation in-place
 * editor. The first match ends the search. All of it runs inside a UI update bracket, so changes
 * from the activation are batched.
 */
using System;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Commands {
	public class ActivateHotZoneCommand : SpreadsheetMenuItemSimpleCommand {
		public ActivateHotZoneCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ActivateHotZone; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		protected internal override void ExecuteCore() {
			DocumentModel.BeginUpdateFromUI();
			try {
				SpreadsheetView activeView = InnerControl.ActiveView;
				CellPosition activeCell = InnerControl.DocumentModel.ActiveSheet.Selection.ActiveCell;
				// Order matters: when an autofilter and a pivot filter share the cell, only the
				// autofilter button is activated.
				if (TryActivateFilterHotZoneByCellPosition(activeView.AutoFilterLayout.HotZones, activeCell))
					return;

				if (TryActivateFilterHotZoneByCellPosition(activeView.PivotTableLayout.HotZones, activeCell))
					return;
				
				InnerControl.ActivateDataValidationInplaceEditor();
			}
			finally {
				// Runs on the early returns too, so every BeginUpdateFromUI is matched by an
				// EndUpdateFromUI.
				DocumentModel.EndUpdateFromUI();
			}
		}
		/// <summary>
		/// Skips entries that are not FilterHotZone and compares each filter zone's Position with
		/// the active cell. Only the first match is activated, and the return value tells the
		/// caller whether to stop.
		/// </summary>
		bool TryActivateFilterHotZoneByCellPosition(HotZoneCollection collection, CellPosition activeCell) {
			for (int i = 0; i < collection.Count; i++) {
				FilterHotZone hotZone = collection[i] as FilterHotZone;
				if (hotZone != null && hotZone.Position.Equals(activeCell)) {
					hotZone.Activate();
					return true;
				}
			}
			return false;
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			CheckExecutedAtUIThread();
		}
	}
}
