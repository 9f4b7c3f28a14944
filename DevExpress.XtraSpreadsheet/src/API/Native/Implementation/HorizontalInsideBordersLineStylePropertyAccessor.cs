/*
 * Hands out the line-style modifiers used by a horizontal-inside-borders accessor, using the same
 * side pattern as the color version. The first and second-inner factories set a bottom-border line
 * style, and the first-inner and last factories set a top-border line style.
 */
using System;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Export.Xl;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	public class HorizontalInsideBordersLineStylePropertyAccessor : HorizontalInsideBordersPropertyAccessor<XlBorderLineStyle> {
		public HorizontalInsideBordersLineStylePropertyAccessor(CellRangeBase range)
			: base(range) {
		}
		/// <summary>
		/// Always throws InvalidOperationException, because line styles here are applied only
		/// through the side-specific factories below.
		/// </summary>
		protected internal override FormatBasePropertyModifier<XlBorderLineStyle> CreateModifierCore(XlBorderLineStyle newValue) {
			throw new InvalidOperationException();
		}
		protected override BorderPropertyModifier<XlBorderLineStyle> CreateFirstModifier(XlBorderLineStyle value) {
			return new BottomBorderLineStylePropertyModifier(value);
		}
		protected override BorderPropertyModifier<XlBorderLineStyle> CreateInnerModifier1(XlBorderLineStyle value) {
			return new TopBorderLineStylePropertyModifier(value);
		}
		protected override BorderPropertyModifier<XlBorderLineStyle> CreateInnerModifier2(XlBorderLineStyle value) {
			return new BottomBorderLineStylePropertyModifier(value);
		}
		protected override BorderPropertyModifier<XlBorderLineStyle> CreateLastModifier(XlBorderLineStyle value) {
			return new TopBorderLineStylePropertyModifier(value);
		}
	}
}
