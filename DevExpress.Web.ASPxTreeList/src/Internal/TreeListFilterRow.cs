/*
 * Builds the tree list's filter row. It first adds blank cells for the root indent and the
 * selection column when they are shown. Next it adds either one cell holding the filter-row
 * template, spanning the column area, or one filter cell per visible column, with each cell chosen
 * by column type. Last it adds the horizontal-scroll extra cell. The row always reports itself as
 * a body row, and its style is applied after the base preparation.
 */
namespace DevExpress.Web.ASPxTreeList.Internal {
	using DevExpress.Web.Internal;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	public class TreeListFilterRow : TreeListRowBase {
		public TreeListFilterRow(TreeListRenderHelper helper, TreeListDataTableRenderPart part)
			: base(helper) {
			RenderPart = part;
			ID = "DXFR";
		}
		public ASPxTreeList TreeList {
			get { return RenderHelper.TreeList; }
		}
		public TreeListDataTableRenderPart RenderPart{
			get;
			private set;
		}
		public override TableRowSection TableSection{
			get { return TableRowSection.TableBody; }
			// Assignments are ignored, so the row always stays in the table body.
			set { }
		}
		protected int TemplateCellColSpan { 
			get {
				int visibleColumnsCount = RenderHelper.VisibleColumns.Count;
				// Example: a first-column span of 2 with 3 visible columns gives 2 + 3 - 1 = 4
				// before adjustment; with no visible columns the span stays 2.
				int templateSpan = RenderHelper.HeaderFirstColumnSpan + visibleColumnsCount;
				if(visibleColumnsCount > 0)
					templateSpan--;
				return TreeListRenderHelper.FilterTableSpanValue(templateSpan);
			} 
		}
		protected override void CreateControlHierarchy() {
			bool rootIndentVisible = RenderHelper.IsRootIndentVisible;
			if(rootIndentVisible)
				Cells.Add(new InternalTableCell());
			if(RenderHelper.IsSelectionEnabled) Cells.Add(new InternalTableCell());
			if(!AddTemplate()) {
				int columnsCount = RenderHelper.VisibleColumns.Count;
				for(int columnIndex = 0; columnIndex < columnsCount; columnIndex++)
					Cells.Add(CreateFilterCell(RenderHelper.VisibleColumns[columnIndex], columnIndex == 0));
			}
			RenderHelper.AddHorzScrollExtraCell(this, false);
		}
		/// <summary>
		/// Returns false when no FilterRow template is set; otherwise it adds one cell holding the
		/// template container, sets the cell's span and returns true.
		/// </summary>
		protected bool AddTemplate() {
			if(TreeList.Templates.FilterRow == null)
				return false;
			InternalTableCell cell = new InternalTableCell();
			Cells.Add(cell);
			RenderHelper.CreateFilterRowTemplateContainer(cell);
			cell.ColumnSpan = TemplateCellColSpan;
			return true;
		}
		protected virtual TableCell CreateFilterCell(TreeListColumn column, bool isFirst) {
			TableCell filterCell = null;
			var commandColumn = column as TreeListCommandColumn;
			var dataColumn = column as TreeListDataColumn;
			if(dataColumn != null) filterCell = new TreeListFilterEditorCell(RenderHelper, dataColumn);
			if(commandColumn != null) filterCell = new TreeListFilterCommandCell(RenderHelper, commandColumn);
			// Only the first column's cell gets the widened span, so it also covers the area under
			// the header's first column span.
			if(isFirst) filterCell.ColumnSpan = TreeListRenderHelper.FilterTableSpanValue(RenderHelper.HeaderFirstColumnSpan);
			return filterCell;
		}
		protected override void PrepareControlHierarchy() {
			base.PrepareControlHierarchy();
			RenderHelper.GetTreeListFilterRowStyle().AssignToControl(this, true);
		}
	}
}
