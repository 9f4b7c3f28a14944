/*
 * Pastes a spreadsheet parameter taken from the paste source as a PARAMETER formula into the
 * top-left cell of Range. The caller must set Range first; if Range is null, or the paste source
 * holds no SpreadsheetParameter, nothing is written.
 */
using System;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region PasteMailMergeParameterCommand
	public class PasteMailMergeParameterCommand : PasteCommandBase {
		#region Properties
		public CellRangeBase Range { get; set; }
		#endregion
		public PasteMailMergeParameterCommand(ISpreadsheetControl control, IPasteSelectionParameters parameters)
			: base(control, parameters) {
		}
		#region Properties
		protected internal override bool ChangeSelection() {
			return false;
		}
		public override DocumentFormat Format { get { return DocumentFormat.Undefined; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		#endregion
		#region IsDataAvailable
		protected internal override bool IsDataAvailable() {
			SpreadsheetParameter parameter = DeriveSpreadsheetParameter();
			bool result = parameter != null && Range != null;
			return result;
		}
		private SpreadsheetParameter DeriveSpreadsheetParameter() {
			object data = PasteSource.GetData(typeof(SpreadsheetParameter).FullName, true);
			SpreadsheetParameter parameter = data as SpreadsheetParameter;
			return parameter;
		}
		#endregion
		protected internal override void PerformModifyModel() {
			if (!IsDataAvailable())
				return;
			// The parameter is read again from the paste source because IsDataAvailable does not
			// keep the value it found.
			SpreadsheetParameter parameter = DeriveSpreadsheetParameter();
			CellPosition pos = Range.TopLeft;
			// Moves a position that falls inside a merged range to that range's top-left cell
			// before anything is written.
			pos = ActiveSheet.MergedCells.CorrectCellPositionToTopLeftInsideMergedRange(pos);
			string functionName = FormulaCalculator.GetLocalizedFunctionName("PARAMETER", DocumentModel.DataContext);
			// For a parameter named Rate in an English context this builds =PARAMETER("Rate"); the
			// function name follows the document's localized function names.
			string formula = "=" + functionName + "(\"" + parameter.Name + "\")";
			// The snapshot is taken before SetFormulaBody so the change notification receives the
			// cell's previous content.
			Model.CellContentSnapshot snapshot = new Model.CellContentSnapshot(ActiveSheet[pos]);
			ActiveSheet[pos].SetFormulaBody(formula);
			DocumentModel.RaiseCellValueChangedProgrammatically(snapshot);
			// Selection moves to the written cell here, even though ChangeSelection returns false.
			ActiveSheet.Selection.SetSelection(pos);
		}
	}
	#endregion
}
