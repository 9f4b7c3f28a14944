// Stand-in for namespace DevExpress.XtraSpreadsheet.Menu (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.XtraSpreadsheet.Menu {
	public partial class DataValidationHotZone {
		public DataValidationHotZone() { }
		public virtual void Activate() { }
	}
}
