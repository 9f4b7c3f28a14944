/*
 * Declares the option enumerations for tree-list columns, command buttons, editing, paging, row
 * kinds and toolbar commands. None of the values sets an explicit number, so each takes its
 * zero-based position in the list.
 */
namespace DevExpress.Web.ASPxTreeList {
	public enum TreeListColumnEditCaptionLocation { Near, Top, None }
	public enum TreeListColumnSortMode { Default, Value, DisplayText }
	public enum TreeListCommandColumnButtonType { Edit, New, Delete, Update, Cancel, ApplyFilter, ClearFilter, Custom, ApplySearchPanelFilter, ClearSearchPanelFilter, Recover }
	public enum TreeListCustomButtonVisibility { Hidden, BrowsableNode, EditableNode, AllNodes }
	public enum TreeListDataCacheMode { Enabled, Disabled, Auto }
	public enum TreeListEditFormTemplateReplacementType { Content, Editors, CancelButton, UpdateButton }
	/// <summary>
	/// With implicit numbering Inline is 0 and Batch is 4, so inserting or reordering members
	/// changes the numbers that existing values map to.
	/// </summary>
	public enum TreeListEditMode { Inline, EditForm, EditFormAndDisplayNode, PopupEditForm, Batch }
	public enum TreeListEditingOperation { Insert, Update, Delete }
	public enum TreeListExpandCollapseAction { Button, NodeClick, NodeDblClick }
	public enum TreeListPagerMode { ShowAllNodes, ShowPager}
	public enum TreeListRowKind { Header, Data, Preview, GroupFooter, Footer, InlineEdit, EditForm, Error }
	/// <summary>
	/// Custom comes first and is 0, so it is the value of an unassigned field of this type.
	/// </summary>
	public enum TreeListToolbarCommand { Custom, FullExpand, FullCollapse, ClearSorting, ShowCustomizationWindow, ShowFooter, ShowFilterRow, ShowFilterRowMenu, ClearFilter, Refresh, NewRoot, New, Edit, Delete, DeleteSelectedNodesOnPage, Update, Cancel, ExpandNode, CollapseNode, ExportToPdf, ExportToDocx, ExportToRtf, ExportToXls, ExportToXlsx }
}
