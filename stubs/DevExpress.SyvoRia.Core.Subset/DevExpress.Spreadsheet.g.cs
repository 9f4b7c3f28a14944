// Stand-in for namespace DevExpress.Spreadsheet (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.Spreadsheet {
	public partial class ObjectSizeHelper {
		public ObjectSizeHelper() { }
		public static int CalculateApproxObjectSize32(DevExpress.SyvoRia.Model.NumberFormat p0, bool p1) { return default; }
	}
}
