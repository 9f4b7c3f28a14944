/*
 * Selection layout for a sparkline group's range, holding one sub-item per rectangular part. A
 * union range is split into its inner ranges, and any other range gives a single sub-item. Draw
 * and Update pass each call on to every sub-item in list order.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Layout {
	public class SparklineSelectionLayoutItem : ISelectionLayoutItem {
		readonly List<SparklineSelectionLayoutSubItem> subItems;
		public SparklineSelectionLayoutItem(SelectionLayout layout, CellRangeBase groupRange) {
			this.subItems = new List<SparklineSelectionLayoutSubItem>();
			PopulateSubItems(layout, groupRange);
		}
		void PopulateSubItems(SelectionLayout layout, CellRangeBase groupRange) {
			// Only a union is split, and its inner ranges are added as they are, without further
			// splitting.
			if (groupRange.RangeType == CellRangeType.UnionRange) {
				CellUnion union = (CellUnion)groupRange;
				foreach (CellRangeBase innerRange in union.InnerCellRanges)
					AddSubItem(layout, innerRange);
			}
			else
				AddSubItem(layout, groupRange);
		}
		void AddSubItem(SelectionLayout layout, CellRangeBase innerRange) {
			// Each range reaching here must be a CellRange, or the cast throws
			// InvalidCastException.
			CellRange range = (CellRange)innerRange;
			this.subItems.Add(new SparklineSelectionLayoutSubItem(layout, range));
		}
		public List<SparklineSelectionLayoutSubItem> SubItems { get { return this.subItems; } }
		#region ISelectionLayoutItem Members
		public void Draw(ISelectionPainter selectionPainter) {
			foreach (SparklineSelectionLayoutSubItem item in subItems)
				item.Draw(selectionPainter);
		}
		public void Update(Page page) {
			foreach (SparklineSelectionLayoutSubItem item in subItems)
				item.Update(page);
		}
		#endregion
	}
}
