/*
 * Page Left step: anchors a new layout at the column just before the first laid-out column,
 * keeping the scrolled top row.
 */
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Layout.Engine;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region SelectionMovePageLeftCommand
	public class SelectionMovePageLeftCommand : SelectionMovePageLeftRightCommand {
		public SelectionMovePageLeftCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SelectionMovePageLeft; } }
		protected override void SetupAnchor(DocumentLayoutAnchor anchor, PageGrid columns) {
			// One column left of the first laid-out column, clamped at 0. For example, if the
			// first column is 10 the anchor is 9; if it is 0 the anchor stays 0.
			int column = columns.ActualFirst.ModelIndex - 1;
			if (column <= 0)
				column = 0;
			anchor.CellPosition = new CellPosition(column, this.ActiveSheet.ActiveView.ScrolledTopLeftCell.Row);
			// Far horizontal alignment lets the layout extend leftwards from the anchor column.
			anchor.HorizontalFarAlign = true;
		}
	}
	#endregion
}
