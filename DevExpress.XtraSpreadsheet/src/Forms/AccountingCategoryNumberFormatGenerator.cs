/*
 * Builds the accounting number format for the format-cells form from the chosen currency's
 * culture. PreInitialize may replace the parameter currency with one read from the incoming
 * format. Calculate picks that culture's currency patterns and the padding characters around the
 * number, then hands them to the virtual Calculate overload. That overload builds sections through
 * CalculateFormat and the overridable Add*Text helpers. Afterwards, results holding a
 * ComplexNumberFormat are converted to volatile formats, because the constructor sets
 * ConvertFormatsToVolatile.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;
namespace DevExpress.XtraSpreadsheet.Forms {
	public class AccountingCategoryNumberFormatGenerator : PercentageCategoryNumberFormatGenerator {
		public AccountingCategoryNumberFormatGenerator(ICategoryNumberFormatGeneratorParameters parameters)
			: base(parameters) {
			ConvertFormatsToVolatile = true;
		}
		public override FormatNumberCategory Category { get { return FormatNumberCategory.Accounting; } }
		public override string CategoryCaption { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FormatNumberAccounting); } }
		public override string CategoryDescription { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_CategoryDescription_Accounting); } }
		public override bool SymbolListVisible { get { return true; } }
		internal bool ConvertFormatsToVolatile { get; set; }
		protected virtual INumberFormatCurrency Currency { get { return Parameters.Currency; } }
		/// <summary>
		/// Base defaults run first, so a currency found in the format overwrites the default
		/// symbol. The found currency is kept only when no currency list exists or the list
		/// contains it.
		/// </summary>
		protected override void PreInitialize(NumberFormat format) {
			base.PreInitialize(format);
			INumberFormatCurrency currency;
			if (TryCalculateCurrency(format, DataContext, out currency))
				if (Parameters.Currencies == null || Parameters.Currencies.ContainsKey(currency))
					Parameters.Currency = currency;
		}
		/// <summary>
		/// Only the first section is searched for a display locale; without one the result is false
		/// with a null currency. A locale carrying a culture gives a culture-based currency, and
		/// any other locale gives one built from its currency text.
		/// </summary>
		protected bool TryCalculateCurrency(NumberFormat format, WorkbookDataContext context, out INumberFormatCurrency currency) {
			NumberFormatDisplayLocale locale = format.InnerFormat[0].Find(x => x is NumberFormatDisplayLocale) as NumberFormatDisplayLocale;
			if (locale == null) {
				currency = null;
				return false;
			}
			NumberFormatDisplayLocaleId localeId = locale as NumberFormatDisplayLocaleId;
			if (localeId != null && localeId.Culture != null)
				currency = new NumberFormatCurrencyCulture(localeId.Culture);
			else
				currency = new NumberFormatCurrency(locale.Currency);
			return true;
		}
		protected override List<NumberFormat> Calculate() {
			INumberFormatCurrency currency = Currency;
			CultureInfo context = DataContext.Culture;
			CultureInfo locale = currency.GetCulture(context);
			// Both arrays are indexed by the .NET currency pattern numbers of the currency's
			// culture. In them, '$' marks the symbol and 'n' the number.
			string patternPositive = positiveCurrencyPatterns[locale.NumberFormat.CurrencyPositivePattern];
			string patternNegative = negativeCurrencyPatterns[locale.NumberFormat.CurrencyNegativePattern];
			bool rtl = false;
			char underlineChar1, underlineChar2;
			// When the currency culture differs from the workbook culture and only the currency
			// culture uses parentheses for negatives, the padding becomes '-' before and ' '
			// after.
			bool replacePattern = context.Name != locale.Name && patternNegative.Contains("(") && !negativeCurrencyPatterns[context.NumberFormat.CurrencyNegativePattern].Contains("(");
			if (replacePattern) {
				patternPositive = patternPositive.Replace("(", "").Replace(")", "");
				underlineChar1 = '-';
				underlineChar2 = ' ';
			}
			else {
				// Otherwise the padding follows the negative pattern's first character. "-$n"
				// gives '-' and '-', and "($n)" gives '(' and ')'. "$-n" gives two spaces unless
				// the culture is right-to-left, which forces '-' on both sides.
				underlineChar1 = patternNegative[0];
				if (underlineChar1 != '-') {
					rtl = locale.TextInfo.IsRightToLeft;
					if (rtl)
						underlineChar1 = '-';
				}
				if (underlineChar1 == '-')
					underlineChar2 = '-';
				else if (underlineChar1 == '(')
					underlineChar2 = ')';
				else {
					underlineChar1 = ' ';
					underlineChar2 = ' ';
				}
			}
			List<NumberFormat> result = Calculate(patternPositive, underlineChar1, underlineChar2, Parameters.DecimalPlaces, currency, rtl, replacePattern);
			// An entry is replaced only when it is a ComplexNumberFormat and the converter returns
			// non-null.
			if (ConvertFormatsToVolatile) {
				for (int i = 0; i < result.Count; i++) {
					ComplexNumberFormat complex = result[i].InnerFormat as ComplexNumberFormat;
					if (complex != null) {
						INumberFormat volatileFormat = NumberFormatParser.ConvertFormatToVolatile(complex, DataContext);
						if (volatileFormat != null)
							result[i] = new NumberFormat(volatileFormat);
					}
				}
			}
			return result;
		}
		/// <summary>
		/// The sections are, in order: positive with thousand separators, negative, zero without
		/// separators, and text framed by the two padding characters.
		/// </summary>
		protected virtual List<NumberFormat> Calculate(string pattern, char underlineChar1, char underlineChar2, int decimalPlaces, INumberFormatCurrency currency, bool rtl, bool replacePattern) {
			return new List<NumberFormat> {
				new NumberFormat(new ComplexNumberFormat { 
					CalculateFormat(pattern, underlineChar1, underlineChar2, decimalPlaces, true, currency, rtl, replacePattern, false, false, false, true, true),
					CalculateFormat(pattern, underlineChar1, underlineChar2, decimalPlaces, true, currency, rtl, replacePattern, true, false, false, true, true),
					CalculateFormat(pattern, underlineChar1, underlineChar2, decimalPlaces, false, currency, rtl, replacePattern, false, true, false, true, true), 
					new TextNumberFormat(new List<INumberFormatElement>() {
						new NumberFormatUnderline(underlineChar1),
						NumberFormatTextContent.Instance,
						new NumberFormatUnderline(underlineChar2)
					})
				}) 
			};
		}
		/// <summary>
		/// Elements are appended in display order: optional red, leading text, the pattern walk,
		/// then trailing text. In the walk, 'n' becomes digits, '$' goes to the currency object,
		/// and anything else becomes literal text. In rtl mode the leading and trailing helpers
		/// swap.
		/// </summary>
		protected NumericNumberFormatSimple CalculateFormat(string pattern, char underlineChar1, char underlineChar2, int decimalPlaces, bool useThousandSeparator, INumberFormatCurrency currency, bool rtl, bool replacePattern, bool negativePart, bool zeroPart, bool redColor, bool addText, bool addTextRtl) {
			List<INumberFormatElement> elements = new List<INumberFormatElement>();
			if (redColor)
				elements.Add(new NumberFormatColor(DXColor.Red));
			if (rtl)
				AddTrailingText(elements, underlineChar2, negativePart, replacePattern);
			else if (addText)
				AddStartingText(elements, underlineChar1, negativePart, replacePattern);
			NumberFormatDisplayLocale locale = null;
			int decimalPlacesElementIndex = -1;
			for (int i = 0; i < pattern.Length; i++) {
				char symbol = pattern[i];
				if (symbol == 'n') {
					// Only the Accounting category adds the asterisk fill, so a subclass reporting
					// another category gets none.
					if (this.Category == FormatNumberCategory.Accounting)
						elements.Add(new NumberFormatAsterisk(' '));
					// The zero section shows a quoted dash and one digit space per decimal place,
					// for example two when decimalPlaces is 2.
					if (zeroPart) {
						elements.Add(new NumberFormatQuotedText("-"));
						for (int j = 0; j < decimalPlaces; j++)
							elements.Add(NumberFormatDigitSpace.Instance);
					}
					else {
						if (addText)
							AddMiddleText(elements, underlineChar1, negativePart, replacePattern);
						// The digits read ###0, or 0 without separators. decimalPlacesElementIndex
						// records the separator's position and stays -1 when there are no decimals
						// or in the zero section.
						if (useThousandSeparator) {
							elements.Add(NumberFormatDigitEmpty.Instance);
							elements.Add(NumberFormatDigitEmpty.Instance);
							elements.Add(NumberFormatDigitEmpty.Instance);
						}
						elements.Add(NumberFormatDigitZero.Instance);
						if (decimalPlaces > 0) {
							decimalPlacesElementIndex = elements.Count;
							elements.Add(NumberFormatDecimalSeparator.Instance);
							for (int j = 0; j < decimalPlaces; j++)
								elements.Add(NumberFormatDigitZero.Instance);
						}
					}
				}
				else if (symbol == '$')
					locale = currency.Add(elements, pattern, i, DataContext.Culture);
				else
					elements.Add(new NumberFormatBackslashedText(symbol));
			}
			if (rtl) {
				if (addTextRtl)
					AddStartingTextCore(elements, underlineChar1, negativePart, replacePattern);
			}
			else if (addText)
				AddTrailingText(elements, underlineChar2, negativePart, replacePattern);
			// The fourth argument matches the placeholders placed before any separator:
			// decimalPlaces digit spaces in the zero section, 4 for ###0, and 1 for 0.
			return new NumericNumberFormatSimple(elements, locale as NumberFormatDisplayLocaleId, 0, zeroPart ? decimalPlaces : useThousandSeparator ? 4 : 1, zeroPart ? 0 : decimalPlaces, 0, decimalPlacesElementIndex, useThousandSeparator, negativePart);
		}
		protected virtual void AddStartingText(List<INumberFormatElement> elements, char underlineChar1, bool negativePart, bool replacePattern) {
			AddStartingTextCore(elements, underlineChar1, negativePart, replacePattern);
		}
		protected virtual void AddMiddleText(List<INumberFormatElement> elements, char underlineChar1, bool negativePart, bool replacePattern) {
			// This runs after the fill and before the digits. A '(' opening gives a literal '(',
			// while space padding or replacePattern gives a literal minus.
			if (negativePart) {
				if (underlineChar1 == '(')
					elements.Add(new NumberFormatBackslashedText('('));
				else if (underlineChar1 == ' ' | replacePattern)
					elements.Add(new NumberFormatBackslashedText('-'));
			}
		}
		protected virtual void AddTrailingText(List<INumberFormatElement> elements, char underlineChar2, bool negativePart, bool replacePattern) {
			// A negative section gets a literal character when closing with ')' or under
			// replacePattern; every other case gets an underline element.
			if (negativePart && underlineChar2 == ')' || negativePart & replacePattern)
				elements.Add(new NumberFormatBackslashedText(underlineChar2));
			else
				elements.Add(new NumberFormatUnderline(underlineChar2));
		}
		private void AddStartingTextCore(List<INumberFormatElement> elements, char underlineChar1, bool negativePart, bool replacePattern) {
			// A literal minus is written only for a negative section with '-' padding and no
			// replacePattern.
			if (negativePart && underlineChar1 == '-' && !replacePattern)
				elements.Add(new NumberFormatBackslashedText('-'));
			else
				elements.Add(new NumberFormatUnderline(underlineChar1));
		}
		static readonly string[] negativeCurrencyPatterns = new string[] {
			"($n)",  "-$n",   "$-n",  "$n-" , "(n$)",  "-n$"  ,"n-$","n$-" ,"-n $", "-$ n", "n $-", "$ n-" ,"$ -n","n- $","($ n)", "(n $)"
		};
		static readonly string[] positiveCurrencyPatterns = new string[] {
			"$n",   "n$",   "$ n",  "n $"
		};
	}
}
