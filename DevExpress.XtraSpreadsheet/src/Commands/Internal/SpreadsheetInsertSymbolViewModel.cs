/*
 * Binds the insert-symbol dialog model to a spreadsheet control. The control must be non-null at
 * construction, and applying changes builds an InsertSymbolCommand for that control and hands it
 * this model.
 */
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands.Internal {
	#region SpreadsheetInsertSymbolViewModel
	public class SpreadsheetInsertSymbolViewModel : InsertSymbolViewModel {
		readonly ISpreadsheetControl control;
		public SpreadsheetInsertSymbolViewModel(ISpreadsheetControl control) {
			Guard.ArgumentNotNull(control, "control");
			this.control = control;
		}
		#region Properties
		public ISpreadsheetControl Control { get { return control; } }
		#endregion
		/// <summary>
		/// A new command is created on each call, so no command state carries over between applies.
		/// </summary>
		public override void ApplyChanges() {
			InsertSymbolCommand cmd = new InsertSymbolCommand(Control);
			cmd.ApplyChanges(this);
		}
	}
	#endregion
}
