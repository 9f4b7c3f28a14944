// Stand-in for namespace DevExpress.XtraSpreadsheet.Model.Printing (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.XtraSpreadsheet.Model.Printing {
	public enum ItemPropertyNotificationMode {
		PropertyChanged,
	}
}
