/*
 * Base for text boxes whose rectangle is fixed at construction and whose cell is a stored host
 * position, not one read from the grid. The constructor copies the clip column indexes, narrowed
 * to short, and hands the clip rows to the subclass through InitClipRowIndexes.
 */
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using R = DevExpress.XtraSpreadsheet.Localization.XtraSpreadsheetRes;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public abstract class ComplexCellTextBox : CellTextBoxBase {
		readonly CellPosition hostPosition;
		Rectangle bounds;
		public abstract int ClipFirstRowIndex { get; }
 		public abstract int ClipLastRowIndex { get; }
		protected ComplexCellTextBox(CellPosition hostPosition, int displayFormatIndex, Rectangle bounds, ClipGridIndexes clipGridGridBounds, bool hasPivotIndent)
			: base(displayFormatIndex, hasPivotIndent) {
			this.hostPosition = hostPosition;
			this.bounds = bounds;
			this.ClipFirstColumnIndex = (short)clipGridGridBounds.Left;
 			this.ClipLastColumnIndex = (short)clipGridGridBounds.Right;
			// InitClipRowIndexes runs inside the base constructor, before the derived constructor
			// body and its field initializers' dependents, so overrides should only store the
			// values they are given.
			InitClipRowIndexes(clipGridGridBounds.Top, clipGridGridBounds.Bottom);
 		}
		public CellPosition HostPosition { get { return hostPosition; } }
		public Rectangle Bounds { get { return bounds; } }
		public override bool HasCell { get { return true; } }
		public void ChangeBounds(Rectangle bounds) {
			this.bounds = bounds;
		}
		public override Rectangle GetBounds(PageGrid gridColumns, PageGrid gridRows) {
			return bounds;
		}
		public override CellPosition GetCellPosition(PageGrid gridColumns, PageGrid gridRows) {
			return hostPosition;
		}
		protected abstract void InitClipRowIndexes(int top, int bottom);
 	}
}
