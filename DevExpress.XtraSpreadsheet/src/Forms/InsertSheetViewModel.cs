/*
 * Holds the insert-sheet dialog's one choice, chart sheet or worksheet, and applies it by calling
 * the insert-sheet command with the matching sheet type.
 */
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Forms {
	public class InsertSheetViewModel : ViewModelBase {
		readonly ISpreadsheetControl control;
		bool insertChartsheet;
		public InsertSheetViewModel(ISpreadsheetControl control) {
			// A null control is rejected here because ApplyChanges always uses it to obtain or
			// build the command.
			Guard.ArgumentNotNull(control, "control");
			this.control = control;
		}
		#region Properties
		public bool InsertChartsheet {
			get { return insertChartsheet; }
			set {
				// Setting the same value again raises no change notification.
				if(InsertChartsheet == value)
					return;
				insertChartsheet = value;
				OnPropertyChanged("InsertChartsheet");
			}
		}
		#endregion
		/// <summary>
		/// Uses the control's registered command when available, otherwise a new one bound to the
		/// control.
		/// </summary>
		public void ApplyChanges() {
			InsertSheetWithChoiceCommand command = control.CreateCommand(SpreadsheetCommandId.InsertSheetWithChoice) as InsertSheetWithChoiceCommand;
			if (command == null)
				command = new InsertSheetWithChoiceCommand(control);
			// False, the field's default, inserts a worksheet.
			command.InsertSheetCore(InsertChartsheet ? SheetType.ChartSheet : SheetType.Worksheet);
		}
	}
}
