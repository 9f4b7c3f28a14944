/*
 * Merges the selection one row at a time, so a multi-row block becomes one merged area per row
 * instead of one block. The check for values that merging would overwrite is also applied row by
 * row. This matches the ByRows merge mode that ModifyCore passes to the sheet.
 */
#region Using Directives

using DevExpress.Office.History;
using DevExpress.Office.Internal;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Layout;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Office.Drawing;
using DevExpress.Office;
using DevExpress.Utils;
#endregion

namespace DevExpress.XtraSpreadsheet.Commands {
	#region EditingMergeCellsAcrossCommand
	public class EditingMergeCellsAcrossCommand : EditingMergeCellsCommandBase {
		public EditingMergeCellsAcrossCommand(ISpreadsheetControl control) : base(control) { }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_EditingMergeCellsAcross; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_EditingMergeCellsAcrossDescription; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.EditingMergeCellsAcross; } }
		public override string ImageName { get { return "EditingMergeCellsAcross"; } }
		/// <summary>
		/// Runs the base check on each single-row slice and returns true at the first row that
		/// would lose values. For example, a 3-row range is tested as rows 0, 1 and 2. A range of
		/// zero height returns false.
		/// </summary>
		protected override bool WillOverrideCellValues(CellRange range) {
			for (int i = 0; i < range.Height; i++) {
				if (base.WillOverrideCellValues(range.GetSubRowRange(i, i)))
					return true;
			}
			return false;
		}
		protected override void ModifyCore(CellRangeBase range) {
			ActiveSheet.MergeCells(range, true, MergeCellsMode.ByRows, ErrorHandler);
		}
	}  
	#endregion
}
