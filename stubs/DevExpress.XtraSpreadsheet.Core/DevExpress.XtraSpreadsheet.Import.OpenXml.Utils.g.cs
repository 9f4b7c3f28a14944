// Stand-in for namespace DevExpress.XtraSpreadsheet.Import.OpenXml.Utils (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.XtraSpreadsheet.Import.OpenXml.Utils {
	public partial class EscapedStringHelper {
		public EscapedStringHelper() { }
		public static string DecodeString(string p0) { return default; }
	}
}
