// Stand-in for namespace DevExpress.XtraSpreadsheet.Model.NumberFormatting (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Model.NumberFormatting {
	public partial interface INumberFormatElement {
		void AppendFormat(System.Text.StringBuilder p0, DevExpress.XtraSpreadsheet.Model.WorkbookDataContext p1);
		DevExpress.XtraSpreadsheet.Model.NumberFormatting.INumberFormatElement Clone();
		void Format(DevExpress.XtraSpreadsheet.Model.VariantValue p0, DevExpress.XtraSpreadsheet.Model.NumberFormatContext p1, DevExpress.XtraSpreadsheet.Model.NumberFormatResult p2);
		void FormatEmpty(DevExpress.XtraSpreadsheet.Model.NumberFormatContext p0, DevExpress.XtraSpreadsheet.Model.NumberFormatResult p1);
		DevExpress.XtraSpreadsheet.Model.NumberFormatDesignator Designator { get; }
		bool IsDigit { get; }
	}
	public enum NumberFormatCalendar {
		GregorianLocalized,
		GregorianArabic,
		GregorianMiddleEastFrench,
		GregorianTransliteratedEnglish,
		GregorianTransliteratedFrench,
		GregorianUSEnglish,
		Hijri,
		Japanese,
		Korean,
		ThaiBuddhist,
		UmAlQura,
		Default,
	}
}
