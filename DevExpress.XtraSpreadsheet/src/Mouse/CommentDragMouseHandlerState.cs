/*
 * Moves a worksheet comment by dragging its box, with the drag-range cursor shown. While dragging,
 * the feedback rectangle is the original bounds shifted by the current offset. On commit, the
 * offset from the start point to the current point is applied to the comment at the box's index in
 * the active sheet. This runs inside a control update block whose EndUpdate sits in finally, so it
 * runs even if the move throws.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Utils;
namespace DevExpress.XtraSpreadsheet.Mouse {
	#region CommentDragMouseHandlerState
	public class CommentDragMouseHandlerState : CommentMouseHandlerStateBase {
		public CommentDragMouseHandlerState(SpreadsheetMouseHandler mouseHandler, SpreadsheetHitTestResult hitTestResult)
			: base(mouseHandler, hitTestResult) {
		}
		protected internal override SpreadsheetCursor CalculateMouseCursor() {
			return SpreadsheetCursors.DragRange;
		}
		protected internal override Rectangle CalculateVisualFeedbackBounds(Rectangle originalBounds, int offsetX, int offsetY) {
			// Rectangle is a value type, so Offset changes only this parameter copy, not the
			// caller's rectangle.
			originalBounds.Offset(offsetX, offsetY);
			return originalBounds;
		}
		#region CommitChanges
		protected internal override void CommitChanges(Point point) {
			Control.BeginUpdate();
			try {
				// Uses CurrentPoint rather than the point argument; for example, a start of
				// (100,50) and a current of (130,40) move the comment by (30,-10).
				int offsetX = CurrentPoint.X - StartPoint.X;
				int offsetY = CurrentPoint.Y - StartPoint.Y;
				int index = Box.GetCommentIndex();
				DocumentModel.ActiveSheet.MoveComment(index, offsetX, offsetY);
			} finally {
				Control.EndUpdate();
			}
		}
		#endregion 
	}
	#endregion 
}
