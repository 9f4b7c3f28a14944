/*
 * Moves the active cell by one vertical page while keeping its offset inside the visible rows. It
 * records the active row's distance from the first laid-out row. The subclass then anchors a new
 * layout, which is recalculated and re-read. The active cell lands at the same offset in the new
 * row grid, clamped into range, and the column is unchanged.
 */
using System;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Layout.Engine;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region SelectionMovePageUpDownCommand
	public abstract class SelectionMovePageUpDownCommand : SelectionMovePageCommandBase {
		protected SelectionMovePageUpDownCommand(ISpreadsheetControl control)
			: base(control) {
		}
		protected internal override bool ChangeSelection() {
			DocumentLayout currentLayout = this.InnerControl.DesignDocumentLayout;
			PageGrid rows = currentLayout.Pages[currentLayout.Pages.Count - 1].GridRows;
			int oldRow = this.Selection.ActiveCell.Row;
			int nearRow = this.Selection.ActiveCell.Row - rows.ActualFirst.ModelIndex;
			DocumentLayoutAnchor anchor = new DocumentLayoutAnchor();
			SetupAnchor(anchor, rows);
			// The layout must be recalculated before rows are re-read from the last page of the
			// new design layout.
			this.InnerControl.CalculateDocumentLayout(anchor); 
			currentLayout = this.InnerControl.DesignDocumentLayout;
			rows = currentLayout.Pages[currentLayout.Pages.Count - 1].GridRows;
			// Same clamping as the horizontal case. For example, active row 55 with first row 50
			// gives offset 5, which is capped at ActualLastIndex - 1.
			int newIndex = Math.Max(rows.ActualFirstIndex, Math.Min(rows.ActualLastIndex - 1, rows.ActualFirstIndex + nearRow));
			int newRow = rows[newIndex].ModelIndex;
			// Also passes the model row distance newRow - oldRow for ChangeSelection overrides;
			// the base overload ignores it.
			return ChangeSelection(new CellPosition(Selection.ActiveCell.Column, newRow), newRow - oldRow);
		}
	}
	#endregion
}
