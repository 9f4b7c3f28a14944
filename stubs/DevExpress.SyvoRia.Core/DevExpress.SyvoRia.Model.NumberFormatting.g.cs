// Stand-in for namespace DevExpress.SyvoRia.Model.NumberFormatting (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.Model.NumberFormatting {
	public partial interface INumberFormatElement {
		void AppendFormat(System.Text.StringBuilder p0, DevExpress.SyvoRia.Model.WorkbookDataContext p1);
		DevExpress.SyvoRia.Model.NumberFormatting.INumberFormatElement Clone();
		void Format(DevExpress.SyvoRia.Model.VariantValue p0, DevExpress.SyvoRia.Model.NumberFormatContext p1, DevExpress.SyvoRia.Model.NumberFormatResult p2);
		void FormatEmpty(DevExpress.SyvoRia.Model.NumberFormatContext p0, DevExpress.SyvoRia.Model.NumberFormatResult p1);
		DevExpress.SyvoRia.Model.NumberFormatDesignator Designator { get; }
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
