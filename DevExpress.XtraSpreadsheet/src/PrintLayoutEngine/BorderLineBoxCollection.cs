/*
 * Pairs a grid index with a non-null set of border line boxes and keeps both unchanged after
 * construction; the constructor throws through Guard when boxes is null.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region BorderLineBoxCollection
	public class BorderLineBoxCollection {
		#region Fields
		int gridIndex;
		IBorderLineBoxes boxes;
		#endregion
		public BorderLineBoxCollection(int gridIndex, IBorderLineBoxes boxes) {
			Guard.ArgumentNotNull(boxes, "boxes");
			this.gridIndex = gridIndex;
			this.boxes = boxes;
		}
		#region Properties
		public int GridIndex { get { return gridIndex; } }
		public IBorderLineBoxes Boxes { get { return boxes; } }
		#endregion
	}
	#endregion
}
