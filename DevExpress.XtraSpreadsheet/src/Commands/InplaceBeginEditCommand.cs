/*
 * Opens the in-place editor on the active sheet's active cell, seeding it with Text and Mode, but
 * only after the inner control agrees that editing may begin.
 */
using System.ComponentModel;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Internal;

namespace DevExpress.XtraSpreadsheet.Commands {
	public class InplaceBeginEditCommand : InplaceEditorSimpleCommand {
		public InplaceBeginEditCommand(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		[Description("")]
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.InplaceBeginEdit; } }
		public string Text { get; set; }
		internal CellEditorMode Mode { get; set; }
		#endregion
		protected internal override void ExecuteCore() {
			CheckExecutedAtUIThread();
			// When the inner control refuses to edit the active cell, execution stops and no
			// editor is activated.
			if (!InnerControl.TryEditActiveCellContent())
				return;
			this.InnerControl.ActivateCellInplaceEditor(ActiveSheet.Selection.ActiveCell, Text, Mode);
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			CheckExecutedAtUIThread();
			// Replaces the base rule, so this command is enabled without an editor already being
			// open, unless a drawing is selected.
			state.Enabled = IsContentEditable && ActiveSheet != null && !ActiveSheet.Selection.IsDrawingSelected;
		}
	}
}
