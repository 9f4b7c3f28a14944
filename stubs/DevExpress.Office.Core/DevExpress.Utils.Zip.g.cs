// Stand-in for namespace DevExpress.Utils.Zip (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Utils.Zip {
	public partial class InternalZipArchive {
		public InternalZipArchive() { }
		public static dynamic Open(System.IO.Stream p0) { return default; }
	}
}
