/*
 * Page Up and Page Down commands that either move the active cell by one screen of rows or extend
 * the selection by that amount. The two move commands set a layout anchor from the visible row
 * grid, always in the column of the scrolled top-left cell, and the shared base uses it. The
 * expand commands reuse that anchor logic but override ChangeSelection to grow the active range
 * instead of moving it. They are also disabled when the document model does not allow expanding
 * the selection.
 */
using System;
using System.Drawing;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Commands;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region SelectionExpandPageDownCommand
	public class SelectionExpandPageDownCommand : SelectionMovePageDownCommand {
		public SelectionExpandPageDownCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionExpandPageDown; } }
		protected override bool ExpandsSelection { get { return true; } }
		/// <summary>
		/// The page target position is passed on to grow the active range downward, and the bool it
		/// returns is handed back to the caller.
		/// </summary>
		protected override bool ChangeSelection(CellPosition position, int modelRowsOffset) {
			return Selection.ExpandActiveRangeDown(position);
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			base.UpdateUIStateCore(state);
			// Using &= keeps any disabled state set by the base, so the command is enabled only
			// when both the base and AllowExpandSelection allow it.
			state.Enabled &= SpreadsheetSelectionExpandCommand.AllowExpandSelection(DocumentModel);
		}
	}
	#endregion
	#region SelectionExpandPageUpCommand
	public class SelectionExpandPageUpCommand : SelectionMovePageUpCommand {
		public SelectionExpandPageUpCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionExpandPageUp; } }
		protected override bool ExpandsSelection { get { return true; } }
		protected override bool ChangeSelection(CellPosition position, int modelRowsOffset) {
			// A zero row offset sends the expansion to row 0 of the same column, so the range
			// still reaches the first row.
			if (modelRowsOffset == 0)
				position = new CellPosition(position.Column, 0);
			return Selection.ExpandActiveRangeUp(position);
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			base.UpdateUIStateCore(state);
			state.Enabled &= SpreadsheetSelectionExpandCommand.AllowExpandSelection(DocumentModel);
		}
	}
	#endregion
	#region SelectionMovePageDownCommand
	public class SelectionMovePageDownCommand : SelectionMovePageUpDownCommand {
		public SelectionMovePageDownCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionMovePageDown; } }
		protected override void SetupAnchor(Layout.Engine.DocumentLayoutAnchor anchor, Layout.PageGrid rows) {
			CellRange visibleRange = Control.InnerControl.DesignDocumentLayout.VisibleRange;
			Rectangle bounds = Control.LayoutViewBounds;
			int index = rows.LookupNearItem(visibleRange.BottomRowIndex);
			Layout.PageGridItem item = rows[index];
			// If the row nearest the visible bottom extends past the view's bottom edge, the
			// target is the last actual row itself. Otherwise it is the row after it: with last
			// row 40 fully shown, the target is 41.
			int rowIndex = item.Far > bounds.Bottom ? rows.ActualLast.ModelIndex : rows.ActualLast.ModelIndex + 1;
			// The target is clamped to the last valid row so a page down near the sheet's end
			// stays in range.
			if (rowIndex >= XtraSpreadsheet.Utils.IndicesChecker.MaxRowCount)
				rowIndex = XtraSpreadsheet.Utils.IndicesChecker.MaxRowCount - 1;
			anchor.CellPosition = new CellPosition(ActiveSheet.ActiveView.ScrolledTopLeftCell.Column, Math.Max(0, rowIndex));
		}
	}
	#endregion
	#region SelectionMovePageUpCommand
	public class SelectionMovePageUpCommand : SelectionMovePageUpDownCommand {
		public SelectionMovePageUpCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionMovePageUp; } }
		protected override void SetupAnchor(Layout.Engine.DocumentLayoutAnchor anchor, Layout.PageGrid rows) {
			// The target is one row above the first actual grid row, and it is clamped to 0 when
			// the view already starts at the top.
			int rowIndex = rows.ActualFirst.ModelIndex - 1;
			if (rowIndex <= 0)
				rowIndex = 0;
			anchor.CellPosition = new CellPosition(ActiveSheet.ActiveView.ScrolledTopLeftCell.Column, rowIndex);
			// Unlike page down, this anchor is set to align vertically to the far side.
			anchor.VerticalFarAlign = true;
		}
	}
	#endregion
}
