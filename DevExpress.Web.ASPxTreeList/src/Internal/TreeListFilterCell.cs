/*
 * Renders the two kinds of filter-row cell. TreeListFilterEditorCell builds an auto-filter editor
 * for a data column. When the filter helper asks for a menu icon, it places the editor next to a
 * clickable image in a one-row, full-width table. TreeListFilterCommandCell shows the apply and
 * clear filter buttons of a command column. CreateControlHierarchy stores the controls it builds
 * in properties, and PrepareControlHierarchy later styles them, skipping any that stayed null.
 */
using DevExpress.Web.Internal;
namespace DevExpress.Web.ASPxTreeList.Internal {
	using System.Web.UI.WebControls;

	public class TreeListFilterEditorCell : TreeListDataCellBase {
		public TreeListFilterEditorCell(TreeListRenderHelper renderHelper, TreeListDataColumn column): base(renderHelper, 0) {
			Column = column;
		}
		protected TreeListDataColumn Column { get; private set; }
		protected ASPxTreeList TreeList {
			get { return RenderHelper.TreeList; }
		}
		protected ASPxEditBase Editor { get; private set; }
		protected TableCell EditorCell { get; private set; }
		protected Image MenuImage { get; private set; }
		protected Table EditorTable { get; private set; }
		/// <summary>
		/// Prefix for the menu image ID in accessibility mode; it is followed by the column's
		/// global index, so column 3 gives "AFRB3".
		/// </summary>
		static readonly string accessibleFilterRowButtonID = "AFRB";
		protected override bool BorderLeftVisible { get { return GetBorderLeftVisibleCore(Column); } }
		protected override bool BorderRightVisible { get { return GetBorderRightVisibleCore(Column); } }
		protected override bool BorderTopVisible { get { return false; } }
		protected override bool BorderBottomVisible { get { return RenderHelper.HorzGridLinesVisible; } }
		protected override void CreateControlHierarchy() {
			TreeListFilterCellTemplateContainer container = RenderHelper.CreateFilterCellTemplateContainer(this, Column);
			// A template supplies the cell's content, so no editor or menu image is built and the
			// later preparation steps find them null.
			if(container != null) return;
			// Columns that don't allow auto filtering get a non-breaking space so the cell is not
			// rendered empty.
			if(!Column.ColumnAdapter.AllowAutoFilter) {
				this.Text = "&nbsp;";
				return;
			}
			// Without the menu icon the editor goes straight into this cell; with it, the editor
			// goes into EditorCell beside the cell holding the image.
			WebControl parentControl = this;
			if(TreeList.FilterHelper.IsFilterRowMenuIconVisible(Column)) {
				EditorTable = RenderUtils.CreateTable();
				EditorTable.Width = Unit.Percentage(100);
				TableRow filterRow = RenderUtils.CreateTableRow();
				EditorCell = RenderUtils.CreateTableCell();
				TableCell menuCell = RenderUtils.CreateTableCell();
				Controls.Add(EditorTable);
				EditorTable.Rows.Add(filterRow);
				filterRow.Cells.Add(EditorCell);
				filterRow.Cells.Add(menuCell);
				MenuImage = RenderUtils.CreateImage();
				menuCell.Controls.Add(MenuImage);
				parentControl = EditorCell;
			}
			Editor = TreeList.FilterHelper.CreateAutoFilterEditor(parentControl, Column);
		}
		protected override void PrepareControlHierarchy() {
			if(Column != null) {
				TreeListFilterCellStyle style = RenderHelper.GetTreeListFilterCellStyle(Column);
				style.AssignToControl(this, true);
				if(Editor != null)
					TreeList.FilterHelper.PrepareAutoFilterEditor(Editor, Column);
				// Called even when no editor exists; it returns at once when no layout table was
				// built.
				PrepareEditorCell(style);
			}
			// The first visible column spans the indent count plus its own cell. This replaces any span set when the
			// cell was created.
			if(Column == RenderHelper.FirstVisibleColumn)
				ColumnSpan = RenderHelper.MaxVisibleIndentCount + 1;
			PrepareMenuImage();
			TreeListStyles.AppendDefaultClassName(this);
			if(EditorTable != null && TreeList.IsAccessibilityCompliantRender())
				RenderUtils.SetStringAttribute(EditorTable, "role", "presentation");
			base.PrepareControlHierarchy();
		}
		protected virtual void PrepareEditorCell(TreeListFilterCellStyle style) {
			if(EditorCell == null) return;
			EditorCell.Width = Unit.Percentage(100);
			Unit spacing = style.Spacing;
			// Falls back to 2 pixels when the style sets no spacing; the padding goes on the side
			// facing the menu cell, so right in left-to-right layout and left in right-to-left.
			if(spacing.IsEmpty) spacing = new Unit(2, UnitType.Pixel);
			EditorCell.Style[RenderHelper.IsRightToLeft ? "padding-left" : "padding-right"] = spacing.ToString();
		}
		protected virtual void PrepareMenuImage() {
			if(MenuImage == null) return;
			RenderHelper.GetFilterBarButtonImage().AssignToControl(MenuImage, DesignMode);
			RenderUtils.SetCursor(MenuImage, RenderUtils.GetPointerCursor());
			// The column's global index identifies the column both in the accessible ID and in the
			// client click handler.
			int columnGlobalIndex = Column.ColumnAdapter.GlobalIndex;
			if(TreeList.IsAccessibilityCompliantRender()) {
				string text = string.Format(AccessibilityUtils.GridViewFilterRowButtonFormatString, Column.ToString());
				AccessibilityUtils.SetControlAttributes(MenuImage, AccessibilityUtils.CreateMenuButtonAttributes(text));
				MenuImage.ID = string.Format("{0}{1}", accessibleFilterRowButtonID, columnGlobalIndex);
			}
			RenderUtils.SetStringAttribute(MenuImage, "onclick", RenderHelper.GetFilterRowMenuImageClick(columnGlobalIndex));
		}
	}
	/// <summary>
	/// Filter-row cell for a command column, built with row index -1; it holds only the filter
	/// buttons.
	/// </summary>
	public class TreeListFilterCommandCell : TreeListCommandCellBase {
		public TreeListFilterCommandCell(TreeListRenderHelper renderHelper, TreeListCommandColumn column)
			: base(renderHelper, -1, column) { }
		public override int Level { get { return 1; } }
		protected override void CreateControlHierarchy() {
			CreateFilterButtons();
		}
		protected virtual void CreateFilterButtons() {
			// Apply is requested only when it is visible and multi-column auto filtering is on;
			// Clear only when it is visible and a filter expression is currently set.
			CreateButtonControl(TreeListCommandColumnButtonType.ApplyFilter, Column.ApplyFilterButton.Visible && RenderHelper.AllowMultiColumnAutoFilter);
			CreateButtonControl(TreeListCommandColumnButtonType.ClearFilter, Column.ClearFilterButton.Visible && !string.IsNullOrEmpty(RenderHelper.TreeList.FilterExpression));
		}
		/// <summary>
		/// Empty override, so the base class's width and column-span logic never runs for this
		/// cell.
		/// </summary>
		protected override void PrepareWidthAndColSpan() {}
	}
}
