using DevExpress.SyvoRia.Localization;
using DevExpress.SyvoRia.Model;
namespace DevExpress.SyvoRia.Commands {
	#region FormatClearCommentsCommand
	/// <summary>
	/// Removes only the comments from each selected range.
	/// </summary>
	public class FormatClearCommentsCommand : ClearSelectedCellsCommand {
		public FormatClearCommentsCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FormatClearComments; } }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_FormatClearComments; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_FormatClearCommentsDescription; } }
		/// <summary>
		/// Runs with no pivot table or bound range check, because the base ExecuteCore never calls
		/// CheckError.
		/// </summary>
		protected internal override void ModifyRange(CellRange range) {
			ActiveSheet.ClearComments(range);
		}
		protected override void UpdateUIStateCore(DevExpress.Utils.Commands.ICommandUIState state) {
			base.UpdateUIStateCore(state);
			ApplyActiveSheetProtection(state);
		}
	}
	#endregion
}
