/*
 * Builds the header row. It adds an indent cell for the root indent, then a select-all cell or
 * indent cell for selection, then one header cell per visible column. When no columns are visible
 * it adds a placeholder cell instead, and it ends with the horizontal-scroll extra cell.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
	using System.Web.UI.WebControls;
	using DevExpress.Web;
	using DevExpress.Web.ASPxTreeList;
	using DevExpress.Web.Internal;
	using System.Web.UI;

	public class TreeListHeaderRow : TreeListRowBase {
		public TreeListHeaderRow(TreeListRenderHelper helper) : base(helper) {
			ID = "HDR";
		}
		/// <summary>
		/// The setter ignores values, keeping the row in the table header.
		/// </summary>
		public override TableRowSection TableSection { get { return TableRowSection.TableHeader; } set { } }
		protected override void CreateControlHierarchy() {
			bool rootIndentVisible = RenderHelper.IsRootIndentVisible;
			if(rootIndentVisible) Cells.Add(new TreeListHeaderIndentCell(RenderHelper, true));
			if(RenderHelper.IsSelectionEnabled) {
				if(RenderHelper.IsSelectAllCheckVisible)
					Cells.Add(new TreeListHeaderSelectAllCell(RenderHelper));
				else Cells.Add(new TreeListHeaderIndentCell(RenderHelper, !rootIndentVisible));
			}
			int columnsCount = RenderHelper.VisibleColumns.Count;
			for(int columnIndex = 0; columnIndex < columnsCount; columnIndex++) {
				TreeListColumn column = RenderHelper.VisibleColumns[columnIndex];
				Cells.Add(new TreeListHeaderCell(RenderHelper, column, columnIndex < 1));
			}
			// Keeps the row from having no column area when no columns are visible.
			if(columnsCount < 1) Cells.Add(new TreeListHeaderEmptyCell(RenderHelper));
			RenderHelper.AddHorzScrollExtraCell(this, true);
		}
		protected override void PrepareControlHierarchy() {
			if(RenderUtils.Browser.Family.IsNetscape)
				RenderUtils.SetStyleStringAttribute(this, "-moz-user-select", "none");
			if(RenderUtils.Browser.Platform.IsMSTouchUI)
				RenderUtils.AppendDefaultDXClassName(this, "dxtlHDR_MSDraggable");
		}
	}
}
