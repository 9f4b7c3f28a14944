/*
 * Page Right step: anchors a new layout at the column past the current page, keeping the scrolled
 * top row.
 */
using System;
using System.Linq;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Layout.Engine;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region SelectionMovePageRightCommand
	public class SelectionMovePageRightCommand : SelectionMovePageLeftRightCommand {
		public SelectionMovePageRightCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionMovePageRight; } }
		protected override void SetupAnchor(DocumentLayoutAnchor anchor, PageGrid columns) {
			DevExpress.XtraSpreadsheet.Model.CellRange range = base.Control.InnerControl.DesignDocumentLayout.VisibleRange;
			System.Drawing.Rectangle bounds = base.Control.LayoutViewBounds;
			// Finds the grid item nearest the visible range's right-most column.
			int visibleColumn = columns.LookupNearItem(range.RightColumnIndex);
			PageGridItem item = columns[visibleColumn];
			// If that item's far edge passes the view's right bound, the anchor is ActualLast
			// itself; otherwise it is one past ActualLast. For example, with ActualLast 20, a
			// cut-off item gives 20 and a fully shown one gives 21.
			int column = item.Far > bounds.Right ? columns.ActualLast.ModelIndex : columns.ActualLast.ModelIndex + 1;
			// Clamps to the last legal column; Math.Max below also keeps the column at least 0.
			if (column >= IndicesChecker.MaxColumnCount)
				column = IndicesChecker.MaxColumnCount - 1;
			anchor.CellPosition = new CellPosition(Math.Max(0, column), this.ActiveSheet.ActiveView.ScrolledTopLeftCell.Row);
		}
	}
	#endregion
}
