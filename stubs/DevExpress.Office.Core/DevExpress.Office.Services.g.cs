// Stand-in for namespace DevExpress.Office.Services (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.Office.Services {
	public partial class LogCategory {
		public LogCategory() { }
		public static dynamic Debug { get; set; }
		public static dynamic Info { get; set; }
		public static dynamic Warning { get; set; }
	}
}
