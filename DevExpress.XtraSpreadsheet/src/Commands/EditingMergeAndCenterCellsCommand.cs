/*
 * Implements the merge-and-center toggle. BeforeModifying scans the selection once and stores
 * whether any selected range overlaps an existing merged area. ModifyCore reads that flag for each
 * range it gets: it either unmerges the range and resets horizontal alignment to General, or
 * merges it and centers it. BeforeModifying must run before ModifyCore for the flag to match the
 * current selection.
 */
using System.Collections.Generic;
using DevExpress.Office.History;
using DevExpress.Office.Internal;
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region EditingMergeAndCenterCellsCommand
	public class EditingMergeAndCenterCellsCommand : EditingMergeCellsCommandBase {
		/// <summary>
		/// Holds the result of the last BeforeModifying call. When true, every range in the run is
		/// unmerged, even if only one of several selected ranges held a merge.
		/// </summary>
		bool unmerge;
		public EditingMergeAndCenterCellsCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_EditingMergeAndCenterCells; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_EditingMergeAndCenterCellsDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.EditingMergeAndCenterCells; } }
		public override string ImageName { get { return "EditingMergeAndCenterCells"; } }
		protected internal override void BeforeModifying() {
			this.unmerge = AreMergedCellsInSelection();
		}
		/// <summary>
		/// Returns true at the first selected range that intersects a merged area. A null or empty
		/// lookup result for a range counts as no overlap, and an empty selection returns false.
		/// </summary>
		bool AreMergedCellsInSelection() {
			foreach (CellRange range in Selection.SelectedRanges) {
				IList<CellRange> mergedCells = ActiveSheet.MergedCells.GetMergedCellRangesIntersectsRange(range);
				if (mergedCells != null && mergedCells.Count > 0)
					return true;
			}
			return false;
		}
		protected override void ModifyCore(CellRangeBase range) {
			// Typed as the unmerge command because CellMergeCommand can be assigned to it, so one
			// variable reaches both ForceAlignment and Execute.
			CellUnmergeCommand command;
			if (this.unmerge) {
				command = new CellUnmergeCommand(ActiveSheet, range, ErrorHandler);
				command.ForceAlignment = XlHorizontalAlignment.General;
			}
			else {
				command = new CellMergeCommand(ActiveSheet, range, true, MergeCellsMode.Default, ErrorHandler);
				command.ForceAlignment = XlHorizontalAlignment.Center;
			}
			command.Execute();
		}
	}
	#endregion
}
