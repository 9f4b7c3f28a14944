// Stand-in for namespace DevExpress.Office.PInvoke (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.Office.PInvoke {
	public partial class ColorValue {
		public ColorValue() { }
		public static dynamic ArgbColorKeyAlias { get; set; }
		public static dynamic EmptyAlias { get; set; }
		public static dynamic KnownColorAlias { get; set; }
		public static dynamic NamedColorAlias { get; set; }
	}
}
