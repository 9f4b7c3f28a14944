/*
 * Commits a plain value to one cell when ShouldCommitCellValue allows it; null or empty text
 * clears the cell to VariantValue.Empty.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Internal
{
	public class SingleCellValueInplaceEditorCommitStrategy : SingleCellInplaceEditorCommitStrategy {
		public SingleCellValueInplaceEditorCommitStrategy(ICellInplaceEditorCommitControllerOwner owner, Worksheet sheet, CellPosition position)
			: base(owner, sheet, position) {
		}
		protected override bool CommitCore(string text) {
			if (!ShouldCommitCellValue(text, Sheet[CellPosition]))
				return true;
			return base.CommitCore(text);
		}
		protected override void AssignCellValue(ICell cell, string text) {
			if (string.IsNullOrEmpty(text))
				cell.Value = VariantValue.Empty;
			else
				cell.SetTextSmart(text);
		}
	}
}
