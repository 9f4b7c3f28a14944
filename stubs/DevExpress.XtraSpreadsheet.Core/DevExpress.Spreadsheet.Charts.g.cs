// Stand-in for namespace DevExpress.Spreadsheet.Charts (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Spreadsheet.Charts {
	public partial class ChartObject {
		public ChartObject() { }
	}
	public enum ChartType {
		ColumnClustered
	}
}
