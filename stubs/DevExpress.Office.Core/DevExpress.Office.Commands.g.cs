// Stand-in for namespace DevExpress.Office.Commands (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.Commands {
	public partial class ErrorHandler {
		public ErrorHandler() { }
		public static dynamic HandleError(object p0) { return default; }
	}
}
