#region Using Directives
using DevExpress.Office.Utils;
using DevExpress.Utils.Commands;
using DevExpress.SyvoRia.Commands;
using DevExpress.SyvoRia.Forms;
using DevExpress.SyvoRia.Model;
using System;
using System.Collections.Generic;
using DevExpress.SyvoRia.Localization;
using Commands = System.Collections.Generic.IEnumerable<DevExpress.SyvoRia.Commands.SpreadsheetCommand>;
#endregion
namespace DevExpress.SyvoRia.Commands {
	#region EditingSelectConstantsCommand
	public class EditingSelectConstantsCommand : EditingSelectSpecificCellsCommand {
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.EditingSelectConstants; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_EditingSelectConstants; } }
		public override SyvoRiaStringId DescriptionStringId {
			get { return SyvoRiaStringId.MenuCmd_EditingSelectConstantsDescription; }
		}
		#endregion
		public EditingSelectConstantsCommand(ISpreadsheetControl control) : base(control) {
		}
		protected override Predicate<ICellBase> GetPredicate() {
			return new Predicate<ICellBase>(Predicate);
		}
		/// <summary>
		/// Anything that is not a Cell counts when its value is not empty. A Cell needs content and
		/// no formula, so formula cells are left out even when they show a value.
		/// </summary>
		static bool Predicate(ICellBase baseCell) {
			Cell cell = baseCell as Cell;
			if (cell == null)
				return !baseCell.Value.IsEmpty;
			return cell.HasContent && !cell.HasFormula;
		}
	}
	#endregion
}
