/*
 * Selects every data-validation area on the active sheet. GetRanges collects a clone of each
 * DataValidation's CellRange and returns the list to EditingSelectSpecificRangesCommand, which
 * makes those ranges the selection or warns when there are none.
 */
#region Using Directives
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Model;
using System.Collections.Generic;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using Commands = System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommand>;
#endregion
namespace DevExpress.XtraSpreadsheet.Commands {
	#region EditingSelectDataValidationCommand
	public class EditingSelectDataValidationCommand : EditingSelectSpecificRangesCommand {
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.EditingSelectDataValidation; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_EditingSelectDataValidation; } }
		public override XtraSpreadsheetStringId DescriptionStringId {
			get { return XtraSpreadsheetStringId.MenuCmd_EditingSelectDataValidationDescription; }
		}
		#endregion
		public EditingSelectDataValidationCommand(ISpreadsheetControl control) : base(control) {
		}
		protected override IList<CellRangeBase> GetRanges() {
			List<CellRangeBase> result = new List<CellRangeBase>();
			// Each validation adds one range in collection order, with no deduplication. The clone
			// is added, not the validation's own range object, so the rule's range is not placed
			// in the selection.
			foreach (DataValidation value in ActiveSheet.DataValidations)
				result.Add(value.CellRange.Clone());
			return result;
		}
	}
	#endregion
}
