// Stand-in for namespace DevExpress.Charts.Model (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.Charts.Model {
	public partial class ModelRect {
		public ModelRect() { }
		public ModelRect(int p0, int p1, int p2, int p3) { }
	}
}
