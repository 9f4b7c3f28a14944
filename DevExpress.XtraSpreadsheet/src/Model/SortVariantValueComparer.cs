/*
 * Sort comparers built on DefaultVariantValueComparer that treat any two error values as equal.
 * The descending variant negates every base result and has the base comparer rank Empty values as
 * Missing.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	using DevExpress.Spreadsheet;
	using TextBoundaries = DevExpress.Office.TextBoundaries;
	using IdComparer = DevExpress.Office.Utils.IdComparer;
	using DoubleComparer = DevExpress.XtraSpreadsheet.Utils.DoubleComparer;
	#region SortVariantValueComparer
	public class SortVariantValueComparer : DefaultVariantValueComparer {
		#region Ctors
		public SortVariantValueComparer(SharedStringTable stringTable) : base(stringTable) { }
		#endregion
		#region CompareErrors
		protected override int CompareErrors(ICellError x, ICellError y) {
			return 0;
		}
		#endregion
	}
	#endregion
	#region DescendingSortVariantValueComparer
	public class DescendingSortVariantValueComparer : SortVariantValueComparer {
		#region Ctors
		public DescendingSortVariantValueComparer(SharedStringTable stringTable) : base(stringTable) { }
		#endregion
		#region Compare
		public override int Compare(VariantValue x, VariantValue y) {
			// Error ties still give 0 after negation, so errors keep their relative order in
			// descending sorts.
			return -base.Compare(x, y);
		}
		#endregion
		#region GetSortType
		protected override VariantValueType GetSortType(VariantValue value) {
			VariantValueType result = base.GetSortType(value);
			// Only Empty is remapped; every other type keeps the base ranking before negation.
			if (result == VariantValueType.Empty)
				return VariantValueType.Missing;
			else
				return result;
		}
		#endregion
	}
	#endregion
}
