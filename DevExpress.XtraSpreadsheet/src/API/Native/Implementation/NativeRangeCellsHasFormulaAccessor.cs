/*
 * Reports whether a range's cells contain formulas, using the merged-cells accessor base. It is
 * read-only, because CreateModifier returns null. The default value is false, and
 * GetValueForDifferentValues also returns false. The format-based overload throws
 * InvalidOperationException.
 */
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	using System;
	using DevExpress.XtraSpreadsheet;
	using DevExpress.XtraSpreadsheet.Model;
	internal class NativeRangeCellsHasFormulaAccessor : RangeMergedCellsPropertyAccessor<bool> {
		public NativeRangeCellsHasFormulaAccessor(CellRangeBase range) : base(range) { 
		}
		protected internal override bool CalculateValueCore(ICell cell, CellFormatPropertyModifierBase modifier) {
			return cell.HasFormula;
		}
		protected internal override bool CalculateValueCore(CellFormatBase format, CellFormatPropertyModifierBase modifier) {
			throw new InvalidOperationException();
		}
		protected internal override CellFormatPropertyModifierBase CreateModifier(bool newValue) {
			return null;  
		}
		protected override bool GetDefaultValue() {
			return false;
		}
		protected override bool GetValueForDifferentValues() {
			return false;
		}
	}
}
