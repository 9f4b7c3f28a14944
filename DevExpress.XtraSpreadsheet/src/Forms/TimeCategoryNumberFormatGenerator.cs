/*
 * Builds the Time category of the format-cells number list. Calculate takes the time format
 * strings stored for the current culture name, or falls back to fixed and culture-derived
 * defaults, parses them, and may insert a volatile system-time format at the front. FillCaptions
 * then renders each format with a sample value and stars the volatile entries. ValidFor accepts a
 * format that matches under the current locale or, failing that, under any culture the factory
 * lists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;
using System.Globalization;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Forms {
	public class TimeCategoryNumberFormatGenerator : FractionCategoryNumberFormatGenerator {
		NumberFormatByCultureFactory factory;
		public TimeCategoryNumberFormatGenerator(ICategoryNumberFormatGeneratorParameters parameters) : base(parameters) {
			this.factory = new NumberFormatByCultureFactory();
		}
		public override FormatNumberCategory Category { get { return FormatNumberCategory.Time; } }
		public override string CategoryCaption { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.MenuCmd_FormatNumberTime); } }
		public override string CategoryDescription { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_CategoryDescription_Time); } }
		public override bool TypeControlLocaleVisible { get { return true; } }
		/// <summary>
		/// Number of leading captions that get a star; it must match how many formats
		/// AddVolatileFormats inserts at index 0.
		/// </summary>
		protected virtual int AsteriskCaptionCount { get { return 1; } }
		/// <summary>
		/// True when no locale is chosen (an empty name, as with the invariant culture) or when the
		/// chosen locale is the data context's own culture.
		/// </summary>
		protected bool ShouldAddVolatileFormats { get { return String.IsNullOrEmpty(Parameters.Locale.Name) || 
				Parameters.Locale.Name == DataContext.Culture.Name; } }
		protected override void FillCaptions(List<NumberFormatResult> captions) {
			foreach (NumberFormat format in this.Formats) {
				VariantValue value = GetDateTimeCaptionValue(format);
					captions.Add(format.Format(value, this.DataContext));
			}
			// Stars the first captions, which belong to the volatile formats at the head of the
			// list.
			int count = ShouldAddVolatileFormats ? this.AsteriskCaptionCount : 0;
			for (int i = count - 1; i >= 0; i--)
				captions[i].Insert('*');
		}
		/// <summary>
		/// Only the first section is checked: a format with an elapsed time element gets a sample
		/// value below two, and all others get the larger date-time value.
		/// </summary>
		VariantValue GetDateTimeCaptionValue(NumberFormat format) {
			SimpleNumberFormat simpleFormat = format.InnerFormat[0];
			if (simpleFormat != null) {
				foreach (INumberFormatElement element in simpleFormat) {
					NumberFormatTimeBase timeElement = element as NumberFormatTimeBase;
					if (timeElement != null && timeElement.Elapsed)
						return 1.56313657407407;
				}
			}
			return 40982.5631388889;
		}
		/// <summary>
		/// After base setup, a date-time format that carries a locale element switches the
		/// generator's locale to that culture.
		/// </summary>
		protected override void PreInitialize(NumberFormat format) {
			base.PreInitialize(format);
			DateTimeNumberFormat dateTimeFormat = format.InnerFormat[0] as DateTimeNumberFormat;
			if (dateTimeFormat != null && dateTimeFormat.Locale != null)
				Initialize(dateTimeFormat.Locale);
		}
		protected virtual void Initialize(NumberFormatDisplayLocaleId locale) {
			CultureInfo culture = locale.Culture;
			// A locale without a culture leaves Parameters.Locale unchanged.
			if (culture != null)
				Parameters.Locale = culture;
		}
		public override bool ValidFor(NumberFormat format) {
			if (base.ValidFor(format))
				return true;
			return TryValidateAllCultures(format);
		}
		bool TryValidateAllCultures(NumberFormat format) {
			// cachedLocale is swapped for each culture the factory lists and restored in finally,
			// even when a match returns early.
			CultureInfo savedCulture = cachedLocale;
			try {
				foreach (KeyValuePair<string, NumberFormatsByCulture> item in factory) {
					cachedLocale = new CultureInfo(item.Key);
					if (base.ValidFor(format))
						return true;
				}
				return false;
			}
			finally {
				cachedLocale = savedCulture;
			}
		}
		protected override List<NumberFormat> Calculate() {
			List<NumberFormat> result = null;
			NumberFormatsByCulture cultureFormats = GetCultureFormats();
			if (cultureFormats == null) {
				result = DefaultFormats();
			}
			else {
				List<string> formats = GetFormats(cultureFormats);
				// A null list for this culture also falls back to the defaults.
				if (formats == null)
					result = DefaultFormats();
				else
					result = formats.ConvertAll<NumberFormat>(x => DataContext.ParseNumberFormat(x));
			}
			// The volatile format is added on either path.
			AddVolatileFormats(result);
			return result;
		}
		protected virtual List<string> GetFormats(NumberFormatsByCulture formatsByCulture) {
			return formatsByCulture.TimeFormats;
		}
		protected virtual void AddVolatileFormats(List<NumberFormat> result) {
			if (ShouldAddVolatileFormats)
				result.Insert(0, DataContext.ParseNumberFormat("[$-F400]h:mm:ss AM/PM"));
		}
		protected NumberFormatsByCulture GetCultureFormats() {
			NumberFormatsByCulture cultureFormats;
			if (this.factory.TryGetValue(GetCultureName(), out cultureFormats))
				return cultureFormats;
			return null;
		}
		protected string GetCultureName() {
			CultureInfo cultureInfo = Parameters.Locale;
			// The invariant culture stands for the data context's culture, and a neutral culture
			// is turned into a specific one before the lookup.
			if (cultureInfo == CultureInfo.InvariantCulture)
				cultureInfo = DataContext.Culture;
			if (cultureInfo.IsNeutralCulture)
				cultureInfo = CultureInfoExtensions.CreateSpecificCulture(cultureInfo.Name);
			return cultureInfo.Name;
		}
		protected virtual List<NumberFormat> DefaultFormats() {
			DateTimeFormatInfo dateTimeFormat = DataContext.Culture.DateTimeFormat;
			// Single quotes become double quotes and "tt" becomes AM/PM so that .NET patterns
			// parse as number formats; for example, "h:mm tt" becomes "h:mm AM/PM".
			List<NumberFormat> result = new List<NumberFormat>(10) { 
				DataContext.ParseNumberFormat("h:mm:ss"),
				DataContext.ParseNumberFormat("h:mm:ss AM/PM"),
				DataContext.ParseNumberFormat("h:mm"),
				DataContext.ParseNumberFormat("h:mm AM/PM"),
				DataContext.ParseNumberFormat("mm:ss.0"),
				DataContext.ParseNumberFormat("[h]:mm:ss"),
				DataContext.ParseNumberFormat(dateTimeFormat.ShortTimePattern.Replace('\'', '"').Replace("tt", "AM/PM")),
				DataContext.ParseNumberFormat(dateTimeFormat.LongTimePattern.Replace('\'', '"').Replace("tt", "AM/PM")),
				DataContext.ParseNumberFormat(dateTimeFormat.FullDateTimePattern.Replace('\'', '"').Replace("tt", "AM/PM"))
			};
			return result;
		}
	}
}
