/*
 * Builds plain number formats on top of the currency generator's logic. It supplies an empty
 * currency so no symbol is emitted, and it hides the symbol list. The thousand separator becomes
 * user-controlled, and Initialize reads its state from the existing format's grouping flag.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;

namespace DevExpress.XtraSpreadsheet.Forms {
	public class NumberCategoryNumberFormatGenerator : CurrencyCategoryNumberFormatGenerator {
		public NumberCategoryNumberFormatGenerator(ICategoryNumberFormatGeneratorParameters parameters) 
			: base(parameters) {
		}
		public override FormatNumberCategory Category { get { return FormatNumberCategory.Number; } }
		public override string CategoryCaption { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FormatNumberDecimal); } }
		public override string CategoryDescription { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_CategoryDescription_Number); } }
		public override bool SymbolListVisible { get { return false; } }
		public override bool UseThousandSeparatorVisible { get { return true; } }
		protected override INumberFormatCurrency Currency { get { return new NumberFormatCurrencyString(string.Empty); } }
		protected override bool UseThousandSeparator { get { return Parameters.UseThousandSeparator; } }
		protected override void Initialize(NumericNumberFormatSimple simple) {
			base.Initialize(simple);
			Parameters.UseThousandSeparator = simple.Grouping;
		}
		/// <summary>
		/// Ignores the culture pattern and always returns "n", whatever the culture's currency
		/// layout.
		/// </summary>
		protected override string GetPattern(string culturePattern) {
			return "n";
		}
		protected override void AddTrailingText(List<INumberFormatElement> elements, char underlineChar2, bool negativePart, bool replacePattern) {
			// A trailing minus is treated as a space, so only ')' or a space produce trailing
			// text. Any other character adds nothing.
			if (underlineChar2 == '-')
				underlineChar2 = ' ';
			if (underlineChar2 == ')' || underlineChar2 == ' ') {
				// In the negative part the character is written literally. In the positive part it
				// becomes an underline element that reserves its width, so positive and negative
				// values line up.
				if (negativePart)
					elements.Add(new NumberFormatBackslashedText(underlineChar2));
				else
					elements.Add(new NumberFormatUnderline(underlineChar2));
			}
		}
	}
}
