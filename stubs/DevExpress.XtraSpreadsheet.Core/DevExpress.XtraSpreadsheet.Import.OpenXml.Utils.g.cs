// Stand-in for namespace DevExpress.XtraSpreadsheet.Import.OpenXml.Utils (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Import.OpenXml.Utils {
	public partial class EscapedStringHelper {
		public EscapedStringHelper() { }
		public static string DecodeString(string p0) { return default; }
	}
}
