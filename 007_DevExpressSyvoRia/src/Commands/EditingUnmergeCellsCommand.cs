using DevExpress.Office.History;
using DevExpress.Office.Internal;
using DevExpress.SyvoRia.Layout;
using DevExpress.SyvoRia.Localization;
namespace DevExpress.SyvoRia.Commands {
	#region EditingUnmergeCellsCommand
	public class EditingUnmergeCellsCommand : EditingMergeCellsCommandBase {
		public EditingUnmergeCellsCommand(ISpreadsheetControl control) : base(control) { }
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_EditingUnmergeCells; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_EditingUnmergeCellsDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.EditingUnmergeCells; } }
		public override string ImageName { get { return "EditingUnmergeCells"; } }
		/// <summary>
		/// Overridden to go straight to ModifyCore, so extra steps the base Modify runs around
		/// ModifyCore are not taken when unmerging.
		/// </summary>
		protected internal override void Modify(Model.CellRangeBase range) {
			ModifyCore(range);
		}
		protected override void ModifyCore(Model.CellRangeBase range) {
			// No alignment is forced here, unlike merge-and-center's unmerge branch, which resets
			// alignment to General.
			ActiveSheet.UnMergeCells(range, ErrorHandler);
		}
	}  
	#endregion
}
