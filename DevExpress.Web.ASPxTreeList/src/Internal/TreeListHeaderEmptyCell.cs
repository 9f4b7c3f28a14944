/*
 * Placeholder header cell holding a non-breaking space, which the header row adds when there are
 * no visible columns; it spans the header's first column span.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
	public class TreeListHeaderEmptyCell : TreeListHeaderCellBase {
		public TreeListHeaderEmptyCell(TreeListRenderHelper helper) : base(helper) {
			ID = "DX-DnD-EH";
		}
		protected override bool BorderRightVisible {
			get { return !RenderHelper.SuppressOuterGridLines; }
		}
		protected override bool BorderLeftVisible {
			// The left border also stays when indent or selection cells sit to its left.
			get { return !RenderHelper.SuppressOuterGridLines || RenderHelper.IsSelectionEnabled || RenderHelper.IsRootIndentVisible; }
		}
		protected override void CreateControlHierarchy() {
			this.ColumnSpan = TreeListRenderHelper.FilterTableSpanValue(RenderHelper.HeaderFirstColumnSpan);
			this.Controls.Add(TreeListRenderHelper.CreateNbsp());
		}
	}
}
