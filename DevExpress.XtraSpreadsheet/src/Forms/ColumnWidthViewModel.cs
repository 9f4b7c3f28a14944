/*
 * Holds the column width typed into a dialog as a nullable number and hands both checking and
 * applying it to the control's column-width command. An empty value fails Validate and makes
 * ApplyChanges do nothing. Otherwise each call fetches a fresh command and passes it the width.
 */
#region Using Directives
using DevExpress.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands;
#endregion

namespace DevExpress.XtraSpreadsheet.Forms {
	public class ColumnWidthViewModel : ViewModelBase {
		#region Fields
		readonly ISpreadsheetControl control;
		float? val;
		#endregion
		public ColumnWidthViewModel(ISpreadsheetControl control) {
			Guard.ArgumentNotNull(control, "control");
			this.control = control;
		}
		#region Properties
		public ISpreadsheetControl Control { get { return control; } }
		public float? Value {
			get { return val; }
			set {
				if (Value == value)
					return;
				val = value;
				OnPropertyChanged("Value");
			}
		}
		#endregion
		public bool Validate() {
			if (!Value.HasValue)
				return false;
			ShowColumnWidthFormCommand command = CreateCommand();
			return command.Validate(Value.Value);
		}
		public void ApplyChanges() {
			if (!Value.HasValue)
				return;
			ShowColumnWidthFormCommand command = CreateCommand();
			command.ApplyChanges(Value.Value);
		}
		/// <summary>
		/// Asks the control for the command registered under FormatColumnWidth so that a replaced
		/// command is honoured. If the control returns null or another type, it falls back to a
		/// default instance.
		/// </summary>
		ShowColumnWidthFormCommand CreateCommand() {
			ShowColumnWidthFormCommand command = ((ICommandAwareControl<SpreadsheetCommandId>)Control).CreateCommand(SpreadsheetCommandId.FormatColumnWidth) as ShowColumnWidthFormCommand;
			if (command == null)
				command = new ShowColumnWidthFormCommand(Control);
			return command;
		}
	}
}
