// Stand-in for namespace DevExpress.Office.Import.Excel (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.Import.Excel {
	public partial class ObjectReferenceEqualityComparer<T> : System.Collections.Generic.IEqualityComparer<T> where T : class {
		public bool Equals(T x, T y) { return object.ReferenceEquals(x, y); }
		public int GetHashCode(T obj) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj); }
	}
}
