/*
 * Builds the currency category's four negative-number variants by reusing the accounting pipeline
 * with its own padding helpers. There is no asterisk fill, since Category is not Accounting.
 * PostInitialize stores the index of the variant matching the incoming format in
 * SelectedNumberIndex, which is also ActiveFormatIndex. UpdateCaptions renders a preview of each
 * variant.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;
namespace DevExpress.XtraSpreadsheet.Forms {
	public class CurrencyCategoryNumberFormatGenerator : AccountingCategoryNumberFormatGenerator {
		List<NumberFormatResult> captions;
		public CurrencyCategoryNumberFormatGenerator(ICategoryNumberFormatGeneratorParameters parameters)
			: base(parameters) {
		}
		public override FormatNumberCategory Category { get { return FormatNumberCategory.Currency; } }
		public override int ActiveFormatIndex { get { return Parameters.SelectedNumberIndex; } }
		public override string CategoryCaption { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FormatNumberAccountingCurrency); } }
		public override string CategoryDescription { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_CategoryDescription_Currency); } }
		public override bool NegativeNumbersVisible { get { return true; } }
		public override List<NumberFormatResult> FormatCaptions { get { return captions; } }
		protected virtual bool UseThousandSeparator { get { return true; } }
		/// <summary>
		/// Each caption is its variant applied to -1234.1, so captions line up with Formats by
		/// index. Formats must already be computed.
		/// </summary>
		public override void UpdateCaptions() {   
			captions = new List<NumberFormatResult>();
			VariantValue value = -1234.1;
			foreach (NumberFormat format in Formats)
				captions.Add(format.Format(value, DataContext));
		}
		protected override void PostInitialize(NumberFormat format) {
			// IndexOf gives -1 when the format is no variant, and ActiveFormat then returns null.
			Parameters.SelectedNumberIndex = Formats.IndexOf(format);
		}
		/// <summary>
		/// Variant 0 is a single section. Variant 1 adds a red negative section. Variants 2 and 3
		/// set addText so the padding text appears, with a plain negative section in 2 and a red
		/// one in 3. Only variants 1 to 3 are ComplexNumberFormat, so only they go through the
		/// volatile conversion in the base Calculate.
		/// </summary>
		protected override List<NumberFormat> Calculate(string pattern, char underlineChar1, char underlineChar2, int decimalPlaces, INumberFormatCurrency currency, bool rtl, bool replacePattern) {
			pattern = GetPattern(pattern);
			bool useThousandSeparator = UseThousandSeparator;
			List<NumberFormat> result = new List<NumberFormat>(4);
			result.Add(new NumberFormat(CalculateFormat(pattern, underlineChar1, underlineChar2, decimalPlaces, useThousandSeparator, currency, rtl, replacePattern, false, false, false, false, true)));
			result.Add(new NumberFormat(new ComplexNumberFormat {
				CalculateFormat(pattern, underlineChar1, underlineChar2, decimalPlaces, useThousandSeparator, currency, rtl, replacePattern, false, false, false, false, false),
				CalculateFormat(pattern, underlineChar1, underlineChar2, decimalPlaces, useThousandSeparator, currency, rtl, replacePattern, true, false, true, false, false)
			}));
			result.Add(new NumberFormat(new ComplexNumberFormat {
				CalculateFormat(pattern, underlineChar1, underlineChar2, decimalPlaces, useThousandSeparator, currency, rtl, replacePattern, false, false, false, true, true),
				CalculateFormat(pattern, underlineChar1, underlineChar2, decimalPlaces, useThousandSeparator, currency, rtl, replacePattern, true, false, false, true, true)
			}));
			result.Add(new NumberFormat(new ComplexNumberFormat {
				CalculateFormat(pattern, underlineChar1, underlineChar2, decimalPlaces, useThousandSeparator, currency, rtl, replacePattern, false, false, false, true, true),
				CalculateFormat(pattern, underlineChar1, underlineChar2, decimalPlaces, useThousandSeparator, currency, rtl, replacePattern, true, false, true, true, true)
			}));
			return result;
		}
		/// <summary>
		/// This hook lets subclasses rewrite the culture pattern; here the pattern is returned
		/// unchanged.
		/// </summary>
		protected virtual string GetPattern(string culturePattern) {
			return culturePattern;
		}
		protected override void AddStartingText(List<INumberFormatElement> elements, char underlineChar1, bool negativePart, bool replacePattern) {
			// Unlike accounting, no underline element is written, so only a negative section with
			// non-space padding gets its literal '(' or '-'.
			if (negativePart && underlineChar1 != ' ')
				elements.Add(new NumberFormatBackslashedText(underlineChar1));
		}
		protected override void AddMiddleText(List<INumberFormatElement> elements, char underlineChar1, bool negativePart, bool replacePattern) {
			if (negativePart && underlineChar1 == ' ')
				elements.Add(new NumberFormatBackslashedText('-'));
		}
		protected override void AddTrailingText(List<INumberFormatElement> elements, char underlineChar2, bool negativePart, bool replacePattern) {
			// Only a ')' close, or space padding under replacePattern, adds anything: a literal in
			// negative sections and an underline element in positive ones.
			if (underlineChar2 == ')' || (replacePattern && underlineChar2 == ' ')) { 
				if (negativePart)
					elements.Add(new NumberFormatBackslashedText(underlineChar2));
				else
					elements.Add(new NumberFormatUnderline(underlineChar2));
			}
		}
	}
}
