/*
 * Moves the active cell by one horizontal page while keeping its offset inside the visible
 * columns. It records how far the active column sits from the first laid-out column. The subclass
 * then anchors a new layout, which is recalculated and re-read. Finally the active cell is placed
 * at the same offset in the new grid, clamped into range, and the row is unchanged.
 */
using System;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Layout.Engine;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region SelectionMovePageLeftRightCommand
	public abstract class SelectionMovePageLeftRightCommand : SelectionMovePageCommandBase {
		protected SelectionMovePageLeftRightCommand(ISpreadsheetControl control)
			: base(control) {
		}
		protected internal override bool ChangeSelection() {
			DocumentLayout currentLayout = this.InnerControl.DesignDocumentLayout;
			// Columns are taken from the last page of the design layout, both before and after
			// recalculation.
			PageGrid columns = currentLayout.Pages[currentLayout.Pages.Count - 1].GridColumns;
			int oldColumn = this.Selection.ActiveCell.Column;
			int nearColumn = this.Selection.ActiveCell.Column - columns.ActualFirst.ModelIndex;
			DocumentLayoutAnchor anchor = new DocumentLayoutAnchor();
			SetupAnchor(anchor, columns);
			// The layout must be recalculated before the grid is re-read; the old grid would
			// describe the previous page.
			this.InnerControl.CalculateDocumentLayout(anchor);
			currentLayout = this.InnerControl.DesignDocumentLayout;
			columns = currentLayout.Pages[currentLayout.Pages.Count - 1].GridColumns;
			// Clamps the first index plus the offset into ActualFirstIndex..ActualLastIndex-1. For
			// example, active column 13 with first column 10 gives offset 3. With a new
			// ActualFirstIndex of 0 and ActualLastIndex of 8, that gives index 3.
			int newIndex = Math.Max(columns.ActualFirstIndex, Math.Min(columns.ActualLastIndex - 1, columns.ActualFirstIndex + nearColumn));
			int newColumn = columns[newIndex].ModelIndex;
			return ChangeSelection(new CellPosition(newColumn, Selection.ActiveCell.Row));
		}
	}
	#endregion
}
