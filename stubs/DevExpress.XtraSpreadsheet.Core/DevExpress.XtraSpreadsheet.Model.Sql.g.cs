// Stand-in for namespace DevExpress.XtraSpreadsheet.Model.Sql (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Model.Sql {
	public partial class SharedObjectsSerializationCode {
		public SharedObjectsSerializationCode() { }
		public static dynamic VariantValueBoolean { get; set; }
		public static dynamic VariantValueEmpty { get; set; }
		public static dynamic VariantValueError { get; set; }
		public static dynamic VariantValueInlineText { get; set; }
		public static dynamic VariantValueNumeric { get; set; }
		public static dynamic VariantValueSharedString { get; set; }
	}
}
