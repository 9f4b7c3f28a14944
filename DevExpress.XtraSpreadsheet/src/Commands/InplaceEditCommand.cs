/*
 * Defines three commands that end in-place editing. They differ only in their command Id and the
 * two flags passed to the base commit. One commits plainly, one fills the whole selection, and one
 * enters an array formula across the selection.
 */
using System.ComponentModel;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Internal;

namespace DevExpress.XtraSpreadsheet.Commands {
	public class InplaceEndEditCommand : InplaceEndEditCommandBase {
		public InplaceEndEditCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		[Description("")]
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InplaceEndEdit; } }
		/// <summary>
		/// Both flags false gives the plain commit that the other two commands extend.
		/// </summary>
		protected override bool FillSelection { get { return false; } }
		protected override bool EnterArrayFormula { get { return false; } }
		#endregion
	}
	public class InplaceEndEditEnterToMultipleCellsCommand : InplaceEndEditCommandBase {
		public InplaceEndEditEnterToMultipleCellsCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		[Description("")]
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InplaceEndEditEnterToMultipleCells; } }
		/// <summary>
		/// Differs from the plain end-edit command only in this flag, which asks the commit to fill
		/// the selection.
		/// </summary>
		protected override bool FillSelection { get { return true; } }
		protected override bool EnterArrayFormula { get { return false; } }
		#endregion
	}
	public class InplaceEndEditEnterArrayFormulaCommand : InplaceEndEditCommandBase {
		public InplaceEndEditEnterArrayFormulaCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		[Description("")]
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InplaceEndEditEnterArrayFormula; } }
		/// <summary>
		/// This is the only command of the three that passes true for both flags, pairing array
		/// entry with filling the selection.
		/// </summary>
		protected override bool FillSelection { get { return true; } }
		protected override bool EnterArrayFormula { get { return true; } }
		#endregion
	}
}
