/*
 * Indent cell drawing tree lines for a row, styled from the row, its indent type and whether it is
 * a leaf.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
	public class TreeListTreeLineCell : TreeListIndentCellBase {
		TreeListRowIndentType indent;
		public TreeListTreeLineCell(TreeListRenderHelper helper, int rowIndex, TreeListRowIndentType indent) : base(helper, rowIndex) {
			this.indent = indent;
		}
		protected TreeListRowIndentType Indent { get { return this.indent; } }
		protected virtual bool IsLeaf { get { return false; } }
		protected override void PrepareControlHierarchy() {
			RenderHelper.GetTreeLineCellStyle(RowInfo, Indent, IsLeaf).AssignToControl(this, true);
			// A cell with no child controls gets a non-breaking space so it is not rendered empty.
			if(Controls.Count == 0) Text = "&nbsp;";
			AppendSystemIndentClassName();
		}
	}
}
