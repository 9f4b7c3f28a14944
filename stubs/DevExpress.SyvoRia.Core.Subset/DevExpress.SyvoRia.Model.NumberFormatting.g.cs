// Stand-in for namespace DevExpress.SyvoRia.Model.NumberFormatting (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.Model.NumberFormatting {
	public partial class Forms {
		public Forms() { }
		public static dynamic CategoryNumberFormatGeneratorFactory { get; set; }
		public static dynamic NumberFormatCurrencyNone { get; set; }
		public partial class AccountingCategoryNumberFormatGenerator {
			public AccountingCategoryNumberFormatGenerator() { }
			public AccountingCategoryNumberFormatGenerator(DevExpress.SyvoRia.Model.NumberFormatting.Forms.CategoryNumberFormatGeneratorParameters p0) { }
			public virtual void Update() { }
			public virtual DevExpress.SyvoRia.Model.NumberFormat ActiveFormat { get; set; }
			public virtual bool ConvertFormatsToVolatile { get; set; }
		}
		public partial class CategoryNumberFormatGeneratorParameters {
			public CategoryNumberFormatGeneratorParameters() { }
			public CategoryNumberFormatGeneratorParameters(object p0, DevExpress.SyvoRia.Model.WorkbookDataContext p1) { }
			public virtual dynamic Currency { get; set; }
			public virtual int DecimalPlaces { get; set; }
			public virtual int SelectedNumberIndex { get; set; }
		}
		public partial class CurrencyCategoryNumberFormatGenerator : DevExpress.SyvoRia.Model.NumberFormatting.Forms.AccountingCategoryNumberFormatGenerator {
			public CurrencyCategoryNumberFormatGenerator() { }
			public CurrencyCategoryNumberFormatGenerator(DevExpress.SyvoRia.Model.NumberFormatting.Forms.CategoryNumberFormatGeneratorParameters p0) { }
		}
		public partial class NumberFormatCurrencyString {
			public NumberFormatCurrencyString() { }
			public NumberFormatCurrencyString(dynamic p0) { }
		}
	}
}
