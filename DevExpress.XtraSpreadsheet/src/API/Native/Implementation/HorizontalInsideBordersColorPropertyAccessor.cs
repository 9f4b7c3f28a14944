/*
 * Hands out the color modifiers used by a horizontal-inside-borders accessor: the first and
 * second-inner factories return bottom-border color modifiers, and the first-inner and last
 * factories return top-border color modifiers.
 */
using System;
using System.Drawing;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Export.Xl;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	public class HorizontalInsideBordersColorPropertyAccessor : HorizontalInsideBordersPropertyAccessor<Color> {
		public HorizontalInsideBordersColorPropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		/// <summary>
		/// The generic single-modifier path is not available for this accessor and always throws
		/// InvalidOperationException; only the four side-specific factories below produce
		/// modifiers.
		/// </summary>
		protected internal override FormatBasePropertyModifier<Color> CreateModifierCore(Color newValue) {
			throw new InvalidOperationException();
		}
		protected override BorderPropertyModifier<Color> CreateFirstModifier(Color value) {
			return new BottomBorderColorPropertyModifier(value);
		}
		protected override BorderPropertyModifier<Color> CreateInnerModifier1(Color value) {
			return new TopBorderColorPropertyModifier(value);
		}
		protected override BorderPropertyModifier<Color> CreateInnerModifier2(Color value) {
			return new BottomBorderColorPropertyModifier(value);
		}
		protected override BorderPropertyModifier<Color> CreateLastModifier(Color value) {
			return new TopBorderColorPropertyModifier(value);
		}
	}
}
