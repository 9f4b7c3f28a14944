/*
 * Commits the open in-place editor with two flags chosen by each subclass and records whether that
 * commit succeeded.
 */
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Internal;

namespace DevExpress.XtraSpreadsheet.Commands {
	public abstract class InplaceEndEditCommandBase : InplaceEditorSimpleCommand {
		protected InplaceEndEditCommandBase(ISpreadsheetControl control)
			: base(control) {
		}
		#region Properties
		protected abstract bool FillSelection { get; }
		protected abstract bool EnterArrayFormula { get; }
		/// <summary>
		/// Each execution overwrites this with CommitBase's result, so read it after ExecuteCore to
		/// learn whether the commit succeeded.
		/// </summary>
		public bool CommitSuccessfull { get; protected set; }
		#endregion
		protected internal override void ExecuteCore() {
			CheckExecutedAtUIThread();
			this.CommitSuccessfull = InplaceEditor.CommitBase(FillSelection, EnterArrayFormula);
		}
	}
}
