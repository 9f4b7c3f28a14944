/*
 * Selects the cells on the active sheet that hold constants rather than formulas. GetPredicate
 * hands the base EditingSelectSpecificCellsCommand a static test that decides, cell by cell, what
 * goes into the selection.
 */
#region Using Directives
using DevExpress.Office.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Model;
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Localization;
using Commands = System.Collections.Generic.IEnumerable<DevExpress.XtraSpreadsheet.Commands.SpreadsheetCommand>;
#endregion
namespace DevExpress.XtraSpreadsheet.Commands {
	#region EditingSelectConstantsCommand
	public class EditingSelectConstantsCommand : EditingSelectSpecificCellsCommand {
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.EditingSelectConstants; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_EditingSelectConstants; } }
		public override XtraSpreadsheetStringId DescriptionStringId {
			get { return XtraSpreadsheetStringId.MenuCmd_EditingSelectConstantsDescription; }
		}
		#endregion
		public EditingSelectConstantsCommand(ISpreadsheetControl control) : base(control) {
		}
		protected override Predicate<ICellBase> GetPredicate() {
			return new Predicate<ICellBase>(Predicate);
		}
		/// <summary>
		/// The test splits on whether the concrete cell type is Cell, because richer content flags
		/// exist only on that type.
		/// </summary>
		static bool Predicate(ICellBase baseCell) {
			Cell cell = baseCell as Cell;
			// For any other ICellBase implementation, only the value can be checked, so every
			// non-empty value counts as a constant.
			if (cell == null)
				return !baseCell.Value.IsEmpty;
			// For example, a cell holding 5 passes, while a cell holding =A1+1 fails because
			// HasFormula is true even though HasContent is also true.
			return cell.HasContent && !cell.HasFormula;
		}
	}
	#endregion
}
