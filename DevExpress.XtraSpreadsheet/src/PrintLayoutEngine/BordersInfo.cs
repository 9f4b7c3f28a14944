/*
 * Sorts border line boxes into two collections, cell borders and grid borders, by whether a box's
 * line style equals one of the two grid style constants; Count sums both collections.
 */
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.Export.Xl;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class BordersInfo {
		const XlBorderLineStyle gridLineStyle = (XlBorderLineStyle)16;
		const XlBorderLineStyle gridDottedLineStyle = (XlBorderLineStyle)17;
		readonly IBorderLineBoxes cellBorders = new BorderLineBoxes();
		readonly IBorderLineBoxes gridBorders = new BorderLineBoxes();
		public IBorderLineBoxes CellBorders { get { return cellBorders; } }
		public IBorderLineBoxes GridBorders { get { return gridBorders; } }
		public int Count { get { return CellBorders.Count + GridBorders.Count; } }
		public void AddBorderLineBox(BorderLineBox box) {
			if(HasGridStyle(box))
				gridBorders.Add(box);
			else
				cellBorders.Add(box);
		}
		/// <summary>
		/// Adds addedBox unless it repeats lastBox. A grid box is dropped only when lastBox is also
		/// grid-styled and ends at the same last grid index. A cell box is dropped only when
		/// lastBox is a cell box with the same style and color whose last grid index is at or past
		/// addedBox's first. lastBox must not be null, because its style is read.
		/// </summary>
		public void AddBorderLineBox(BorderLineBox addedBox, BorderLineBox lastBox) {
			bool lastGridStyle = HasGridStyle(lastBox);
			if(HasGridStyle(addedBox)) {
				if(!lastGridStyle || !CheckEqualsGridLine(addedBox, lastBox))
					gridBorders.Add(addedBox);
			}
			else if(lastGridStyle || CheckCellDifferences(addedBox, lastBox))
				cellBorders.Add(addedBox);
		}
		bool HasGridStyle(BorderLineBox box) {
			return box.LineStyle == gridLineStyle || box.LineStyle == gridDottedLineStyle;
		}
		bool CheckEqualsGridLine(BorderLineBox addedBox, BorderLineBox lastBox) {
			return addedBox.LastGridIndex == lastBox.LastGridIndex;
		}
		bool CheckCellDifferences(BorderLineBox addedBox, BorderLineBox lastBox) {
			return addedBox.LineStyle != lastBox.LineStyle || addedBox.ColorIndex != lastBox.ColorIndex || addedBox.FirstGridIndex > lastBox.LastGridIndex;
		}
	}
}
