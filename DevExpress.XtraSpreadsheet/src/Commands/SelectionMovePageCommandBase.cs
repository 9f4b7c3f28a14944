/*
 * Shared base for commands that move the selection by a page. Subclasses fill a layout anchor
 * through SetupAnchor. Both ChangeSelection overloads collapse the selection to one position, and
 * the second overload ignores its row offset.
 */
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Layout.Engine;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region SelectionMovePageCommandBase
	public abstract class SelectionMovePageCommandBase : SpreadsheetSelectionCommand {
		protected SelectionMovePageCommandBase(ISpreadsheetControl control)
			: base(control) {
		}
		protected abstract void SetupAnchor(DocumentLayoutAnchor anchor, PageGrid rows);
		protected virtual bool ChangeSelection(CellPosition position) {
			return this.Selection.SetSelection(position);
		}
		protected virtual bool ChangeSelection(CellPosition position, int modelRowsOffset) {
			return this.Selection.SetSelection(position);
		}
		/// <summary>
		/// The empty override means nothing runs here after the selection changes. The page-move
		/// subclasses have already recomputed the layout from their own anchor.
		/// </summary>
		protected override void RecalculateLayoutEnsureActiveCellVisible(CellPosition previousAnchorCell) {
		}
	}
	#endregion
}
