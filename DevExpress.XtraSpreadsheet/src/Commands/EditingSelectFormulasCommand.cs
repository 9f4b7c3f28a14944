/*
 * Gives its base class a test that picks out cells holding a formula, and supplies the command id,
 * menu caption and description that name it. The test checks only whether a formula exists and
 * looks at nothing else about the cell.
 */
#region Using Directives
using DevExpress.Office.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Model;
using System;
using DevExpress.XtraSpreadsheet.Localization;
using Commands = System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommand>;
#endregion
namespace DevExpress.XtraSpreadsheet.Commands {
	#region EditingSelectFormulasCommand
	public class EditingSelectFormulasCommand : EditingSelectSpecificCellsCommand {
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.EditingSelectFormulas; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_EditingSelectFormulas; } }
		public override XtraSpreadsheetStringId DescriptionStringId {
			get { return XtraSpreadsheetStringId.MenuCmd_EditingSelectFormulasDescription; }
		}
		#endregion
		public EditingSelectFormulasCommand(ISpreadsheetControl control) : base(control) {
		}
		/// <summary>
		/// Each call wraps the static Predicate below in a new delegate that keeps no state.
		/// </summary>
		protected override Predicate<ICellBase> GetPredicate() {
			return new Predicate<ICellBase>(Predicate);
		}
		/// <summary>
		/// Only a Cell can match. Any other ICellBase is never selected, whatever its value.
		/// </summary>
		static bool Predicate(ICellBase baseCell) {
			Cell cell = baseCell as Cell;
			if (cell == null)
				return false;
			// A formula cell matches whatever its result, even an empty one, which is the reverse
			// of the constants command's test.
			return cell.HasFormula;
		}
	}
	#endregion
}
