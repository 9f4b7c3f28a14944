// Stand-in for namespace DevExpress.Office.Commands (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.Office.Commands {
	public partial class ErrorHandler {
		public ErrorHandler() { }
		public static dynamic HandleError(object p0) { return default; }
	}
}
