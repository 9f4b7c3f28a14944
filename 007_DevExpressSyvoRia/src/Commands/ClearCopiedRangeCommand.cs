using System.ComponentModel;

using DevExpress.Utils;
using DevExpress.Utils.Commands;
using DevExpress.SyvoRia.Commands.Internal;
using DevExpress.SyvoRia.Localization;
using DevExpress.SyvoRia.Menu;

namespace DevExpress.SyvoRia.Commands {
	public class ClearCopiedRangeCommand : SpreadsheetMenuItemSimpleCommand {
		public ClearCopiedRangeCommand(ISpreadsheetControl control)
			: base(control) {
		}
		[Description("")]
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.ClearCopiedRange; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_None; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_None; } }
		/// <summary>
		/// The null check covers the case where there is no active sheet.
		/// </summary>
		protected internal override void ExecuteCore() {
			DocumentModel.ClearCopiedRange();
			if (ActiveSheet != null)
				ActiveSheet.DeselectAllShapes();
		}
		/// <summary>
		/// The copy restriction is applied after the defaults, so the defaults cannot overwrite it.
		/// </summary>
		protected override void UpdateUIStateCore(ICommandUIState state) {
			state.Enabled = true;
			state.Visible = state.Enabled;
			state.Checked = false;
			ApplyCommandsRestriction(state, Options.InnerBehavior.Copy);
		}
	}
}
