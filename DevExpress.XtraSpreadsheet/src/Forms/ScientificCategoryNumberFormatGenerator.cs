/*
 * Builds a single scientific format, reusing the percentage generator's decimal control and its
 * reading of the decimal count from the existing format. Only Calculate differs, producing
 * mantissa digits followed by two exponent digits.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;

namespace DevExpress.XtraSpreadsheet.Forms {
	public class ScientificCategoryNumberFormatGenerator : PercentageCategoryNumberFormatGenerator {
		public ScientificCategoryNumberFormatGenerator(ICategoryNumberFormatGeneratorParameters parameters)
			: base(parameters) {
		}
		public override FormatNumberCategory Category { get { return FormatNumberCategory.Scientific; } }
		public override string CategoryCaption { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FormatNumberScientific); } }
		protected override List<NumberFormat> Calculate() {
			int decimalPlaces = Parameters.DecimalPlaces;
			List<INumberFormatElement> elements = new List<INumberFormatElement>();
			elements.Add(NumberFormatDigitZero.Instance);
			// Unlike percentage, the separator is always added, even with zero decimal places.
			elements.Add(NumberFormatDecimalSeparator.Instance);
			for (int i = 0; i < decimalPlaces; i++)
				elements.Add(NumberFormatDigitZero.Instance);
			// These two zeros are the exponent digits. With DecimalPlaces 2, the list is 0 . 0 0 0
			// 0, and 2 + decimalPlaces = 4 is the position of the first exponent digit.
			elements.Add(NumberFormatDigitZero.Instance);
			elements.Add(NumberFormatDigitZero.Instance);
			return new List<NumberFormat>() {new Model.NumberFormat(new NumericNumberFormatExponent(elements, null, 1,
				decimalPlaces, 1, 2 + decimalPlaces, 2, true, false, false))};
		}
	}
}
