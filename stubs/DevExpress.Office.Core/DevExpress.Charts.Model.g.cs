// Stand-in for namespace DevExpress.Charts.Model (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Charts.Model {
	public partial class ModelRect {
		public ModelRect() { }
		public ModelRect(int p0, int p1, int p2, int p3) { }
	}
}
