#region Using Directives
using DevExpress.Office.Utils;
using DevExpress.SyvoRia.Forms;
using DevExpress.SyvoRia.Model;
using System.Collections.Generic;
using DevExpress.Utils.Commands;
using DevExpress.SyvoRia.Localization;
using Commands = System.Collections.Generic.IEnumerable<DevExpress.SyvoRia.Commands.SpreadsheetCommand>;
#endregion
namespace DevExpress.SyvoRia.Commands {
	#region EditingSelectDataValidationCommand
	public class EditingSelectDataValidationCommand : EditingSelectSpecificRangesCommand {
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.EditingSelectDataValidation; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_EditingSelectDataValidation; } }
		public override SyvoRiaStringId DescriptionStringId {
			get { return SyvoRiaStringId.MenuCmd_EditingSelectDataValidationDescription; }
		}
		#endregion
		public EditingSelectDataValidationCommand(ISpreadsheetControl control) : base(control) {
		}
		/// <summary>
		/// Returns one range for each data validation on the active sheet. Overlaps are not merged.
		/// With no validations the list is empty, and the base class warns instead of selecting.
		/// </summary>
		protected override IList<CellRangeBase> GetRanges() {
			List<CellRangeBase> result = new List<CellRangeBase>();
			foreach (DataValidation value in ActiveSheet.DataValidations)
				result.Add(value.CellRange.Clone());
			return result;
		}
	}
	#endregion
}
