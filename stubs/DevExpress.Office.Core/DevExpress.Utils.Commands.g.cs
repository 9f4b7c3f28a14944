// Stand-in for namespace DevExpress.Utils.Commands (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Utils.Commands {
	public partial interface ICommandUIState {
		bool Checked { get; set; }
		dynamic Enabled { get; set; }
		bool Visible { get; set; }
	}
}
