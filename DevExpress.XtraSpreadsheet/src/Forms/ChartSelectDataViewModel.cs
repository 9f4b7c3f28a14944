/*
 * Holds the state of the chart select-data dialog: the source reference text, the target chart and
 * whether data in hidden rows and columns is shown. Each setter raises a change notification only
 * when the value really changes. ApplyChanges passes the whole view model to the select-data
 * command, and RestoreActiveSheet reactivates Sheet in its workbook.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	using DevExpress.XtraSpreadsheet.Commands;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Utils;
	public class ChartSelectDataViewModel : ReferenceEditViewModel {
		string reference = string.Empty;
		bool showDataInHiddenRowsColumns;
		Chart chart;
		public ChartSelectDataViewModel(ISpreadsheetControl control)
			: base(control) {
		}
		public string Reference {
			get { return reference; }
			set {
				if (Reference == value)
					return;
				reference = value;
				OnPropertyChanged("Reference");
			}
		}
		public Chart Chart {
			get { return chart; }
			set {
				if (Chart == value)
					return;
				chart = value;
				OnPropertyChanged("Chart");
			}
		}
		/// <summary>
		/// When null, RestoreActiveSheet does nothing.
		/// </summary>
		protected internal InternalSheetBase Sheet { get; set; }
		public bool ShowDataInHiddenRowsColumns {
			get { return showDataInHiddenRowsColumns; }
			set {
				if (ShowDataInHiddenRowsColumns == value)
					return;
				showDataInHiddenRowsColumns = value;
				OnPropertyChanged("ShowDataInHiddenRowsColumns");
			}
		}
		public bool ApplyChanges() {
			// The control's registered command is used only if it is a ChartSelectDataCommand;
			// otherwise a new one is built, so the parameters are always applied.
			ChartSelectDataCommand command = (Control.CreateCommand(SpreadsheetCommandId.ChartSelectData) as ChartSelectDataCommand);
			if (command == null)
				command = new ChartSelectDataCommand(Control);
			return command.ApplyViewModelParameters(this);
		}
		public void RestoreActiveSheet() {
			if (Sheet != null)
				Sheet.Workbook.SetActiveSheetCore(Sheet);
		}
	}
}
