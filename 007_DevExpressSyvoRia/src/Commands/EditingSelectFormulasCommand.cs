#region Using Directives
using DevExpress.Office.Utils;
using DevExpress.Utils.Commands;
using DevExpress.SyvoRia.Commands;
using DevExpress.SyvoRia.Forms;
using DevExpress.SyvoRia.Model;
using System;
using DevExpress.SyvoRia.Localization;
using Commands = System.Collections.Generic.IEnumerable<DevExpress.SyvoRia.Commands.SpreadsheetCommand>;
#endregion
namespace DevExpress.SyvoRia.Commands {
	#region EditingSelectFormulasCommand
	public class EditingSelectFormulasCommand : EditingSelectSpecificCellsCommand {
		#region Properties
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.EditingSelectFormulas; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_EditingSelectFormulas; } }
		public override SyvoRiaStringId DescriptionStringId {
			get { return SyvoRiaStringId.MenuCmd_EditingSelectFormulasDescription; }
		}
		#endregion
		public EditingSelectFormulasCommand(ISpreadsheetControl control) : base(control) {
		}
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
			return cell.HasFormula;
		}
	}
	#endregion
}
