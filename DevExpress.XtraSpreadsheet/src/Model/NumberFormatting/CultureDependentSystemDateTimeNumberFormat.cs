/*
 * Supplies the system short date, long date and long time formats, each looked up from a number
 * format localization rather than stored. The shared base keeps the localizer passed at
 * construction. Actual reads that localizer's cached custom localization, while the context
 * overload reads the localization of the context's own localizer, and each subclass only picks its
 * ShortDate, LongDate or LongTime entry. Each subclass is a lazily created singleton whose
 * Instance stays null until Initialize runs, so Initialize must be called before any code reads
 * Instance.
 */
namespace DevExpress.XtraSpreadsheet.Model.NumberFormatting {
	#region CultureDependentSystemDateTimeFormat
	public abstract class CultureDependentSystemDateTimeFormat : CultureDependentNumberFormat {
		NumberFormatLocalizer localizer;
		protected CultureDependentSystemDateTimeFormat(NumberFormatLocalizer localizer) {
			this.localizer = localizer;
		}
		/// <summary>
		/// Context-free path: uses the localizer captured at construction, not the one of any
		/// current workbook.
		/// </summary>
		protected override NumberFormat Actual { get { return GetActualFormat(localizer.CachedCustomLocalization); } }
		/// <summary>
		/// Context path: takes the localization from the context's localizer, which can differ from
		/// the one captured at construction.
		/// </summary>
		protected override NumberFormat GetActualFormat(WorkbookDataContext context) {
			return GetActualFormat(context.NumberFormatLocalizer.Localization);
		}
		protected abstract NumberFormat GetActualFormat(NumberFormatLocalization localization);
	}
	#endregion
	#region ShortDateNumberFormat
	public class ShortDateNumberFormat : CultureDependentSystemDateTimeFormat {
		public static ShortDateNumberFormat Instance;
		/// <summary>
		/// The first call creates the instance with its localizer; later calls return that same
		/// instance and ignore their argument, so the first localizer is the one Actual keeps
		/// using.
		/// </summary>
		public static ShortDateNumberFormat Initialize(NumberFormatLocalizer localizer) {
			if (Instance == null)
				Instance = new ShortDateNumberFormat(localizer);
			return Instance;
		}
		private ShortDateNumberFormat(NumberFormatLocalizer localizer): base(localizer) {
		}
		protected override NumberFormat GetActualFormat(NumberFormatLocalization localization) {
			return localization.ShortDate;
		}
	}
	#endregion
	#region CultureDependentSystemLongDateNumberFormat
	public class CultureDependentSystemLongDateNumberFormat : CultureDependentSystemDateTimeFormat {
		public static CultureDependentSystemLongDateNumberFormat Instance;
		public static CultureDependentSystemLongDateNumberFormat Initialize(NumberFormatLocalizer localizer) {
			if (Instance == null)
				Instance = new CultureDependentSystemLongDateNumberFormat(localizer);
			return Instance;
		}
		private CultureDependentSystemLongDateNumberFormat(NumberFormatLocalizer localizer)
			: base(localizer) {
		}
		protected override NumberFormat GetActualFormat(NumberFormatLocalization localization) {
			return localization.LongDate;
		}
	}
	#endregion
	#region CultureDependentSystemLongTimeNumberFormat
	public class CultureDependentSystemLongTimeNumberFormat : CultureDependentSystemDateTimeFormat {
		public static CultureDependentSystemLongTimeNumberFormat Instance;
		public static CultureDependentSystemLongTimeNumberFormat Initialize(NumberFormatLocalizer localizer) {
			if (Instance == null)
				Instance = new CultureDependentSystemLongTimeNumberFormat(localizer);
			return Instance;
		}
		private CultureDependentSystemLongTimeNumberFormat(NumberFormatLocalizer localizer)
			: base(localizer) {
		}
		protected override NumberFormat GetActualFormat(NumberFormatLocalization localization) {
			return localization.LongTime;
		}
	}
	#endregion
}
