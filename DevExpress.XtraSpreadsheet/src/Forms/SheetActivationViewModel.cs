/*
 * Holds the sheet names and the selected sheet index for a sheet activation dialog, and
 * ApplyChanges passes the model to a SheetActivationCommand.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	using DevExpress.Utils;
	using System.Collections.Generic;
	#region SheetActivationViewModel
	public class SheetActivationViewModel : ViewModelBase {
		ISpreadsheetControl control;
		int sheetIndex;
		List<string> sheetsTable = new List<string>();
		public SheetActivationViewModel(ISpreadsheetControl control) {
			// A null control throws here, because every later command lookup goes through it.
			Guard.ArgumentNotNull(control, "control");
			this.control = control;
		}
		public List<string> SheetsList {
			get { return sheetsTable; }
			set {
				if (SheetsList == value)
					return;
				this.sheetsTable = value;
				OnPropertyChanged("SheetsTable");
			}
		}
		public int SheetIndex {
			get { return sheetIndex; }
			set {
				if (SheetIndex == value)
					return;
				this.sheetIndex = value;
				OnPropertyChanged("sheetIndex");
			}
		}
		public void ApplyChanges() {
			CreateCommand().ApplyChanges(this);
		}
		/// <summary>
		/// Prefers the command the control creates for the SheetActivation id and builds one
		/// directly when that result is null or of another type. A new command is obtained on each
		/// call.
		/// </summary>
		DevExpress.XtraSpreadsheet.Commands.SheetActivationCommand CreateCommand() {
			DevExpress.XtraSpreadsheet.Commands.SheetActivationCommand command = control.CreateCommand(DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommandId.SheetActivation) as DevExpress.XtraSpreadsheet.Commands.SheetActivationCommand;
			if (command == null)
				command = new DevExpress.XtraSpreadsheet.Commands.SheetActivationCommand(control);
			return command;
		}
	}
	#endregion
}
