/*
 * Walks the same column range as VisibleColumnsEnumerator but accepts only hidden columns, without
 * checking their format.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Layout {
	public class HiddenColumnsEnumerator : VisibleColumnsEnumerator {
		public HiddenColumnsEnumerator(ColumnCollection items, int nearItemIndex, int farItemIndex) : base(items, nearItemIndex, farItemIndex) { }
		protected override bool IsValidCurrentItem { get { return !Current.IsVisible; } }
	}
}
