// Stand-in for DevExpress.Web (outside code that can't be had): the rest of ASPxTreeList — its settings,
// styles, images, templates and template containers. Compiled into 002.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils;
using DevExpress.Web.ASPxTreeList.Internal;

namespace DevExpress.Web.ASPxTreeList {
	public class TreeListSettings : TreeListSettingsBase {
		internal TreeListSettings(ASPxTreeList treeList) : base(treeList) { }
		public bool ShowColumnHeaders { get { return GetBoolProperty("ShowColumnHeaders", true); } set { SetBoolProperty("ShowColumnHeaders", true, value); LayoutChanged(); } }
		public bool ShowTreeLines { get { return GetBoolProperty("ShowTreeLines", true); } set { SetBoolProperty("ShowTreeLines", true, value); LayoutChanged(); } }
		public bool ShowRoot { get { return GetBoolProperty("ShowRoot", true); } set { SetBoolProperty("ShowRoot", true, value); LayoutChanged(); } }
		public bool ShowFooter { get { return GetBoolProperty("ShowFooter", false); } set { SetBoolProperty("ShowFooter", false, value); LayoutChanged(); } }
		public bool ShowGroupFooter { get { return GetBoolProperty("ShowGroupFooter", false); } set { SetBoolProperty("ShowGroupFooter", false, value); LayoutChanged(); } }
		public bool ShowPreview { get { return GetBoolProperty("ShowPreview", false); } set { SetBoolProperty("ShowPreview", false, value); LayoutChanged(); } }
		public bool ShowFilterRow { get { return GetBoolProperty("ShowFilterRow", false); } set { SetBoolProperty("ShowFilterRow", false, value); LayoutChanged(); } }
		public bool ShowFilterRowMenu { get { return GetBoolProperty("ShowFilterRowMenu", false); } set { SetBoolProperty("ShowFilterRowMenu", false, value); LayoutChanged(); } }
		public bool ShowHeaderFilterButton { get { return GetBoolProperty("ShowHeaderFilterButton", false); } set { SetBoolProperty("ShowHeaderFilterButton", false, value); LayoutChanged(); } }
		public bool ShowHeaderFilterListBoxSearchUI { get { return GetBoolProperty("ShowHeaderFilterListBoxSearchUI", true); } set { SetBoolProperty("ShowHeaderFilterListBoxSearchUI", true, value); } }
		public bool ShowFilterBar { get; set; }
		public AutoFilterCondition AutoFilterCondition { get { return (AutoFilterCondition)GetEnumProperty("AutoFilterCondition", AutoFilterCondition.Default); } set { SetEnumProperty("AutoFilterCondition", AutoFilterCondition.Default, value); } }
		public GridLines GridLines { get { return (GridLines)GetEnumProperty("GridLines", GridLines.Both); } set { SetEnumProperty("GridLines", GridLines.Both, value); LayoutChanged(); } }
		public bool SuppressOuterGridLines { get { return GetBoolProperty("SuppressOuterGridLines", false); } set { SetBoolProperty("SuppressOuterGridLines", false, value); } }
		/// <summary>
		/// This stub types ScrollableHeight as a bool. In DevExpress ASPxTreeList it is an integer
		/// height in pixels for the scrollable area.
		/// </summary>
		public bool ScrollableHeight { get; set; }
		/// <summary>
		/// This stub types HorizontalScrollBarMode as a bool. In DevExpress it takes a
		/// ScrollBarMode value.
		/// </summary>
		public bool HorizontalScrollBarMode { get; set; }
	}
	public class TreeListSettingsBehavior : TreeListSettingsBase {
		internal TreeListSettingsBehavior(ASPxTreeList treeList) : base(treeList) { }
		public bool AllowSort { get { return GetBoolProperty("AllowSort", true); } set { SetBoolProperty("AllowSort", true, value); } }
		public bool AllowAutoFilter { get { return GetBoolProperty("AllowAutoFilter", true); } set { SetBoolProperty("AllowAutoFilter", true, value); } }
		public bool AllowHeaderFilter { get { return GetBoolProperty("AllowHeaderFilter", true); } set { SetBoolProperty("AllowHeaderFilter", true, value); } }
		public bool AllowFocusedNode { get { return GetBoolProperty("AllowFocusedNode", false); } set { SetBoolProperty("AllowFocusedNode", false, value); } }
		public bool AllowDragDrop { get { return GetBoolProperty("AllowDragDrop", true); } set { SetBoolProperty("AllowDragDrop", true, value); } }
		public bool AutoExpandAllNodes { get { return GetBoolProperty("AutoExpandAllNodes", false); } set { SetBoolProperty("AutoExpandAllNodes", false, value); } }
		public bool ProcessFocusedNodeChangedOnServer { get; set; }
		public bool ProcessSelectionChangedOnServer { get; set; }
		public TreeListExpandCollapseAction ExpandCollapseAction { get { return (TreeListExpandCollapseAction)GetEnumProperty("ExpandCollapseAction", TreeListExpandCollapseAction.Button); } set { SetEnumProperty("ExpandCollapseAction", TreeListExpandCollapseAction.Button, value); } }
	}
	public class TreeListSettingsEditing : TreeListSettingsBase {
		internal TreeListSettingsEditing(ASPxTreeList treeList) : base(treeList) { }
		public TreeListEditMode Mode { get { return (TreeListEditMode)GetEnumProperty("Mode", TreeListEditMode.Inline); } set { SetEnumProperty("Mode", TreeListEditMode.Inline, value); } }
		public int EditFormColumnCount { get { return GetIntProperty("EditFormColumnCount", 2); } set { SetIntProperty("EditFormColumnCount", 2, value); } }
		public bool AllowNodeDragDrop { get; set; }
		public bool AllowRecursiveDelete { get; set; }
		public bool ConfirmDelete { get; set; }
		public bool IsPopupEditForm { get { return Mode == TreeListEditMode.PopupEditForm; } }
	}
	public class TreeListSettingsSelection : TreeListSettingsBase {
		internal TreeListSettingsSelection(ASPxTreeList treeList) : base(treeList) { }
		public bool Enabled { get { return GetBoolProperty("Enabled", false); } set { SetBoolProperty("Enabled", false, value); LayoutChanged(); } }
		public bool AllowSelectAll { get { return GetBoolProperty("AllowSelectAll", false); } set { SetBoolProperty("AllowSelectAll", false, value); } }
		public bool Recursive { get { return GetBoolProperty("Recursive", false); } set { SetBoolProperty("Recursive", false, value); } }
	}
	public class TreeListSettingsPager : TreeListSettingsBase {
		internal TreeListSettingsPager(ASPxTreeList treeList) : base(treeList) { }
		public TreeListPagerMode Mode { get { return (TreeListPagerMode)GetEnumProperty("Mode", TreeListPagerMode.ShowAllNodes); } set { SetEnumProperty("Mode", TreeListPagerMode.ShowAllNodes, value); ResetVisibleData(); } }
		public int PageSize { get { return GetIntProperty("PageSize", 10); } set { SetIntProperty("PageSize", 10, value); if(TreeList != null) TreeList.TreeDataHelper.PageSize = value; } }
	}
	public class TreeListSettingsLoadingPanel : TreeListSettingsBase {
		internal TreeListSettingsLoadingPanel(ASPxTreeList treeList) : base(treeList) { }
		public string Text { get { return GetStringProperty("Text", "Loading&hellip;"); } set { SetStringProperty("Text", "Loading&hellip;", value); } }
		public bool Enabled { get; set; } = true;
	}
	public class TreeListSettingsDataSecurity : TreeListSettingsBase {
		internal TreeListSettingsDataSecurity(ASPxTreeList treeList) : base(treeList) { }
		public bool AllowInsert { get { return GetBoolProperty("AllowInsert", true); } set { SetBoolProperty("AllowInsert", true, value); } }
		public bool AllowEdit { get { return GetBoolProperty("AllowEdit", true); } set { SetBoolProperty("AllowEdit", true, value); } }
		public bool AllowDelete { get { return GetBoolProperty("AllowDelete", true); } set { SetBoolProperty("AllowDelete", true, value); } }
	}
	public class TreeListSettingsExport : TreeListSettingsBase {
		internal TreeListSettingsExport(ASPxTreeList treeList) : base(treeList) { }
		public bool EnableClientSideExportAPI { get { return GetBoolProperty("EnableClientSideExportAPI", false); } set { SetBoolProperty("EnableClientSideExportAPI", false, value); } }
		public string FileName { get { return GetStringProperty("FileName", ""); } set { SetStringProperty("FileName", "", value); } }
	}
	public class TreeListPageSettings : PropertiesBase {
		public PaperKind PaperKind { get; set; } = PaperKind.A4;
		public string PaperName { get; set; }
		public bool Landscape { get; set; }
	}
	public class ASPxTreeListPrintSettings : PropertiesBase {
		readonly TreeListPageSettings pageSettings = new TreeListPageSettings();
		public TreeListPageSettings PageSettings { get { return pageSettings; } }
		public DefaultBoolean RightToLeft { get; set; }
		public bool ExpandAllNodes { get; set; } = true;
	}

