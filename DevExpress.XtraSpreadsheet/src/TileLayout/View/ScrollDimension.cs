/*
 * Holds the scroll bar values for one axis of the view: current index, largest index, page step
 * and the visible model index range. These are derived from a ViewDimension's unfrozen region and
 * extended to reach the end of the print range.
 */
namespace DevExpress.XtraSpreadsheet.TileLayout.View {
	public class ScrollDimension {
		public ScrollDimension(int totalCount) {
			TotalCount = totalCount;
		}
		public int ScrollIndex { get; set; }
		public int ScrollFirstModelIndex { get; set; }
		public int ScrollLastModelIndex { get; set; }
		public int MaxScrollIndex { get; set; }
		public int LargeChange { get; set; }
		public int TotalCount { get; set; }
		public void Calculate(ViewDimension dimension, int firstUnfrozenModelIndex, int printRangeLastModelIndex, int tileSize) {
			// An empty dimension or one with no unfrozen extent leaves every property at its
			// earlier value.
			if (dimension.IsEmpty || dimension.UnfrozenExtent == 0) {
				return;
			}
			GridItems items = dimension.GridItems;
			LayoutCoordinate farGridPos = dimension.GetFarGridPositionSafe(firstUnfrozenModelIndex);
			LayoutCoordinate farPos = dimension.LastVisibleUnfrozen;
			int farIndex = dimension.LastVisibleUnfrozenModelIndex;
			// A cut-off last cell is not counted as visible, so the far position and index step
			// back one tile, unless that position is already the first.
			if (dimension.LastCellCutted && !farPos.IsFirst()) {
				farPos.Decrement(tileSize);
				farIndex--;
			}
			// After the step back, nothing may remain visible; the properties are then left
			// unchanged.
			if (dimension.FirstVisibleUnfrozenModelIndex > farIndex) {
				return;
			}
			ScrollFirstModelIndex = dimension.FirstVisibleUnfrozenModelIndex;
			ScrollLastModelIndex = farIndex;
			LargeChange = items.GetCount(dimension.FirstVisibleUnfrozen, farPos, tileSize);
			// Counts grid items from the first unfrozen index's far position to the first visible
			// one, minus one, as the current scroll position.
			ScrollIndex = items.GetCount(farGridPos, dimension.FirstVisibleUnfrozen, tileSize) - 1;
			MaxScrollIndex = ScrollIndex + LargeChange;
			// When the print range ends past the last visible index, the maximum grows by the
			// items between them. If that end lies beyond the dimension's maximum index, it is
			// capped at dimension.Max.
			if (farIndex < printRangeLastModelIndex) {
				LayoutCoordinate pos;
				if (printRangeLastModelIndex > dimension.MaxIndex) {
					pos = dimension.Max;
				} else {
					pos = dimension.GetNearGridPositionSafe(printRangeLastModelIndex);
				}
				MaxScrollIndex += items.GetCount(farPos, pos, tileSize) - 1;
			}
			// Applied only when already scrolled, so the maximum drops by one in that case alone.
			if (ScrollIndex > 0)
				MaxScrollIndex = --MaxScrollIndex;
		}
	}
}
