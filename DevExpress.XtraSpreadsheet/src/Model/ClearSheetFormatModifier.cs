/*
 * Resets format to the default for the whole sheet range: existing cells, existing rows in the row
 * span and existing columns in the column span are cleared, and no cells are created.
 */
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	#region ClearSheetFormatModifier
	public class ClearSheetFormatModifier : ClearRangeFormatModifierBase {
		public ClearSheetFormatModifier(int index, CellRange range) : base(index, range) {
		}
		public override RangeFormatModifierType Type { get { return RangeFormatModifierType.Range; } }
		public override void Apply(RangeFormatModifierCollection modifiers) {
			ClearExistingCells();
			ClearExistingRows(Range.TopRowIndex, Range.BottomRowIndex);
			ClearExistingColumns();
		}
		private void ClearExistingColumns() {
			IList<Column> columns = Columns.InnerList;
			int columnCount = columns.Count;
			if (columns.Count <= 0)
				return;
			int rightColumnIndex = Range.RightColumnIndex;
			int firstIndex = FindFirstIndex(columns, new ColumnComparable(Range.LeftColumnIndex));
			for (int i = firstIndex; i < columnCount; i++) {
				Column column = columns[i];
				if (column.Index > rightColumnIndex)
					break;
				// Every column in the span is passed on; ClearFormat itself skips those already at
				// the default format.
				ClearFormat(column);
			}
		}
	}
	#endregion
}