	public class TreeListCellStyle : AppearanceStyle { }
	public class TreeListHeaderStyle : AppearanceStyle { }
	public class TreeListFilterCellStyle : TreeListCellStyle { }
	public class TreeListExportStyles : PropertiesBase { }
	public class TreeListEditFormPopupStyle : GridPopupControlStyle { public TreeListEditFormPopupStyle(ASPxTreeList treeList) : base(treeList) { } }
	public class TreeListCustomizationWindowPopupStyle : GridPopupControlStyle { public TreeListCustomizationWindowPopupStyle(ASPxTreeList treeList) : base(treeList) { } }
	public class TreeListFilterBuilderPopupStyle : GridFilterBuilderPopupStyle { public TreeListFilterBuilderPopupStyle(ASPxTreeList treeList) : base(treeList) { } }
	public class TreeListStyles : StylesBase {
		readonly TreeListHeaderStyle header = new TreeListHeaderStyle();
		readonly TreeListCellStyle cell = new TreeListCellStyle(), node = new TreeListCellStyle(), altNode = new TreeListCellStyle(), selectedNode = new TreeListCellStyle(), focusedNode = new TreeListCellStyle(), indent = new TreeListCellStyle(), treeLine = new TreeListCellStyle();
		readonly TreeListFilterCellStyle filterCell = new TreeListFilterCellStyle();
		readonly AppearanceStyle filterRow = new AppearanceStyle(), table = new AppearanceStyle();
		public TreeListStyles(ASPxTreeList owner) : base(owner) { }
		public TreeListHeaderStyle Header { get { return header; } }
		public TreeListCellStyle Cell { get { return cell; } }
		public TreeListCellStyle Node { get { return node; } }
		public TreeListCellStyle AlternatingNode { get { return altNode; } }
		public TreeListCellStyle SelectedNode { get { return selectedNode; } }
		public TreeListCellStyle FocusedNode { get { return focusedNode; } }
		public TreeListCellStyle Indent { get { return indent; } }
		public TreeListCellStyle TreeLineRoot { get { return treeLine; } }
		public TreeListFilterCellStyle FilterCell { get { return filterCell; } }
		public AppearanceStyle FilterRow { get { return filterRow; } }
		public AppearanceStyle Table { get { return table; } }
		public static void AppendDefaultClassName(WebControl control) { DevExpress.Web.Internal.RenderUtils.AppendDefaultDXClassName(control, "dxtl"); }
	}
	public class TreeListImages : PropertiesBase {
		readonly ImageProperties collapsed = new ImageProperties(), expanded = new ImageProperties(), node = new ImageProperties(), filterRowButton = new ImageProperties();
		readonly InternalCheckBoxImageProperties check = new InternalCheckBoxImageProperties();
		public ImageProperties CollapsedButton { get { return collapsed; } }
		public ImageProperties ExpandedButton { get { return expanded; } }
		public ImageProperties NodeImage { get { return node; } }
		public ImageProperties FilterRowButton { get { return filterRowButton; } }
		public InternalCheckBoxImageProperties CheckBox { get { return check; } }
	}
	public class TreeListTemplates : PropertiesBase {
		[TemplateContainer(typeof(TreeListDataCellTemplateContainer))] public ITemplate DataCell { get; set; }
		[TemplateContainer(typeof(TreeListHeaderTemplateContainer))] public ITemplate HeaderCaption { get; set; }
		[TemplateContainer(typeof(TreeListEditFormTemplateContainer))] public ITemplate EditForm { get; set; }
		[TemplateContainer(typeof(TreeListTemplateContainerBase))] public ITemplate FilterRow { get; set; }
		[TemplateContainer(typeof(TreeListTemplateContainerBase))] public ITemplate Preview { get; set; }
		[TemplateContainer(typeof(TreeListFooterCellTemplateContainer))] public ITemplate FooterCell { get; set; }
	}

