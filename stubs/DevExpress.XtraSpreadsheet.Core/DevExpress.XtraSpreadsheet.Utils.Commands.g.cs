// Stand-in for namespace DevExpress.XtraSpreadsheet.Utils.Commands (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.XtraSpreadsheet.Utils.Commands {
	public partial interface ICommandUIState {
		bool Checked { get; set; }
		bool Visible { get; set; }
	}
}
