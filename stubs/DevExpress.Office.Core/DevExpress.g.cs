// Stand-in for namespace DevExpress (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress {
	public partial class XtraReports {
		public XtraReports() { }
		public static dynamic Parameters { get; set; }
	}
}
