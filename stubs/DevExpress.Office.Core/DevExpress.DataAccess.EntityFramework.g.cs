// Stand-in for namespace DevExpress.DataAccess.EntityFramework (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.DataAccess.EntityFramework {
	public partial class EFDataSource {
		public EFDataSource() { }
	}
}
