/*
 * Read-only pair of a layout position for the right-hand cell and an integer width, both fixed
 * when the value is constructed.
 */
using DevExpress.XtraSpreadsheet.Layout.Engine;
namespace DevExpress.XtraSpreadsheet.TileLayout {
	#region struct CenterContinuousCellsRange
	public struct CenterContinuousCellsRange {
		private LayoutPosition rightCellPosition;
		private int width;
		public CenterContinuousCellsRange(LayoutPosition rightCellPosition, int width) {
			this.rightCellPosition = rightCellPosition;
			this.width = width;
		}
		public LayoutPosition RightCellPosition { get { return rightCellPosition; } }
		public int Width { get { return width; } }
	}
	#endregion
}
