// Stand-in for DevExpress.Web (outside code that can't be had): the rest of ASPxTreeList — the render helper,
// which lays the tree out as an HTML table (selection cell, tree-line indent cells, data cells) using DevExpress.Web.ASPxTreeList's
// row and cell classes, plus the data rows and cells DevExpress.Web.ASPxTreeList's classes derive from. Compiled into 002.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils;
using DevExpress.Web.Internal;

namespace DevExpress.Web.ASPxTreeList.Internal {
	public class TreeListRenderHelper {
		public const string RootNodeClientKey = "DXROOT";
		readonly ASPxTreeList treeList;
		public TreeListRenderHelper(ASPxTreeList treeList) { this.treeList = treeList; }
		public ASPxTreeList TreeList { get { return treeList; } }
		public TreeListDataHelper TreeDataHelper { get { return treeList.TreeDataHelper; } }
		public List<TreeListRowInfo> Rows { get { return TreeDataHelper.Rows; } }
		public TreeListRowInfo GetRowByIndex(int index) { var rows = Rows; return index >= 0 && index < rows.Count ? rows[index] : null; }
		public TreeListRowInfo RootRowInfo { get { return new TreeListRowInfo(null, new List<TreeListRowIndentType>(), TreeDataHelper.GetNodeCheckState(null)); } }
		public List<TreeListColumn> VisibleColumns { get { return treeList.Columns.GetVisible<TreeListColumn>(); } }
		public IEnumerable<TreeListDataColumn> AllDataColumns { get { return treeList.DataColumns; } }
		public IEnumerable<TreeListDataColumn> EditColumns { get { return treeList.DataColumns.Where(c => !c.ReadOnly); } }
		public TreeListColumn FirstVisibleColumn { get { return VisibleColumns.FirstOrDefault(); } }
		public TreeListColumn LastVisibleColumn { get { return VisibleColumns.LastOrDefault(); } }
		public int MaxVisibleIndentCount { get { return Math.Max(1, TreeDataHelper.MaxVisibleLevel); } }
		public int HeaderFirstColumnSpan { get { return MaxVisibleIndentCount + 1; } }
		public int GetFirstDataColumnSpan(int indentCount) { return MaxVisibleIndentCount - indentCount + 1; }
		public int GetLevelFromIndentCount(int indentCount) { return indentCount; }
		public TreeListRowIndentType FilterAuxRowIndent(TreeListRowIndentType indent) { return indent == TreeListRowIndentType.Last || indent == TreeListRowIndentType.Root ? TreeListRowIndentType.None : TreeListRowIndentType.Middle; }
		public static int FilterTableSpanValue(int value) { return Math.Max(1, value); }
		public static Control CreateNbsp() { return new LiteralControl("&nbsp;"); }
		public bool IsRightToLeft { get { return treeList.IsRightToLeftInternal; } }
		public bool IsEnabled { get { return treeList.Enabled; } }
		public bool IsRootIndentVisible { get { return false; } }
		public bool IsSelectionEnabled { get { return treeList.SettingsSelection.Enabled; } }
		public bool IsSelectAllCheckVisible { get { return IsSelectionEnabled && treeList.SettingsSelection.AllowSelectAll; } }
		public bool IsRowSelectable(TreeListRowInfo row) { return IsSelectionEnabled && row != null && row.Node != null && row.Node.AllowSelect; }
		public bool IsHeaderRowVisible { get { return treeList.Settings.ShowColumnHeaders; } }
		public bool IsFocusedNodeEnabled { get { return treeList.SettingsBehavior.AllowFocusedNode; } }
		public bool IsPreviewSearchEnabled { get { return false; } }
		public bool IsColumnSortable(TreeListDataColumn column) { return column != null && DefaultBooleanUtils.ToBoolean(column.AllowSort, treeList.SettingsBehavior.AllowSort) && !string.IsNullOrEmpty(column.FieldName); }
		public bool AllowMultiColumnAutoFilter { get { return false; } }
		public bool AllowBatchEditing { get { return treeList.SettingsEditing.Mode == TreeListEditMode.Batch; } }
		public bool RenderPopupEditForm { get { return treeList.SettingsEditing.IsPopupEditForm && treeList.IsEditing; } }
		public bool NeedRenderCustomizationWindow { get { return false; } }
		public bool InplaceAllowEditorSizeRecalc { get { return false; } }
		public GridLines GridLines { get { return treeList.Settings.GridLines; } }
		public bool HorzGridLinesVisible { get { return GridLines == GridLines.Both || GridLines == GridLines.Horizontal; } }
		public bool VerticalGridLinesVisible { get { return GridLines == GridLines.Both || GridLines == GridLines.Vertical; } }
		public bool SuppressOuterGridLines { get { return treeList.Settings.SuppressOuterGridLines; } }
		public void AddHorzScrollExtraCell(TableRow row) { }
		public void AddHorzScrollExtraCell(TableRow row, bool isHeader) { }
		public void AppendGridCssClassName(WebControl control) { RenderUtils.AppendDefaultDXClassName(control, "dxtlControl"); }
		public T MergeStyle<T>(AppearanceStyleBase style1, AppearanceStyleBase style2) where T : AppearanceStyleBase, new() { var s = new T(); s.CopyFrom(style1); s.MergeWith(style2); return s; }

