/*
 * Exposes the formula text of a range's cells through the merged-cells property accessor base.
 * Reading passes each cell to the nested modifier, which returns the cell's FormulaBody. Writing
 * uses the modifier from CreateModifier, which sets that body on each cell. Both format-based
 * overloads throw InvalidOperationException, so the value comes only from cells. The default value
 * is an empty string, and differing formulas give null.
 */
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	using System;
	using DevExpress.XtraSpreadsheet;
	using DevExpress.XtraSpreadsheet.Model;
	internal class NativeRangeCellsFormulaAccessor : RangeMergedCellsPropertyAccessor<string> {
		public NativeRangeCellsFormulaAccessor(CellRangeBase range) : base(range) { 
		}
		protected internal override string CalculateValueCore(ICell cell, CellFormatPropertyModifierBase modifier) {
			// The cast expects the modifier built by CreateModifier, and any other modifier type
			// throws InvalidCastException.
			CellFormulaStringPropertyModifier formatModifier = (CellFormulaStringPropertyModifier)modifier;
			return formatModifier.GetFormatPropertyValue(cell);
		}
		protected internal override string CalculateValueCore(CellFormatBase format, CellFormatPropertyModifierBase modifier) {
			throw new InvalidOperationException();
		}
		protected internal override CellFormatPropertyModifierBase CreateModifier(string newValue) {
			return new CellFormulaStringPropertyModifier(newValue);
		}
		protected override string GetDefaultValue() {
			return string.Empty;
		}
		/// <summary>
		/// Null keeps mixed formulas distinct from the empty-string default.
		/// </summary>
		protected override string GetValueForDifferentValues() {
			return null;
		}
		class CellFormulaStringPropertyModifier : CellFormatPropertyModifier<string> {
			public CellFormulaStringPropertyModifier(string val) : base(val) {
			}
			public override void ModifyFormat(ICell cell) {
				cell.SetFormulaBody(NewValue);
			}
			public override string GetFormatPropertyValue(ICell cell) {
				return cell.FormulaBody;
			}
			public override string GetFormatPropertyValue(CellFormatBase format) {
				throw new InvalidOperationException();
			}
		}
	}
}
