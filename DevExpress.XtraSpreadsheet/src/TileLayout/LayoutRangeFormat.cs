/*
 * Holds borders and a fill for a rectangle of layout positions. The corners are fixed at
 * construction, while Borders and Fill can be set afterwards. LayoutTile matches positions against
 * TopLeft and BottomRight inclusively.
 */
using DevExpress.XtraSpreadsheet.Layout;

namespace DevExpress.XtraSpreadsheet.TileLayout {
	public class LayoutRangeFormat {
		readonly LayoutPosition topLeft;
		readonly LayoutPosition bottomRight;
		RangeBordersInfo borders;
		LayoutCellFill fill;

		public LayoutRangeFormat(LayoutPosition topLeft, LayoutPosition bottomRight) {
			this.topLeft = topLeft;
			this.bottomRight = bottomRight;
		}

		public RangeBordersInfo Borders {
			get {
				return borders;
			}
			set {
				borders = value;
			}
		}
		public LayoutCellFill Fill {
			get {
				return fill;
			}
			set {
				fill = value;
			}
		}
		public LayoutPosition TopLeft {
			get {
				return topLeft;
			}
		}
		public LayoutPosition BottomRight {
			get {
				return bottomRight;
			}
		}
	}
}
