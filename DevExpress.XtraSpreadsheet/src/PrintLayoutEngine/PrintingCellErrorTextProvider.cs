/*
 * Chooses the printed text of a cell, replacing error values according to the sheet's errors print
 * mode.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	#region PrintingCellErrorTextProvider
	public class PrintingCellErrorTextProvider : ICellErrorTextProvider {
		#region ICellErrorTextProvider Members
		public string GetCellText(ICell cell, string text) {
			if (cell.Value.IsError)
				return GetCellErrorText(cell);
			return text;
		}
		#endregion
		/// <summary>
		/// The Blank, Dash and NA modes override the text; any other mode falls back to the cell's
		/// own text.
		/// </summary>
		string GetCellErrorText(ICell cell) {
			switch (cell.Worksheet.PrintSetup.ErrorsPrintMode) {
				case ModelErrorsPrintMode.Blank:
					return string.Empty;
				case ModelErrorsPrintMode.Dash:
					return "--";
				case ModelErrorsPrintMode.NA:
					return "#N/A";
			}
			return cell.Text;
		}
	}
	#endregion
}
