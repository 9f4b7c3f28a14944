// Stand-in for namespace DevExpress.Office.DrawingML (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.DrawingML {
	public enum DocumentModelChangeActions {
	}
	public partial class DrawingTextAutoFit {
		public DrawingTextAutoFit() { }
		public static dynamic Automatic { get; set; }
		public static dynamic None { get; set; }
		public static dynamic Shape { get; set; }
	}
}
