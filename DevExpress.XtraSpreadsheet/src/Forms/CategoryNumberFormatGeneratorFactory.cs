/*
 * Creates the category generator for the format-cells form, either from an explicit category or by
 * detecting the category of an existing format. It also supplies the default parameter values that
 * each generator's PreInitialize applies. Detection tries generators in a fixed order, keeps the
 * first whose generated formats contain the format, and falls back to the custom category.
 */
using System;
using System.Globalization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;
namespace DevExpress.XtraSpreadsheet.Forms {
	public static class CategoryNumberFormatGeneratorFactory {
		/// <summary>
		/// The returned generator is not initialized, so Formats stays null until the caller runs
		/// Initialize. Categories without a branch get the none generator.
		/// </summary>
		public static CategoryNumberFormatGenerator Get(FormatNumberCategory category, ICategoryNumberFormatGeneratorParameters parameters) {
			if (category == FormatNumberCategory.General)
				return new GeneralCategoryNumberFormatGenerator(parameters);
			if (category == FormatNumberCategory.Accounting)
				return new AccountingCategoryNumberFormatGenerator(parameters);
			if (category == FormatNumberCategory.Currency)
				return new CurrencyCategoryNumberFormatGenerator(parameters);
			if (category == FormatNumberCategory.Custom)
				return new CustomCategoryNumberFormatGenerator(parameters);
			if (category == FormatNumberCategory.Date)
				return new DateCategoryNumberFormatGenerator(parameters);
			if (category == FormatNumberCategory.Fraction)
				return new FractionCategoryNumberFormatGenerator(parameters);
			if (category == FormatNumberCategory.Number)
				return new NumberCategoryNumberFormatGenerator(parameters);
			if (category == FormatNumberCategory.Percentage)
				return new PercentageCategoryNumberFormatGenerator(parameters);
			if (category == FormatNumberCategory.Scientific)
				return new ScientificCategoryNumberFormatGenerator(parameters);
			if (category == FormatNumberCategory.Text)
				return new TextCategoryNumberFormatGenerator(parameters);
			if (category == FormatNumberCategory.Time)
				return new TimeCategoryNumberFormatGenerator(parameters);
			return new NoneCategoryNumberFormatGenerator(parameters);
		}
		public static CategoryNumberFormatGenerator Get(ICategoryNumberFormatGeneratorParameters parameters) {
			CategoryNumberFormatGenerator generator;
			NumberFormat format = parameters.NumberFormat;
			// With no format, the none generator is initialized with null and returned without any
			// probing.
			if (format == null) {
				generator = new NoneCategoryNumberFormatGenerator(parameters);
				generator.Initialize(format);
				return generator;
			}
			// Each ValidFor call runs Initialize, which overwrites the shared parameters. Because
			// a match returns at once, the parameters end as the returned generator set them.
			// Unmatched types, or formats no probed generator reproduces, get the custom
			// generator.
			if (format.Type == NumberFormatType.General) {
				generator = new GeneralCategoryNumberFormatGenerator(parameters);
				if (generator.ValidFor(format))
					return generator;
			}
			else if (format.Type == NumberFormatType.Text) {
				generator = new TextCategoryNumberFormatGenerator(parameters);
				if (generator.ValidFor(format))
					return generator;
			}
			else if (format.Type == NumberFormatType.DateOrTime) {
				generator = new DateCategoryNumberFormatGenerator(parameters);
				if (generator.ValidFor(format))
					return generator;
				generator = new TimeCategoryNumberFormatGenerator(parameters);
				if (generator.ValidFor(format))
					return generator;
			}
			else if (format.Type == NumberFormatType.Numeric) {
				// Order matters because the first generator reproducing the format wins.
				// Accounting is therefore tried before currency, and both only after percentage,
				// scientific, fraction and number.
				generator = new PercentageCategoryNumberFormatGenerator(parameters);
				if (generator.ValidFor(format))
					return generator;
				generator = new ScientificCategoryNumberFormatGenerator(parameters);
				if (generator.ValidFor(format))
					return generator;
				generator = new FractionCategoryNumberFormatGenerator(parameters);
				if (generator.ValidFor(format))
					return generator;
				generator = new NumberCategoryNumberFormatGenerator(parameters);
				if (generator.ValidFor(format))
					return generator;
				generator = new AccountingCategoryNumberFormatGenerator(parameters);
				if (generator.ValidFor(format))
					return generator;
				generator = new CurrencyCategoryNumberFormatGenerator(parameters);
				if (generator.ValidFor(format))
					return generator;
			}
			generator = new CustomCategoryNumberFormatGenerator(parameters);
			generator.Initialize(format);
			return generator;
		}
		/// <summary>
		/// Resets every editable parameter to: no thousand separator, two decimals, the cached
		/// locale or else the workbook culture, and the cached calendar. It also sets the workbook
		/// culture's currency symbol as plain text, zero for every selection index, and an empty
		/// custom code.
		/// </summary>
		public static void SetDefaultParameters(ICategoryNumberFormatGeneratorParameters parameters, NumberFormatCalendar cachedCalendar, CultureInfo cachedLocale,  WorkbookDataContext context) {
			parameters.UseThousandSeparator = false;
			parameters.Locale = cachedLocale == null ? context.Culture : cachedLocale;
			parameters.Calendar = cachedCalendar;
			parameters.DecimalPlaces = 2;
			parameters.Currency = new NumberFormatCurrencyString(GetDefaultCurrencySymbol(context));
			parameters.SelectedNumberIndex = 0;
			parameters.SelectedTypeIndex = 0;
			parameters.SelectedCustomIndex = 0;
			parameters.CustomFormatCode = string.Empty;
		}
		public static string GetDefaultCurrencySymbol(WorkbookDataContext context) {
			return context.Culture.NumberFormat.CurrencySymbol;
		}
	}
}
