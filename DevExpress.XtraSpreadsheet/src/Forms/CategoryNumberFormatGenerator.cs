/*
 * Base class for the per-category generators behind the format-cells form. Initialize resets the
 * shared parameter object to defaults, computes the candidate formats through Calculate, and then
 * lets a subclass adjust the parameters from the incoming format, in that order. ValidFor uses
 * this sequence to test whether a given format is among the generated ones.
 */
using System.Collections.Generic;
using System.Globalization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;
namespace DevExpress.XtraSpreadsheet.Forms {
	public abstract class CategoryNumberFormatGenerator {
		/// <summary>
		/// This value is shared by every generator; when it is null, the default locale falls back
		/// to the workbook culture.
		/// </summary>
		internal static CultureInfo cachedLocale = null;
		internal static NumberFormatCalendar cachedCalendar = NumberFormatCalendar.GregorianLocalized;
		readonly ICategoryNumberFormatGeneratorParameters parameters;
		List<NumberFormat> formats;
		public abstract FormatNumberCategory Category { get; }
		public abstract string CategoryCaption { get; }
		protected abstract List<NumberFormat> Calculate();
		protected CategoryNumberFormatGenerator(ICategoryNumberFormatGeneratorParameters parameters) {
			this.parameters = parameters;
		}
		protected ICategoryNumberFormatGeneratorParameters Parameters { get { return parameters; } }
		protected WorkbookDataContext DataContext { get { return parameters.DataContext; } }
		public List<NumberFormat> Formats { get { return formats; } }
		/// <summary>
		/// formats stays null until Initialize or Update runs, so one of them must come first. A
		/// negative index yields null.
		/// </summary>
		public virtual NumberFormat ActiveFormat { get { return ActiveFormatIndex < 0 ? null : formats[ActiveFormatIndex]; } }
		public virtual int ActiveFormatIndex { get { return 0; } }
		public virtual List<NumberFormatResult> FormatCaptions { get { return null; } }
		public virtual List<NumberFormatCalendar> Calendars { get { return null; } }
		public virtual string CategoryDescription { get { return string.Empty; } }
		public virtual string NumberDescription { get { return string.Empty; } }
		public virtual bool NumberDescriptionVisible { get { return false; } }
		public virtual bool DecimalControlVisible { get { return false; } }
		public virtual bool TypeControlVisible { get { return false; } }
		public virtual bool TypeControlLocaleVisible { get { return false; } }
		public virtual bool CustomControlVisible { get { return false; } }
		public virtual bool UseThousandSeparatorVisible { get { return false; } }
		public virtual bool SymbolListVisible { get { return false; } }
		public virtual bool NegativeNumbersVisible { get { return false; } }
		public virtual bool CalendarVisible { get { return false; } }
		public virtual bool InputDatesVisible { get { return false; } }
		public virtual void UpdateCaptions() {
		}
		public void Initialize(NumberFormat format) {
			PreInitialize(format);
			Update();
			PostInitialize(format);
		}
		protected virtual void PreInitialize(NumberFormat format) {
			CategoryNumberFormatGeneratorFactory.SetDefaultParameters(Parameters, cachedCalendar, cachedLocale, DataContext);
		}
		protected virtual void PostInitialize(NumberFormat format) {
		}
		public virtual bool ValidFor(NumberFormat format) {
			Initialize(format);
			// IndexOf compares by NumberFormat equality against the formats this call just
			// regenerated from freshly reset parameters.
			return formats.IndexOf(format) >= 0;
		}
		public void Update() {
			formats = Calculate();
		}
	}
}
