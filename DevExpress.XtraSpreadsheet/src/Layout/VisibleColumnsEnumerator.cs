/*
 * Accepts only columns that are shown and whose format draws something: a visible fill, or a
 * diagonal border with a line style. Items come from the column collection's inner list and are
 * compared through ColumnComparable.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Layout {
	public class VisibleColumnsEnumerator : VisibleColumnItemsEnumeratorBase<Column> {
		public VisibleColumnsEnumerator(ColumnCollection items, int nearItemIndex, int farItemIndex) : base(items.InnerList, nearItemIndex, farItemIndex) { }
		protected override bool IsValidCurrentItem {
			get { return Current.IsVisible && HasVisibleFormat(Current.FormatInfo); }
		}
		bool HasVisibleFormat(CellFormat format) {
			return format.HasVisibleActualFill || HasVisibleDiagonalBorder(format.ActualBorderInfo);
		}
		bool HasVisibleDiagonalBorder(BorderInfo info) {
			// A diagonal counts only when one direction is set and its style is not None.
			return (info.DiagonalDown || info.DiagonalUp) && info.DiagonalLineStyle != BorderLineStyle.None;
		}
		/// <summary>
		/// A column item spans StartIndex..EndIndex, so it is still in range when it starts at or
		/// before the far index.
		/// </summary>
		protected override bool CheckValidFarItemIndex(int index) {
			return GetCurrentItem(CurrentIndex).StartIndex <= index;
		}
		protected override IComparable<Column> CreateComparable(int index) {
			return new ColumnComparable(index);
		}
		protected override Column GetCurrentItem(int currentIndex) {
			return Items[currentIndex];
		}
	}
}
