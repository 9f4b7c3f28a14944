/*
 * Holds the choices of a move-chart dialog: either a visible worksheet to receive the chart as an
 * embedded object or the name of a new chart sheet. It passes itself to the move-chart command
 * when applied. Picking a sheet or typing a new sheet name also switches Place to the matching
 * option. Validate runs name and protection checks on the model command, sends the first error to
 * the control's error handler and returns false.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Forms {
	public class MoveChartViewModel : ViewModelBase {
		readonly ISpreadsheetControl control;
		Chart chart;
		ChartPlaceType place;
		readonly List<string> worksheetNames;
		string selectedSheetName;
		string newChartsheetName;
		public MoveChartViewModel(ISpreadsheetControl control) {
			this.control = control;
			// The names are read once at construction and are not refreshed while the dialog is
			// open.
			this.worksheetNames = DocumentModel.GetVisibleWorksheetNames();
		}
		DocumentModel DocumentModel { get { return this.control.InnerControl.DocumentModel; } }
		public Chart Chart {
			get { return this.chart; }
			set {
				if (this.chart == value)
					return;
				this.chart = value;
				OnPropertyChanged("Chart");
			}
		}
		public ChartPlaceType Place {
			get { return this.place; }
			set {
				if(this.place == value)
					return;
				this.place = value;
				OnPropertyChanged("Place");
			}
		}
		public int PlaceIndex {
			get { return (int)this.place; }
			// The index is the integer value of ChartPlaceType. This setter raises "SelectedIndex"
			// rather than "Place".
			set {
				if((int)this.place == value)
					return;
				this.place = (ChartPlaceType)value;
				OnPropertyChanged("SelectedIndex");
			}
		}
		public List<string> WorksheetNames { get { return this.worksheetNames; } }
		public string SelectedSheetName {
			get { return this.selectedSheetName; }
			set {
				if (this.selectedSheetName == value) return;
				this.selectedSheetName = value;
				OnPropertyChanged("SelectedSheetName");
				Place = ChartPlaceType.ObjectIn;
			}
		}		
		public string NewChartsheetName {
			get { return this.newChartsheetName; }
			set {
				if (this.newChartsheetName == value) return;
				this.newChartsheetName = value;
				OnPropertyChanged("NewChartsheetName");
				Place = ChartPlaceType.NewSheet;
			}
		}
		public int WorksheetNamesCount { get { return this.WorksheetNames.Count; } }
		public bool ApplyChanges() {
			// Falls back to constructing the command directly when the control returns no command
			// or one of a different type.
			Commands.MoveChartCommand command = control.CreateCommand(SpreadsheetCommandId.MoveChart) as Commands.MoveChartCommand;
			if (command == null)
				command = new Commands.MoveChartCommand(control);
			return command.ApplyViewModel(this);
		}
		protected internal string GetFirstWorksheetName() {
			// Returns an empty string when there are no visible worksheets.
			return WorksheetNamesCount > 0 ? WorksheetNames[0] : String.Empty;
		}
		protected internal string GetResultSheetName() {
			return Place == ChartPlaceType.ObjectIn ? SelectedSheetName : NewChartsheetName;
		}
		public bool Validate() {
			// For a new sheet the name is checked before protection; && stops at the first
			// failure, so only one error is reported.
			if (Place == ChartPlaceType.NewSheet)
				return ValidateSheetName() && ValidateWorkbookProtection();
			bool result = true;
			// Workbook protection is checked only when the chart currently lives on a chart sheet;
			// sheet protection of the target is checked in every case.
			if (Chart.DrawingObject.Sheet.SheetType == SheetType.ChartSheet)
				result = ValidateWorkbookProtection();
			return result && ValidateSheetProtection();
		}
		bool ValidateSheetName() {
			// Keeping the name of the sheet the chart is already on is accepted without the
			// model's name check.
			if (NewChartsheetName == chart.DrawingObject.Sheet.Name)
				return true;
			IModelErrorInfo res = Model.MoveChartCommand.ValidateSheetName(DocumentModel, NewChartsheetName);
			if (res == null)
				return true;
			control.InnerControl.ErrorHandler.HandleError(res);
			return false;
		}
		bool ValidateSheetProtection() {
			// The target is looked up by the selected name in the workbook's sheet collection.
			Worksheet sheet = DocumentModel.Sheets[SelectedSheetName];
			IModelErrorInfo res = Model.MoveChartCommand.ValidateSheetProtection(sheet);
			if (res == null)
				return true;
			control.InnerControl.ErrorHandler.HandleError(res);
			return false;
		}
		bool ValidateWorkbookProtection() {
			IModelErrorInfo res = Model.MoveChartCommand.ValidateWorkbookProtection(DocumentModel);
			if(res == null)
				return true;
			control.InnerControl.ErrorHandler.HandleError(res);
			return false;
		}
	}
}
