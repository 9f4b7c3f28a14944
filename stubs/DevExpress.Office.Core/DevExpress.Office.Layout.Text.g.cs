// Stand-in for namespace DevExpress.Office.Layout.Text (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.Layout.Text {
	public enum BorderOwner {
		Table,
		CustomTable,
		Cell,
		ConditionalFormatting,
	}
}
