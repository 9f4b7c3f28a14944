// Stand-in for namespace DevExpress.Office.PInvoke (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.PInvoke {
	public partial class ColorValue {
		public ColorValue() { }
		public static dynamic ArgbColorKeyAlias { get; set; }
		public static dynamic EmptyAlias { get; set; }
		public static dynamic KnownColorAlias { get; set; }
		public static dynamic NamedColorAlias { get; set; }
	}
}