		public AppearanceStyleBase GetTreeLineCellStyle(TreeListRowInfo row, TreeListRowIndentType indent, bool isLeaf) { return GetTreeLineCellStyle(indent, isLeaf); }
		public AppearanceStyleBase GetTreeLineCellStyle(TreeListRowIndentType indent, bool isLeaf) {
			var s = new AppearanceStyle { CssClass = "dxtl__" + indent + (isLeaf ? " dxtl__Leaf" : "") };
			s.Width = Unit.Pixel(16);
			return s;
		}
		public TreeListHeaderStyle GetHeaderStyle(TreeListColumn column) { var s = new TreeListHeaderStyle(); s.CopyFrom(treeList.Styles.Header); if(column != null) s.MergeWith(column.HeaderStyle); return s; }
		public AppearanceStyleBase GetCellStyle(TreeListColumn column) { var s = new TreeListCellStyle(); s.CopyFrom(treeList.Styles.Cell); if(column != null) s.MergeWith(column.CellStyle); return s; }
		public TreeListFilterCellStyle GetTreeListFilterCellStyle(TreeListDataColumn column) { var s = new TreeListFilterCellStyle(); s.CopyFrom(treeList.Styles.FilterCell); s.MergeWith(column.FilterCellStyle); return s; }
		public AppearanceStyleBase GetTreeListFilterRowStyle() { return treeList.Styles.FilterRow; }
		public AppearanceStyleBase GetICBStyle() { return new AppearanceStyle(); }
		public AppearanceStyleBase GetFocusedCellStyle() { return treeList.Styles.FocusedNode; }
		public AppearanceStyleBase GetBatchEditCellStyle() { return new AppearanceStyle(); }
		public AppearanceStyleBase GetBatchEditModifiedCellStyle() { return new AppearanceStyle(); }
		public AppearanceStyleBase GetBatchEditMergedModifiedCellStyle() { return new AppearanceStyle(); }
		public AppearanceStyleBase GetBatchEditDeletedItemStyle() { return new AppearanceStyle(); }
		public ImageProperties GetBatchEditErrorCellImage() { return new ImageProperties(); }
		public InternalCheckBoxImageProperties GetCheckBoxImage(CheckState state) { return treeList.Images.CheckBox; }
		public ImageProperties GetFilterBarButtonImage() { return treeList.Images.FilterRowButton; }
		public ImagePropertiesBase GetImage(string imageName) { return new ImageProperties(); }
		public bool HasNodeImage(TreeListRowInfo row) { return !treeList.Images.NodeImage.IsEmpty; }
		public ImageProperties GetNodeImage(TreeListRowInfo row) { return treeList.Images.NodeImage; }
		public string GetEditorId(TreeListDataColumn column) { return "DXEditor" + treeList.Columns.IndexOf(column); }
		public string GetFilterOnChangedFunction() { return ""; }
		public string GetFilterOnKeyPressFunction() { return ""; }
		public string GetFilterOnSpecKeyPressFunction() { return ""; }
		public string GetFilterOnUserInputFunction() { return ""; }
		public string GetFilterRowMenuImageClick(int columnIndex) { return ""; }
		public string GetCommandToolbarMenuItemClick() { return ""; }
		public string GetFilterItemDisplayText(TreeListDataColumn column, object value, bool encode) { var t = column.PropertiesEdit.GetDisplayText(value); return encode ? HttpUtility.HtmlEncode(t) : t; }
		public EditPropertiesBase CreatePropertiesByDataType(Type type) { return EditRegistrationInfo.CreatePropertiesByDataType(type); }
		public TreeListFilterCellTemplateContainer CreateFilterCellTemplateContainer(WebControl cell, TreeListDataColumn column) {
			if(column.FilterCellTemplate == null) return null;
			var c = new TreeListFilterCellTemplateContainer(treeList, column);
			column.FilterCellTemplate.InstantiateIn(c);
			cell.Controls.Add(c);
			return c;
		}
		public void CreateFilterRowTemplateContainer(WebControl cell) {
			var c = new TreeListTemplateContainerBase(treeList, null);
			treeList.Templates.FilterRow.InstantiateIn(c);
			cell.Controls.Add(c);
		}
		/// <summary>The expand/collapse link of a node: posts the EXPAND or COLLAPSE command back to the tree list.</summary>
		public void AssignToggleExpansionHandlerToLink(HyperLink link, TreeListRowInfo row) {
			// This stub builds a full postback link that sends an EXPAND or COLLAPSE argument, and
			// shows the button as a plain + or − text link. DevExpress ASPxTreeList instead draws
			// the expand button from its images and, with its default settings, expands or
			// collapses nodes through a callback.
			string arg = (row.Expanded ? "COLLAPSE|" : "EXPAND|") + TreeListUtils.EscapeNodeKey(row.NodeKey);
			link.NavigateUrl = treeList.Page != null ? "javascript:" + treeList.Page.ClientScript.GetPostBackEventReference(treeList, arg) : "#";
		}
		public string GetPartialRenderResult(string nodeKey) { return ""; }

