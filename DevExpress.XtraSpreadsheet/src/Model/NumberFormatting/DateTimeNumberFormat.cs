/*
 * Long time and long date cell formats that render through the culture-dependent system singletons
 * instead of through their own elements. DateTimeSystemLongTimeNumberFormat.Format asks
 * GetCoreFormat for a singleton, formats the value with it, and then applies a leading color
 * element. The long date subclass only swaps in the long date singleton and, while formatting,
 * genitive month names on the context. GetCoreFormat reads the static Instance fields, so the
 * matching Initialize calls must have run before Format is called.
 */
using System.Collections.Generic;
namespace DevExpress.XtraSpreadsheet.Model.NumberFormatting {
	#region DateTimeSystemLongDateNumberFormat
	public class DateTimeSystemLongDateNumberFormat : DateTimeSystemLongTimeNumberFormat {
		#region ctors
		protected DateTimeSystemLongDateNumberFormat() {
		}
		public DateTimeSystemLongDateNumberFormat(IEnumerable<INumberFormatElement> elements, NumberFormatDisplayLocaleId locale) :
			base(elements, locale) {
		}
		#endregion
		public override NumberFormatResult Format(VariantValue value, NumberFormatContext context) {
			// The context is changed so that the long date renders month names in the genitive
			// form; the previous names are restored on the context afterwards.
			var previousMonthNames = context.MonthNames;
			context.MonthNames = MonthGenitiveNamesProvider.Instance;
			try {
				return base.Format(value, context);
			}
			finally {
				context.MonthNames = previousMonthNames;
			}
		}
		protected override INumberFormat GetCoreFormat() { return CultureDependentSystemLongDateNumberFormat.Instance; }
		#region IEquatable<NumberFormat> Members
		public override int GetHashCode() {
			return -2;
		}
		public override bool Equals(object obj) {
			if (!(obj is DateTimeSystemLongDateNumberFormat))
				return false;
			return base.Equals(obj);
		}
		#endregion
		#region ICloneable<NumberFormat> Members
		/// <summary>
		/// Passes itself as the element sequence, so the clone gets the same elements and the same
		/// Locale.
		/// </summary>
		public override SimpleNumberFormat Clone() {
			return new DateTimeSystemLongDateNumberFormat(this, Locale);
		}
		#endregion
	}
	#endregion
	#region DateTimeSystemLongTimeNumberFormat
	public class DateTimeSystemLongTimeNumberFormat : DateTimeNumberFormatBase {
		#region ctors
		protected DateTimeSystemLongTimeNumberFormat() {
		}
		public DateTimeSystemLongTimeNumberFormat(IEnumerable<INumberFormatElement> elements, NumberFormatDisplayLocaleId locale)
			: base(elements, locale) {
		}
		#endregion
		public override NumberFormatResult Format(VariantValue value, NumberFormatContext context) {
			NumberFormatResult result = GetCoreFormat().Format(value, context);
			// Only a color in the first position is applied. Its formatting just sets result.Color
			// and does not use the context, which is why null is passed.
			NumberFormatColor color = this[0] as NumberFormatColor;
			if (color != null)
				color.Format(value, null, result);
			return result;
		}
		protected virtual INumberFormat GetCoreFormat() { return CultureDependentSystemLongTimeNumberFormat.Instance; }
		#region IEquatable<NumberFormat> Members
		public override int GetHashCode() {
			return -3;
		}
		public override bool Equals(object obj) {
			// The long time and long date formats never compare equal to each other even though
			// one derives from the other, which matches their distinct hash codes of -3 and -2.
			if (!(obj is DateTimeSystemLongTimeNumberFormat) || (obj is DateTimeSystemLongDateNumberFormat) != (this is DateTimeSystemLongDateNumberFormat))
				return false;
			return base.Equals(obj);
		}
		#endregion
		#region ICloneable<NumberFormat> Members
		public override SimpleNumberFormat Clone() {
			return new DateTimeSystemLongTimeNumberFormat(this, Locale);
		}
		#endregion
	}
	#endregion
}
