/*
 * Selection rectangle for one sparkline range, spanning its top-left to bottom-right corner and
 * handing itself to the painter to draw.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Layout {
	public class SparklineSelectionLayoutSubItem : RangeSelectionLayoutItem {
		public SparklineSelectionLayoutSubItem(SelectionLayout layout, CellRange range)
			: base(layout, range.TopLeft, range.BottomRight) {
		}
		#region ISelectionLayoutItem Members
		public override void Draw(ISelectionPainter selectionPainter) {
			selectionPainter.Draw(this);
		}
		#endregion
	}
}
