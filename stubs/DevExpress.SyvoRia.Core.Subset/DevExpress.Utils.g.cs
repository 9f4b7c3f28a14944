// Stand-in for namespace DevExpress.Utils (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.Utils {
	public partial class LanguageIdToCultureConverter {
		public LanguageIdToCultureConverter() { }
		public static int Convert(System.Globalization.CultureInfo p0) { return default; }
		public static System.Globalization.CultureInfo Convert(int p0) { return default; }
	}
}
