/*
 * Groups the border line boxes that lie on one grid line of a page, identified by GridIndex. Each
 * subclass decides whether that index is a row edge (horizontal borders) or a column edge
 * (vertical borders), and sends the bounds calculation to the matching BorderLineBox method.
 */
namespace DevExpress.XtraSpreadsheet.Layout {
	using System.Collections.Generic;
	using System.Drawing;
	using DevExpress.Utils;
	#region PageBorderCollection
	public abstract class PageBorderCollection {
		int gridIndex;
		List<BorderLineBox> boxes;
		public abstract Rectangle GetBounds(Page page, BorderLineBox box);
		protected PageBorderCollection(int gridIndex, List<BorderLineBox> boxes) {
			// The list is stored as given, so Boxes and the caller's list are the same object.
			Guard.ArgumentNotNull(boxes, "boxes");
			this.gridIndex = gridIndex;
			this.boxes = boxes;
		}
		public int GridIndex { get { return gridIndex; } }
		public List<BorderLineBox> Boxes{ get{ return boxes;} }
	}
	#endregion
	#region PageHorizontalBorders
	public class PageHorizontalBorders : PageBorderCollection {
		public PageHorizontalBorders(int gridIndex, List<BorderLineBox> boxes)
			: base(gridIndex, boxes) {
		}
		public override Rectangle GetBounds(Page page, BorderLineBox box) {
			return box.GetHorizontalBounds(page, this);
		}
	}
	#endregion
	#region PageVerticalBorders
	public class PageVerticalBorders : PageBorderCollection {
		public PageVerticalBorders(int gridIndex, List<BorderLineBox> boxes)
			: base(gridIndex, boxes) {
		}
		public override Rectangle GetBounds(Page page, BorderLineBox box) {
			return box.GetVerticalBounds(page, this);
		}
	}
	#endregion 
}