		public string GetDisplayText(TreeListNode node, TreeListDataColumn column) {
			object v = node == null ? null : node.GetValue(column.FieldName);
			if(v == DBNull.Value) v = null;
			string text = column.PropertiesEdit.GetDisplayText(v);
			if(!string.IsNullOrEmpty(column.DisplayFormat) && v != null && string.IsNullOrEmpty(column.PropertiesEdit.DisplayFormatString))
				text = string.Format(column.DisplayFormat.Contains("{") ? column.DisplayFormat : "{0:" + column.DisplayFormat + "}", v);
			return node == null ? text : treeList.RaiseCustomColumnDisplayText(column, node, v, text);
		}
		/// <summary>The table: a header row (DevExpress.Web.ASPxTreeList's TreeListHeaderRow) and a data row per visible node.</summary>
		public Table CreateTable() {
			var table = new TreeListTableBase(this) { CellSpacing = 0, CssClass = "dxtlTable" };
			table.ApplyStyle(treeList.Styles.Table);
			if(IsHeaderRowVisible) table.Rows.Add(new TreeListHeaderRow(this));
			if(treeList.Settings.ShowFilterRow) table.Rows.Add(new TreeListFilterRow(this, TreeListDataTableRenderPart.Content));
			for(int i = 0; i < Rows.Count; i++) table.Rows.Add(new TreeListDataRow(this, i));
			if(Rows.Count == 0) {
				var r = new TableRow();
				r.Cells.Add(new TableCell { ColumnSpan = HeaderFirstColumnSpan + Math.Max(0, VisibleColumns.Count - 1), Text = "No data to display", CssClass = "dxtlEmptyDataRow" });
				table.Rows.Add(r);
			}
			return table;
		}
		public void RenderSelectionState(HtmlTextWriter writer) {
			if(!IsSelectionEnabled) return;
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, treeList.SelectionInputName + "$present");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, string.Join("\u001f", Rows.Select(r => r.NodeKey)));
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
		}
		public void RenderPager(HtmlTextWriter writer) {
			// This stub writes a plain div holding numbered page links, each of which posts
			// "PAGER|PN" plus the page index. DevExpress ASPxTreeList renders its own pager
			// control, which has navigation buttons as well as page numbers.
			if(treeList.SettingsPager.Mode != TreeListPagerMode.ShowPager || TreeDataHelper.PageCount <= 1 || treeList.Page == null) return;
			writer.Write("<div class=\"dxtlPager\">");
			for(int p = 0; p < TreeDataHelper.PageCount; p++) {
				if(p == TreeDataHelper.PageIndex) writer.Write("<b>" + (p + 1) + "</b> ");
				else writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode("javascript:" + treeList.Page.ClientScript.GetPostBackEventReference(treeList, "PAGER|PN" + p)) + "\">" + (p + 1) + "</a> ");
			}
			writer.Write("</div>");
		}
	}

	public abstract class TreeListDataRowBase : TreeListRowBase {
		protected TreeListDataRowBase(TreeListRenderHelper helper, int rowIndex) : base(helper) { RowIndex = rowIndex; }
		public int RowIndex { get; private set; }
		public TreeListRowInfo RowInfo { get { return RenderHelper.GetRowByIndex(RowIndex); } }
		public virtual TreeListRowKind Kind { get { return TreeListRowKind.Data; } }
		public int Level { get { return RowInfo == null ? 0 : RowInfo.Indents.Count; } }
		/// <summary>The selection cell, then a tree-line cell per ancestor level and the node's own cell (button or leaf).</summary>
		protected void CreateDataRowIndentCells() {
			if(RenderHelper.IsSelectionEnabled) Cells.Add(new TreeListSelectionCell(RenderHelper, RowIndex));
			var indents = RowInfo.Indents;
			for(int i = 0; i < indents.Count; i++) {
				bool own = i == indents.Count - 1;
				if(!own) Cells.Add(new TreeListTreeLineCell(RenderHelper, RowIndex, indents[i]));
				else if(RowInfo.HasChildren) Cells.Add(new TreeListExpandButtonCell(RenderHelper, RowIndex, indents[i]));
				else Cells.Add(new TreeListLeafCell(RenderHelper, RowIndex, indents[i]));
			}
		}
	}
	/// <summary>A node's row: indent cells and one cell per visible column; raises HtmlRowPrepared.</summary>
	public class TreeListDataRow : TreeListDataRowBase {
		public TreeListDataRow(TreeListRenderHelper helper, int rowIndex) : base(helper, rowIndex) { }
		protected override void CreateControlHierarchy() {
			CreateDataRowIndentCells();
			var columns = RenderHelper.VisibleColumns;
			for(int i = 0; i < columns.Count; i++) {
				var dc = columns[i] as TreeListDataColumn;
				if(dc != null) Cells.Add(new TreeListDataCell(RenderHelper, RowIndex, dc, i == 0));
				else Cells.Add(new TreeListDataCommandCell(RenderHelper, RowIndex, (TreeListCommandColumn)columns[i], i == 0));
			}
			if(columns.Count == 0) Cells.Add(new TableCell { Text = "&nbsp;" });
		}
		protected override void PrepareControlHierarchy() {
			var node = RowInfo.Node;
			CssClass = "dxtlNode";
			MergeStyle(RowIndex % 2 == 1 && !RenderHelper.TreeList.Styles.AlternatingNode.IsEmpty ? RenderHelper.TreeList.Styles.AlternatingNode : RenderHelper.TreeList.Styles.Node);
			if(node.Selected) MergeStyle(RenderHelper.TreeList.Styles.SelectedNode);
			if(node.Key == RenderHelper.TreeDataHelper.FocusedNodeKey) MergeStyle(RenderHelper.TreeList.Styles.FocusedNode);
			Attributes["data-key"] = node.Key;
			RaisePrepared();
			RenderHelper.TreeList.RaiseHtmlRowPrepared(new TreeListHtmlRowEventArgs(this));
		}
	}
	public class TreeListErrorRow : TreeListDataRowBase {
		public TreeListErrorRow(TreeListRenderHelper helper, int rowIndex) : base(helper, rowIndex) { }
		public override TreeListRowKind Kind { get { return TreeListRowKind.Error; } }
	}
	/// <summary>A data cell: the column's template container or the display text; raises HtmlDataCellPrepared.</summary>
	public class TreeListDataCell : TreeListDataCellBase {
		readonly bool isFirst;
		public TreeListDataCell(TreeListRenderHelper helper, int rowIndex, TreeListDataColumn column, bool isFirst) : base(helper, rowIndex) { Column = column; this.isFirst = isFirst; }
		public TreeListDataColumn Column { get; private set; }
		protected override bool BorderLeftVisible { get { return GetBorderLeftVisibleCore(Column); } }
		protected override bool BorderRightVisible { get { return GetBorderRightVisibleCore(Column); } }
		protected override bool BorderTopVisible { get { return GetBorderTopVisibleCore(); } }
		protected override bool BorderBottomVisible { get { return GetBorderBottomVisibleCore(false); } }
		protected override void CreateControlHierarchy() {
			var container = RenderHelper.TreeList.GetCellContainer(RowInfo.NodeKey, Column);
			if(container != null) Controls.Add(new RenderedControl(container));
			else {
				string text = RenderHelper.GetDisplayText(RowInfo.Node, Column);
				Text = string.IsNullOrEmpty(text) ? "&nbsp;" : Column.PropertiesEdit.EncodeHtml ? HttpUtility.HtmlEncode(text) : text;
			}
		}
		protected override void PrepareControlHierarchy() {
			RenderHelper.GetCellStyle(Column).AssignToControl(this, true);
			if(isFirst) SetFirstDataCellColSpan();
			AppendBorderClassName();
			RenderHelper.TreeList.RaiseHtmlDataCellPrepared(new TreeListHtmlDataCellEventArgs(this, Column, RowInfo));
		}
	}
	/// <summary>Renders a control kept in the tree list's Controls inside a cell built at render time.</summary>
	public class RenderedControl : Control {
		readonly Control inner;
		public RenderedControl(Control inner) { this.inner = inner; }
		protected override void Render(HtmlTextWriter writer) { inner.RenderControl(writer); }
	}
	/// <summary>The node's own indent cell when it has children: a +/- link that expands or collapses it.</summary>
	public class TreeListExpandButtonCell : TreeListIndentCellBase {
		readonly TreeListRowIndentType indent;
		public TreeListExpandButtonCell(TreeListRenderHelper helper, int rowIndex, TreeListRowIndentType indent) : base(helper, rowIndex) { this.indent = indent; }
		protected override void CreateControlHierarchy() {
			var link = RenderUtils.CreateHyperLink();
			link.Text = RowInfo.Expanded ? "&minus;" : "+";
			link.CssClass = RowInfo.Expanded ? "dxtl__Collapse" : "dxtl__Expand";
			if(RenderHelper.IsEnabled) RenderHelper.AssignToggleExpansionHandlerToLink(link, RowInfo);
			var image = RowInfo.Expanded ? RenderHelper.TreeList.Images.ExpandedButton : RenderHelper.TreeList.Images.CollapsedButton;
			if(!image.Width.IsEmpty && image.Width.Value == 0) link.Text = "";
			Controls.Add(link);
		}
		protected override void PrepareControlHierarchy() {
			RenderHelper.GetTreeLineCellStyle(RowInfo, indent, false).AssignToControl(this, true);
			AppendSystemIndentClassName();
		}
	}
	public class TreeListSelectionCell : TreeListIndentCellBase {
		public TreeListSelectionCell(TreeListRenderHelper helper, int rowIndex) : base(helper, rowIndex) { }
		protected override void CreateControlHierarchy() {
			if(!RenderHelper.IsRowSelectable(RowInfo)) return;
			Controls.Add(new LiteralControl("<input type=\"checkbox\" name=\"" + HttpUtility.HtmlAttributeEncode(RenderHelper.TreeList.SelectionInputName) + "\" value=\""
				+ HttpUtility.HtmlAttributeEncode(RowInfo.NodeKey) + "\"" + (RowInfo.Node.Selected ? " checked=\"checked\"" : "") + "/>"));
		}
	}
	/// <summary>A command column's cell (plain: the column's visible buttons as links).</summary>
	public abstract class TreeListCommandCellBase : TreeListDataCellBase {
		protected TreeListCommandCellBase(TreeListRenderHelper helper, int rowIndex, TreeListCommandColumn column) : base(helper, rowIndex) { Column = column; }
		public TreeListCommandColumn Column { get; private set; }
		public override int Level { get { return RowInfo == null ? 0 : base.Level; } }
		protected override bool BorderLeftVisible { get { return false; } }
		protected override bool BorderRightVisible { get { return false; } }
		protected override bool BorderTopVisible { get { return false; } }
		protected override bool BorderBottomVisible { get { return false; } }
		protected void CreateButtonControl(TreeListCommandColumnButtonType type, bool visible) {
			if(!visible) return;
			var button = TreeListButtonInfo.Create(RenderHelper, Column, type, -1).CreateControl();
			Controls.Add(button);
		}
		protected virtual void PrepareWidthAndColSpan() { }
		protected override void PrepareControlHierarchy() { PrepareWidthAndColSpan(); }
	}
	public class TreeListDataCommandCell : TreeListCommandCellBase {
		readonly bool isFirst;
		public TreeListDataCommandCell(TreeListRenderHelper helper, int rowIndex, TreeListCommandColumn column, bool isFirst) : base(helper, rowIndex, column) { this.isFirst = isFirst; }
		protected override void CreateControlHierarchy() {
			bool editing = RowInfo.NodeKey == RenderHelper.TreeDataHelper.EditingKey;
			CreateButtonControl(TreeListCommandColumnButtonType.Edit, Column.EditButton.Visible && !editing);
			CreateButtonControl(TreeListCommandColumnButtonType.New, Column.NewButton.Visible && !editing);
			CreateButtonControl(TreeListCommandColumnButtonType.Delete, Column.DeleteButton.Visible && !editing);
			CreateButtonControl(TreeListCommandColumnButtonType.Update, editing);
			CreateButtonControl(TreeListCommandColumnButtonType.Cancel, editing);
			if(Controls.Count == 0) Text = "&nbsp;";
		}
		protected override void PrepareWidthAndColSpan() { if(isFirst) SetFirstDataCellColSpan(); }
	}
	public class TreeListHeaderCell : TreeListHeaderCellBase {
		readonly bool isFirst;
		public TreeListHeaderCell(TreeListRenderHelper helper, TreeListColumn column, bool isFirst) : base(helper) { Column = column; this.isFirst = isFirst; }
		public TreeListColumn Column { get; private set; }
		protected override bool HasText { get { return true; } }
		protected override bool BorderLeftVisible { get { return true; } }
		protected override bool BorderRightVisible { get { return Column == RenderHelper.LastVisibleColumn; } }
		protected override TreeListHeaderStyle GetStyle() { return RenderHelper.GetHeaderStyle(Column); }
		protected override void CreateControlHierarchy() {
			if(isFirst) ColumnSpan = TreeListRenderHelper.FilterTableSpanValue(RenderHelper.HeaderFirstColumnSpan);
			if(Column.HeaderCaptionTemplate != null) { var c = new TreeListHeaderTemplateContainer(Column); Column.HeaderCaptionTemplate.InstantiateIn(c); Controls.Add(c); return; }
			var dc = Column as TreeListDataColumn;
			string caption = Column.GetCaption();
			// This stub makes a sortable header a full postback link that sends "SORT|" with the
			// column index. Clicking a header in DevExpress ASPxTreeList sorts through a callback
			// when callbacks are enabled, and they are enabled by default.
			if(dc != null && RenderHelper.IsColumnSortable(dc) && RenderHelper.TreeList.Page != null) {
				var link = new HyperLink { Text = HttpUtility.HtmlEncode(caption) + (dc.SortOrder == DevExpress.Data.ColumnSortOrder.Ascending ? " &#9650;" : dc.SortOrder == DevExpress.Data.ColumnSortOrder.Descending ? " &#9660;" : "") };
				link.NavigateUrl = "javascript:" + RenderHelper.TreeList.Page.ClientScript.GetPostBackEventReference(RenderHelper.TreeList, "SORT|" + RenderHelper.TreeList.Columns.IndexOf(Column) + " toggle true");
				Controls.Add(link);
			} else Text = HttpUtility.HtmlEncode(caption);
		}
	}
	public static class TreeListBuilderHelper {
		public static int GetAuxRowCount(TreeListRenderHelper helper, string nodeKey) { return GetAuxRowCount(helper, nodeKey, false); }
		public static int GetAuxRowCount(TreeListRenderHelper helper, string nodeKey, bool afterNode) { return 0; }
	}
	public static class TreeListUtils {
		public static string EscapeNodeKey(string key) { return (key ?? "").Replace("\\", "\\\\").Replace(" ", "\\s"); }
		public static string UnescapeNodeKey(string key) { return (key ?? "").Replace("\\s", " ").Replace("\\\\", "\\"); }
	}
	/// <summary>A command button: an ASPxButton posting the matching tree list command.</summary>
	public class TreeListButtonInfo {
		readonly TreeListRenderHelper helper; readonly TreeListCommandColumn column; readonly TreeListCommandColumnButtonType type; readonly int customIndex;
		TreeListButtonInfo(TreeListRenderHelper helper, TreeListCommandColumn column, TreeListCommandColumnButtonType type, int customIndex) { this.helper = helper; this.column = column; this.type = type; this.customIndex = customIndex; }
		public static TreeListButtonInfo Create(TreeListRenderHelper helper, TreeListCommandColumn column, TreeListCommandColumnButtonType type, int? customIndex) { return new TreeListButtonInfo(helper, column, type, customIndex ?? -1); }
		public ASPxButton CreateControl() {
			var b = new ASPxButton { AutoPostBack = false, RenderMode = ButtonRenderMode.Link };
			var s = helper.TreeList.SettingsText;
			switch(type) {
				case TreeListCommandColumnButtonType.Edit: b.Text = s.CommandEdit; break;
				case TreeListCommandColumnButtonType.New: b.Text = s.CommandNew; break;
				case TreeListCommandColumnButtonType.Delete: b.Text = s.CommandDelete; break;
				case TreeListCommandColumnButtonType.Update: b.Text = s.CommandUpdate; break;
				case TreeListCommandColumnButtonType.Cancel: b.Text = s.CommandCancel; break;
				case TreeListCommandColumnButtonType.Recover: b.Text = s.CommandRecover; break;
				default: b.Text = type.ToString(); break;
			}
			return b;
		}
	}
}
