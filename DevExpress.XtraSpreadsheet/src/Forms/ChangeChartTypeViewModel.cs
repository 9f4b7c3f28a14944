/*
 * Carries the chart type chosen in a dialog as a command id. ApplyChanges builds a new
 * ChangeChartTypeCommand against the control and passes it that id; if CommandId is never set, the
 * enum's default value is passed.
 */
#region Using Directives
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Commands;
#endregion

namespace DevExpress.XtraSpreadsheet.Forms {
	public class ChangeChartTypeViewModel : ViewModelBase {
		#region Fields
		readonly ISpreadsheetControl control;
		#endregion
		public ChangeChartTypeViewModel(ISpreadsheetControl control) {
			Guard.ArgumentNotNull(control, "control");
			this.control = control;
		}
		#region Properties
		public ISpreadsheetControl Control { get { return control; } }
		public SpreadsheetCommandId CommandId { get; set; }
		#endregion
		public void ApplyChanges() {
			ChangeChartTypeCommand command = new ChangeChartTypeCommand(Control);
			command.ChangeChartType(CommandId);
		}
	}
}