	public class TreeListTemplateContainerBase : Control, INamingContainer, IDataItemContainer {
		public TreeListTemplateContainerBase(ASPxTreeList treeList, TreeListNode node) { TreeList = treeList; Node = node; }
		public ASPxTreeList TreeList { get; private set; }
		public TreeListNode Node { get; private set; }
		public string NodeKey { get { return Node == null ? null : Node.Key; } }
		public object DataItem { get { return Node == null ? null : Node.DataItem; } }
		public int Level { get { return Node == null ? 0 : Node.Level + 1; } }
		public object GetValue(string fieldName) { return Node == null ? null : Node.GetValue(fieldName); }
		public object Eval(string expression) { return DataBinder.Eval(DataItem, expression); }
		int IDataItemContainer.DataItemIndex { get { return 0; } }
		int IDataItemContainer.DisplayIndex { get { return 0; } }
	}
	public class TreeListDataCellTemplateContainer : TreeListTemplateContainerBase {
		public TreeListDataCellTemplateContainer(ASPxTreeList treeList, TreeListNode node, TreeListDataColumn column) : base(treeList, node) { Column = column; }
		public TreeListDataColumn Column { get; private set; }
		public object Value { get { return Column == null ? null : GetValue(Column.FieldName); } }
		public string Text { get { return Column == null ? "" : TreeList.RenderHelper.GetDisplayText(Node, Column); } }
	}
	public class TreeListEditCellTemplateContainer : TreeListDataCellTemplateContainer {
		public TreeListEditCellTemplateContainer(ASPxTreeList treeList, TreeListNode node, TreeListDataColumn column) : base(treeList, node, column) { }
	}
	public class TreeListFilterCellTemplateContainer : TreeListDataCellTemplateContainer {
		public TreeListFilterCellTemplateContainer(ASPxTreeList treeList, TreeListDataColumn column) : base(treeList, null, column) { }
	}
	public class TreeListEditFormTemplateContainer : TreeListTemplateContainerBase {
		public TreeListEditFormTemplateContainer(ASPxTreeList treeList, TreeListNode node) : base(treeList, node) { }
	}
	public class TreeListHeaderTemplateContainer : Control, INamingContainer {
		public TreeListHeaderTemplateContainer(TreeListColumn column) { Column = column; }
		public TreeListColumn Column { get; private set; }
	}
	public class TreeListFooterCellTemplateContainer : TreeListHeaderTemplateContainer {
		public TreeListFooterCellTemplateContainer(TreeListColumn column) : base(column) { }
	}
}
